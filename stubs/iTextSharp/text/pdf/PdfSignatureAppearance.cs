// 替代品（stub）：iTextSharp 5 的 PdfSignatureAppearance，只含程序调用的成员，交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// 签名的外观与签名信息
    /// </summary>
    public class PdfSignatureAppearance
    {
        /// <summary>
        /// 签名外观的显示方式
        /// </summary>
        public enum RenderingMode
        {
            /// <summary>
            /// 只显示签名图片
            /// </summary>
            GRAPHIC
        }

        internal PdfStamper Stamper { get; private set; }

        internal lgpl::iTextSharp.text.pdf.PdfSignatureAppearance Inner
        {
            get { return Stamper.Inner.SignatureAppearance; }
        }

        internal PdfSignatureAppearance(PdfStamper stamper)
        {
            Stamper = stamper;
        }

        /// <summary>
        /// These four setters only forward to the wrapped appearance and have no getters, whereas
        /// iTextSharp's properties can also be read.
        /// </summary>
        public string Reason
        {
            set { Inner.Reason = value; }
        }

        public string Location
        {
            set { Inner.Location = value; }
        }

        public bool Acro6Layers
        {
            set { Inner.Acro6Layers = value; }
        }

        public float ImageScale
        {
            set { Inner.ImageScale = value; }
        }

        public Image SignatureGraphic { get; set; }

        /// <summary>
        /// This mode is never read here: the image is drawn whenever SignatureGraphic is set, while
        /// iTextSharp chooses what to draw from this mode.
        /// </summary>
        public RenderingMode SignatureRenderingMode { get; set; }

        /// <summary>
        /// 可见签名：页面 page 上的矩形 pageRect（未旋转的页面坐标），签名域名为 fieldName。
        /// LGPLv2.Core 按页面显示的方向取矩形，这里先换算为显示方向。
        /// </summary>
        public void SetVisibleSignature(Rectangle pageRect, int page, string fieldName)
        {
            lgpl::iTextSharp.text.pdf.PdfReader reader = Stamper.Inner.Reader;
            lgpl::iTextSharp.text.Rectangle size = reader.GetPageSize(page);
            float l = pageRect.Left, b = pageRect.Bottom, r = pageRect.Right, t = pageRect.Top;
            lgpl::iTextSharp.text.Rectangle seen;
            switch (reader.GetPageRotation(page))
            {
                case 90:
                    seen = new lgpl::iTextSharp.text.Rectangle(b, size.Right - r, t, size.Right - l);
                    break;
                case 180:
                    seen = new lgpl::iTextSharp.text.Rectangle(size.Right - r, size.Top - t, size.Right - l, size.Top - b);
                    break;
                case 270:
                    seen = new lgpl::iTextSharp.text.Rectangle(size.Top - t, l, size.Top - b, r);
                    break;
                default:
                    seen = pageRect.ToLgpl();
                    break;
            }
            Inner.SetVisibleSignature(seen, page, fieldName);
        }

        /// <summary>
        /// 把签名图片按比例居中画满签名矩形（第 2 层），不写文字
        /// </summary>
        internal void DrawGraphic()
        {
            lgpl::iTextSharp.text.Rectangle rect = Inner.Rect;
            lgpl::iTextSharp.text.Image img = SignatureGraphic.Inner;
            float scale = Math.Min(rect.Width / img.Width, rect.Height / img.Height);
            float w = img.Width * scale;
            float h = img.Height * scale;
            Inner.GetLayer(2).AddImage(img, w, 0, 0, h, (rect.Width - w) / 2, (rect.Height - h) / 2);
        }
    }
}
