// 替代品（stub）：iTextSharp 5 的 Image，只含程序调用的成员，图片解码交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System.Drawing.Imaging;
using System.IO;

namespace iTextSharp.text
{
    /// <summary>
    /// PDF 中使用的图片，大小为图片的像素数（点）
    /// </summary>
    public class Image : Rectangle
    {
        internal lgpl::iTextSharp.text.Image Inner { get; private set; }

        /// <summary>
        /// The size stays the decoded pixel size because there are no scaling members here, unlike
        /// iTextSharp 5's Image with ScaleAbsolute.
        /// </summary>
        private Image(lgpl::iTextSharp.text.Image inner) : base(0, 0, inner.Width, inner.Height)
        {
            Inner = inner;
        }

        /// <summary>
        /// 由 System.Drawing 图片按指定格式编码后得到
        /// </summary>
        public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, format);
            return new Image(lgpl::iTextSharp.text.Image.GetInstance(ms.ToArray()));
        }

        /// <summary>
        /// 由图片文件流得到
        /// </summary>
        public static Image GetInstance(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return new Image(lgpl::iTextSharp.text.Image.GetInstance(ms.ToArray()));
        }
    }
}
