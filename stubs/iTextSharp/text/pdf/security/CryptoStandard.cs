// 替代品（stub）：iTextSharp 5 的 CryptoStandard，只含程序用到的值
namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 签名格式
    /// </summary>
    public enum CryptoStandard
    {
        /// <summary>
        /// PKCS#7 / CMS 分离签名
        /// </summary>
        CMS
    }
}
