/*
 * Builds test PDFs with the LGPL iTextSharp API, optionally with an SGUID and a visible first
 * signature. It also shares one certificate and one configuration across the tests. The static
 * constructor starts the local TSA at the configured URL the first time Drawings is used, so
 * signing tests have a server to call.
 */
extern alias lgpl;

using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using lgpl::iTextSharp.text;
using lgpl::iTextSharp.text.pdf;
using lgpl::iTextSharp.text.pdf.security;
using Xunit;

// 各测试共用时间戳服务器、证书库与日志文件，依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfSigner4ST.Tests
{
    /// <summary>
    /// 测试用图纸：做成设计单位出图后的样子（Info 中有 SGUID，带出图单位图章）；启动时间戳服务器替代品
    /// </summary>
    internal static class Drawings
    {
        public const string Sguid = "0123456789ABCDEF0123456789ABCDEF";

        /// <summary>
        /// Read from signer.pfx in the working directory. If the file is missing or cannot be
        /// opened, type initialization fails for every test that uses Drawings.
        /// </summary>
        public static readonly X509Certificate2 Cert = new X509Certificate2("signer.pfx", "123456");

        public static readonly PdfConfig Config = PdfConfig.Load("PdfConfig.xml");

        static Drawings()
        {
            TsaServer.TsaServer.Start(Config.m_TsaUrl);
        }

        /// <summary>
        /// 生成 pages 页、页面大小为 pageSize 的图纸；sguid 为 false 时不写 SGUID；companyReason 不为 null 时加盖该原因的出图单位图章
        /// </summary>
        public static string Make(string name, Rectangle pageSize, int pages, bool sguid, string companyReason)
        {
            // The unsigned document goes to its own temporary file, so the reader below can read
            // it while the stamper writes to path.
            string plain = Path.GetTempFileName();
            using (FileStream fs = new FileStream(plain, FileMode.Create))
            {
                Document doc = new Document(pageSize);
                PdfWriter.GetInstance(doc, fs);
                if (sguid)
                {
                    // The header is stored in the document Info, where the tests later read it
                    // back under the key SGUID.
                    doc.AddHeader("SGUID", Sguid);
                }
                doc.Open();
                for (int i = 1; i <= pages; i++)
                {
                    // A NewPage on a page that is still empty is ignored, so exactly the requested
                    // number of pages is produced.
                    doc.NewPage();
                    doc.Add(new Paragraph("page " + i));
                }
                doc.Close();
            }
            string path = Path.Combine(Path.GetTempPath(), name + ".pdf");
            if (companyReason == null)
            {
                File.Copy(plain, path, true);
                return path;
            }
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                // Append mode with version '\0' keeps the original bytes and version, so this
                // first signature stays valid after the program adds its own.
                PdfStamper stamper = PdfStamper.CreateSignature(new PdfReader(plain), fs, '\0', null, true);
                stamper.SignatureAppearance.Reason = companyReason;
                stamper.SignatureAppearance.Location = "SJ";
                // The company field is on page 1. The tests change only the reason, for example
                // 2001-出图章 instead of 1001-出图章, to get a refusal.
                stamper.SignatureAppearance.SetVisibleSignature(new Rectangle(20, 20, 120, 60), 1, "Company");
                List<Org.BouncyCastle.X509.X509Certificate> chain = new List<Org.BouncyCastle.X509.X509Certificate> { Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(Cert) };
                // The chain holds only the signer certificate, with no CRL, OCSP or timestamp. An
                // estimated size of 0 leaves the reserved space to the library.
                MakeSignature.SignDetached(stamper.SignatureAppearance, new X509Certificate2Signature(Cert, "SHA256"), chain, null, null, null, 0, CryptoStandard.Cms);
            }
            return path;
        }
    }
}
