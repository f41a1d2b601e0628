// 替代品（stub）：iTextSharp 5 的 AcroFields，只含程序调用的成员，交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System;
using System.Collections.Generic;
using iTextSharp.text.pdf.security;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// 文档的表单域，这里只用签名域
    /// </summary>
    public class AcroFields
    {
        private lgpl::iTextSharp.text.pdf.AcroFields inner;

        internal AcroFields(lgpl::iTextSharp.text.pdf.AcroFields inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// 已签名的签名域名称
        /// </summary>
        public List<String> GetSignatureNames()
        {
            return new List<String>(inner.GetSignatureNames());
        }

        /// <summary>
        /// 读取并校验该签名域的签名
        /// </summary>
        public PdfPKCS7 VerifySignature(string name)
        {
            // The wrapper gives only Reason and Location, whereas iTextSharp 5's PdfPKCS7 also has
            // Verify.
            return new PdfPKCS7(inner.VerifySignature(name));
        }
    }
}
