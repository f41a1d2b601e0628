/*
 * Runs the built executable under mono as a separate process. It checks the exit code, the printed
 * message and whether the signed file was written, for drawings with and without an SGUID.
 */
extern alias lgpl;

using System.Diagnostics;
using System.IO;
using Xunit;
using PageSize = lgpl::iTextSharp.text.PageSize;

namespace PdfSigner4ST.Tests
{
    public class ProgramTests
    {
        private static string Run(string file, string arguments, out int exitCode)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe buffer
                // cannot block the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        [Theory]
        [InlineData(true, 0, "签章成功")]
        [InlineData(false, 1, "该图纸没有加盖出图单位图章")]
        public void SignsFromCommandLine(bool sguid, int exitCode, string message)
        {
            int exit;
            // USB key 把签名证书放入当前用户的个人证书库（README 中的步骤）
            Run("certmgr", "-add -c -p 123456 My signer.pfx", out exit);
            string source = Drawings.Make("start-" + sguid, PageSize.A3.Rotate(), 1, sguid, "1001-出图章");
            string dest = source + ".signed.pdf";

            // Stamp type 2 with sign code SC01. The paths are quoted because the temporary folder
            // may contain spaces.
            string output = Run("mono", "PdfSigner4ST.exe \"" + source + "\" \"" + dest + "\" 2 SC01", out exit);

            Assert.Equal(exitCode, exit);
            Assert.Contains(message, output);
            Assert.Equal(sguid, File.Exists(dest));
        }
    }
}
