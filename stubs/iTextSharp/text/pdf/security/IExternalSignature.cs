// 替代品（stub）：iTextSharp 5 的 IExternalSignature，程序只把它交给 MakeSignature
namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 外部签名（私钥在证书或 USB key 中）
    /// </summary>
    public interface IExternalSignature
    {
    }
}
