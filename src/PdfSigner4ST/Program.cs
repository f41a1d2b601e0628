/*
 * Command-line entry point. It loads PdfConfig.xml from beside the executable, picks a certificate
 * and signs on a BackgroundWorker while a modal progress form is shown. The arguments are source,
 * destination, stamp type and sign code. The collected messages go to standard output.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace PdfSigner4ST
{
    /// <summary>
    /// 程序入口：PdfSigner4ST.exe 源文件 目标文件 章类型 签名编码
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            PdfConfig pdfCfg = PdfConfig.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfConfig.xml"));
            X509Certificate2 cert = GetCertificate();

            // 签署步骤输出到 DebugBox，创建句柄以便后台线程通过 Invoke 写入
            TextBox debugBox = new TextBox();
            debugBox.Multiline = true;
            IntPtr handle = debugBox.Handle;

            int result = 0;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate
            {
                // Runs on the worker thread. The captured result is read only after ShowDialog has
                // returned.
                result = new PDFSignHelper { SignCode = args[3] }.SignWithThisCert(cert, args[0], args[1], debugBox, pdfCfg, int.Parse(args[2]));
            };

            // 先创建窗体，签署完成的通知回到本线程并关闭窗体
            processfrm frm = new processfrm(worker);
            worker.RunWorkerAsync();
            frm.ShowDialog();

            Console.Write(debugBox.Text);
            // A helper result of 1 becomes exit code 0, and any other result becomes exit code 1.
            return result == 1 ? 0 : 1;
        }

        /// <summary>
        /// 当前用户个人证书库中第一个带私钥的证书（USB key 放入的签名证书）
        /// </summary>
        private static X509Certificate2 GetCertificate()
        {
            // Returns the first certificate, in store enumeration order, that has a private key.
            // Returns null when there is none. The store is opened read-only.
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (cert.HasPrivateKey)
                {
                    return cert;
                }
            }
            return null;
        }
    }
}
