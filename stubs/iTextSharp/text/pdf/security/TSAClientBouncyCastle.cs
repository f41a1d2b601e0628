// 替代品（stub）：iTextSharp 5 的 TSAClientBouncyCastle，向时间戳服务器取时间戳的工作交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

namespace iTextSharp.text.pdf.security
{
    /// <summary>
    /// 时间戳（RFC 3161）客户端
    /// </summary>
    public class TSAClientBouncyCastle
    {
        internal lgpl::iTextSharp.text.pdf.TsaClientBouncyCastle Inner { get; private set; }

        /// <summary>
        /// There is no overload taking a user name and password.
        /// </summary>
        public TSAClientBouncyCastle(string url)
        {
            Inner = new lgpl::iTextSharp.text.pdf.TsaClientBouncyCastle(url);
        }
    }
}
