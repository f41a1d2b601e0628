/*
 * Calls SignWithThisCert in process on drawings from Drawings and reads the results back with the
 * LGPL iTextSharp reader. For one-page A3 drawings it checks the signature count, validity,
 * reason, location, timestamp and field position. For multi-page drawings it checks which pages
 * each page mode stamps, and for refused drawings it checks the message in the TextBox and the
 * log. Sign fixes the sign code at 2001, so reasons read 2001 followed by the stamp type name.
 */
extern alias lgpl;

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using lgpl::iTextSharp.text.pdf;
using PdfSigner4ST.Log;
using Xunit;
using PageSize = lgpl::iTextSharp.text.PageSize;

namespace PdfSigner4ST.Tests
{
    public class SignWithThisCertTests
    {
        private static int Sign(string source, string dest, int type, PdfConfig cfg, TextBox box)
        {
            return new PDFSignHelper { SignCode = "2001" }.SignWithThisCert(Drawings.Cert, source, dest, box, cfg, type);
        }

        private static string ReadLog()
        {
            // Opened with FileShare.ReadWrite because log4net may still hold the log file open for
            // writing.
            using (FileStream fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfSigner4ST.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(fs).ReadToEnd();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SealsOnePageA3AtConfiguredPlace(bool rotated)
        {
            // The unrotated case builds a landscape page directly, and the rotated case uses
            // A3.Rotate(). Both display as a 420×297 mm page, and the test expects the same
            // position for both.
            string source = Drawings.Make("a3-" + rotated, rotated ? PageSize.A3.Rotate() : new lgpl::iTextSharp.text.Rectangle(1190.55f, 841.89f), 1, true, "1001-出图章");
            string dest = source + ".signed.pdf";

            Assert.Equal(1, Sign(source, dest, 2, Drawings.Config, new TextBox()));

            PdfReader reader = new PdfReader(dest);
            AcroFields fields = reader.AcroFields;
            IList<string> names = fields.GetSignatureNames();
            // There are two signatures: the drawing's company seal first, then the one the program
            // added.
            Assert.Equal(2, names.Count);
            Assert.True(fields.VerifySignature(names[0]).Verify());
            PdfPkcs7 seal = fields.VerifySignature(names[1]);
            Assert.True(seal.Verify());
            Assert.Equal("SHA256", seal.GetHashAlgorithm());
            // The program's signature is the last revision, so it must cover the whole file. This
            // means nothing was appended after it.
            Assert.True(fields.SignatureCoversWholeDocument(names[1]));
            Assert.Equal("2001-Agency", seal.Reason);
            Assert.Equal("ST", seal.Location);
            // The token comes from the local TSA started by Drawings. VerifyTimestampImprint
            // checks that it was issued over this signature's digest.
            Assert.NotNull(seal.TimeStampToken);
            Assert.True(seal.VerifyTimestampImprint());
            // The array is the page number followed by lower-left and upper-right corners in
            // points. That makes the stamp 120×120 points on page 1.
            Assert.Equal(new float[] { 1, 935, 57, 1055, 177 }, fields.GetFieldPositions(names[1]));
            // The SGUID written by Drawings must still be in the document Info after signing.
            Assert.Equal(Drawings.Sguid, reader.Info["SGUID"]);
        }

        [Theory]
        [InlineData(1, new[] { 3, 1 })]
        [InlineData(-1, new[] { 1 })]
        [InlineData(-2, new[] { 3 })]
        [InlineData(-3, new[] { 2, 3, 1 })]
        public void SealsSeveralPagesByPageMode(int mode, int[] pages)
        {
            PdfConfig cfg = PdfConfig.Load("PdfConfig.xml");
            // Only this in-memory copy changes, and the null rectangle selects the 文本 entry. Other
            // tests load their own configuration.
            cfg.GetConfigPiaxel(null).cfgLocation1.page = mode;
            // A three-page A4 document. The expected arrays list pages in signing order, so for
            // example mode -3 stamps pages 2 and 3 and then page 1.
            string source = Drawings.Make("text" + mode, PageSize.A4, 3, true, "1001-出图章");
            string dest = source + ".signed.pdf";

            Assert.Equal(1, Sign(source, dest, 0, cfg, new TextBox()));

            AcroFields fields = new PdfReader(dest).AcroFields;
            List<int> sealedPages = new List<int>();
            foreach (string name in fields.GetSignatureNames())
            {
                PdfPkcs7 pkcs7 = fields.VerifySignature(name);
                Assert.True(pkcs7.Verify());
                // The program's seals have location ST. The company seal from Drawings has
                // location SJ and is skipped.
                if (pkcs7.Location == "ST")
                {
                    sealedPages.Add((int)fields.GetFieldPositions(name)[0]);
                }
            }
            // Signature names come back in revision order, so the array also checks the order in
            // which pages were stamped.
            Assert.Equal(pages, sealedPages.ToArray());
        }

        [Theory]
        [InlineData("empty", "空文件跳过")]
        [InlineData("no SGUID", "该图纸没有加盖出图单位图章")]
        [InlineData("no signature", "请先加盖出图单位图章")]
        [InlineData("no company seal", "请先加盖出图单位图章")]
        [InlineData("same type", "该pdf文件已经签过该类型签名")]
        [InlineData("A4 portrait", "签章位置未设置")]
        [InlineData("location 0,0", "设计图纸规格为【A3】未配置盖章位置")]
        public void RefusesAndSaysWhy(string kind, string message)
        {
            PdfConfig cfg = PdfConfig.Load("PdfConfig.xml");
            lgpl::iTextSharp.text.Rectangle a3 = PageSize.A3.Rotate();
            // If no case below replaces it, the source stays this empty temporary file, which
            // gives the empty case.
            string source = Path.GetTempFileName();
            switch (kind)
            {
                case "no SGUID":
                    source = Drawings.Make(kind, a3, 1, false, "1001-出图章");
                    break;
                case "no signature":
                    source = Drawings.Make(kind, a3, 1, true, null);
                    break;
                case "no company seal":
                    source = Drawings.Make(kind, a3, 1, true, "2001-出图章");
                    break;
                case "same type":
                    source = Drawings.Make(kind, a3, 1, true, "1001-出图章");
                    // A first signature of type 1 must succeed, so that the second attempt with
                    // the same type is the one refused.
                    Assert.Equal(1, Sign(source, source + ".first.pdf", 1, cfg, new TextBox()));
                    source = source + ".first.pdf";
                    break;
                case "A4 portrait":
                    source = Drawings.Make(kind, PageSize.A4, 1, true, "1001-出图章");
                    break;
                case "location 0,0":
                    source = Drawings.Make(kind, a3, 1, true, "1001-出图章");
                    // The program's own Rectangle type is used here because PdfConfig takes that
                    // type. The lookup finds the 420×297 mm entry, then zeroes location 3, which
                    // StampType assigns to type 1.
                    CfgApp cfgA3 = cfg.GetConfigPiaxel(new iTextSharp.text.Rectangle(0, 0, a3.Width, a3.Height));
                    cfgA3.cfgLocation3.lx = 0;
                    cfgA3.cfgLocation3.ly = 0;
                    break;
            }
            TextBox box = new TextBox();

            // Every refusal returns 0 and writes its reason to the TextBox. All cases except the
            // empty file also write the reason to the log.
            Assert.Equal(0, Sign(source, source + ".signed.pdf", 1, cfg, box));

            Assert.Contains(message, box.Text);
            if (kind != "empty")
            {
                Assert.Contains(message, ReadLog());
            }
        }

        [Fact]
        public void ReadsSealImageAndLogsBothForms()
        {
            iTextSharp.text.Image img = new PDFSignHelper().GetSignatureImg();
            // The width in points equals the pixel width of the seal image, which is 120.
            Assert.Equal(120, img.Width);

            // Writes one plain entry and one exception entry, then checks that the level name and
            // the exception message both reached the log file.
            LogManager.Write("日志测试", LogLevel.Warn);
            LogManager.Write("异常日志测试", new InvalidOperationException("异常内容"), LogLevel.Fatal);

            string log = ReadLog();
            Assert.Contains("WARN", log);
            Assert.Contains("日志测试", log);
            Assert.Contains("异常内容", log);
        }
    }
}
