/*
 * Makes a 32-bit ARGB copy of an image with its alpha scaled by an opacity factor, by redrawing
 * the image through a color matrix.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace App.Common
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public class ImgHelp
    {
        /// <summary>
        /// 返回图片的副本，透明度（alpha）乘以 opacity
        /// </summary>
        public static Image TransparentImage(Image image, float opacity)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            ColorMatrix matrix = new ColorMatrix();
            // Matrix33 scales the alpha channel and the rest of the identity matrix leaves color
            // as it is, so an opacity of 0.5 halves every pixel's alpha.
            matrix.Matrix33 = opacity;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return bmp;
        }
    }
}
