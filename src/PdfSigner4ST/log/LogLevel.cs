/*
 * Five log levels, declared in order from Debug to Fatal.
 */
namespace PdfSigner4ST.Log
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
