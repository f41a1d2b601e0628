// 替代品（stub）：iTextSharp 5 的 PdfPKCS7，只含程序调用的成员，交给 iTextSharp.LGPLv2.Core 的 PdfPkcs7
extern alias lgpl;

namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 一个签名的内容
    /// </summary>
    public class PdfPKCS7
    {
        private lgpl::iTextSharp.text.pdf.PdfPkcs7 inner;

        internal PdfPKCS7(lgpl::iTextSharp.text.pdf.PdfPkcs7 inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// 签名原因
        /// </summary>
        public string Reason
        {
            get { return inner.Reason; }
        }

        /// <summary>
        /// 签名地址
        /// </summary>
        public string Location
        {
            get { return inner.Location; }
        }
    }
}
