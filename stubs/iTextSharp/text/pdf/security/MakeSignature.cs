// 替代品（stub）：iTextSharp 5 的 MakeSignature，签名与时间戳的工作交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System.Collections.Generic;
using lgplSecurity = lgpl::iTextSharp.text.pdf.security;

namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 生成签名
    /// </summary>
    public static class MakeSignature
    {
        /// <summary>
        /// 分离签名（CMS）：写入文档信息、只显示签名图片，签名并加时间戳后关闭文件。
        /// 程序不用 CRL 与 OCSP，crlList 与 ocspClient 都为 null。
        /// </summary>
        public static void SignDetached(PdfSignatureAppearance sap, IExternalSignature externalSignature, ICollection<Org.BouncyCastle.X509.X509Certificate> chain, object crlList, object ocspClient, TSAClientBouncyCastle tsaClient, int estimatedSize, CryptoStandard sigtype)
        {
            if (sap.Stamper.MoreInfo != null)
            {
                sap.Stamper.Inner.MoreInfo = new lgpl::System.util.NullValueDictionary<string, string>(sap.Stamper.MoreInfo);
            }
            if (sap.SignatureGraphic != null)
            {
                sap.DrawGraphic();
            }
            // Unlike iTextSharp, only an X509Certificate2Signature is accepted, and crlList,
            // ocspClient and sigtype are ignored, so there is no CRL or OCSP and the signature is
            // always CMS.
            lgplSecurity.MakeSignature.SignDetached(sap.Inner, ((X509Certificate2Signature)externalSignature).Inner, chain, null, null, tsaClient.Inner, estimatedSize, lgplSecurity.CryptoStandard.Cms);
            sap.Stamper.Signed = true;
        }
    }
}
