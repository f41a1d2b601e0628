// 替代品（stub）：iTextSharp 5 的 X509Certificate2Signature，用证书的私钥签名，交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System.Security.Cryptography.X509Certificates;

namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 用 X509Certificate2 的私钥签名
    /// </summary>
    public class X509Certificate2Signature : IExternalSignature
    {
        internal lgpl::iTextSharp.text.pdf.security.X509Certificate2Signature Inner { get; private set; }

        public X509Certificate2Signature(X509Certificate2 certificate, string hashAlgorithm)
        {
            Inner = new lgpl::iTextSharp.text.pdf.security.X509Certificate2Signature(certificate, hashAlgorithm);
        }
    }
}
