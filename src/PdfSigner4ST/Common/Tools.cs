/*
 * Converts between PDF points and millimeters, where one point is 25.4/72 mm.
 */
using System;
using iTextSharp.text;

namespace App.Common
{
    /// <summary>
    /// 点（1/72 英寸）与毫米的换算
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// 矩形由点换算为毫米
        /// </summary>
        public static Rectangle PiaxelsToMillimeters(Rectangle rc)
        {
            float k = 25.4f / 72f;
            return new Rectangle(rc.Left * k, rc.Bottom * k, rc.Right * k, rc.Top * k);
        }

        /// <summary>
        /// 毫米换算为整数点
        /// </summary>
        public static int MillimetersToPiaxels(float mm)
        {
            // Rounds to the nearest whole point. For example, 420 mm gives 420×72/25.4 ≈ 1190.55,
            // which becomes 1191.
            return (int)Math.Round(mm * 72 / 25.4);
        }
    }
}
