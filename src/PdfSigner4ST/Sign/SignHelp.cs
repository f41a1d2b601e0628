/*
 * Maps a stamp rectangle given in displayed-page terms onto the unrotated page coordinates,
 * measured from the crop box's lower-left corner.
 */
using iTextSharp.text;

namespace PdfSigner4ST
{
    /// <summary>
    /// 盖章位置计算
    /// </summary>
    public class SignHelp
    {
        /// <summary>
        /// 盖章矩形：宽 width、高 height（点），左下角距裁剪框左下角 x、y（点），均按页面显示的方向；
        /// 页面旋转显示时换算到未旋转的页面坐标
        /// </summary>
        /// <param name="rc">带旋转的页面大小</param>
        /// <param name="boxrect">裁剪框（未旋转）</param>
        public static Rectangle GetSignRect(Rectangle rc, Rectangle boxrect, int width, int height, int x, int y)
        {
            float left = boxrect.Left;
            float bottom = boxrect.Bottom;
            switch (rc.Rotation)
            {
                case 90:
                    // Example for 90°: a crop box 842 wide starting at 0, with x=100, y=50,
                    // width=120 and height=60, gives left 732, right 792, bottom 100 and top 220.
                    // Width and height swap.
                    return new Rectangle(left + boxrect.Width - y - height, bottom + x, left + boxrect.Width - y, bottom + x + width);
                case 180:
                    return new Rectangle(left + boxrect.Width - x - width, bottom + boxrect.Height - y - height, left + boxrect.Width - x, bottom + boxrect.Height - y);
                case 270:
                    return new Rectangle(left + y, bottom + boxrect.Height - x - width, left + y + height, bottom + boxrect.Height - x);
                // Any rotation other than 90, 180 or 270, including 0, uses the offsets directly.
                default:
                    return new Rectangle(left + x, bottom + y, left + x + width, bottom + y + height);
            }
        }
    }
}
