using System.IO;

namespace App.Common
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class FileOperation
    {
        /// <summary>
        /// 新建一个临时文件，返回其路径
        /// </summary>
        public static string getTempFile()
        {
            // Creates an empty file on disk, not just a name, and callers overwrite it.
            return Path.GetTempFileName();
        }
    }
}
