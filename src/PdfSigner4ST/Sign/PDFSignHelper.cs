/*
 * Signs a PDF drawing with a user's certificate and a stamp image read from a USB device, writing
 * a new file that gains a visible, timestamped CMS signature. SignWithThisCert drives the flow. It
 * checks that the file is non-empty and has an SGUID entry in its document info. It requires an
 * earlier signature whose reason starts with "10" and refuses a second signature of the same stamp
 * type. It then looks up the stamp position in PdfConfig and builds the chain, signer, image and
 * rectangle once in GetChainAndRec. Depending on the configured page mode, SignLast chains
 * intermediate signatures through temp files before SignPdfByPage writes the final one to the
 * destination, and progress goes to a TextBox via debugMsg and to LogManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.X509;
using PdfSigner4ST.Properties;
using PdfSigner4ST.Log;
using App.Common;

namespace PdfSigner4ST
{
    /// <summary>
    /// One instance keeps the TextBox and the two strings written into every signature; debugMsg
    /// dereferences DebugBox, which is only set by SignWithThisCert.
    /// </summary>
    public class PDFSignHelper
    {
        private TextBox DebugBox;

        /// <summary>
        /// Delegate type that lets debugMsg pass itself to Control.Invoke.
        /// </summary>
        public delegate void MessageDelegate(string message);

        /// <summary>
        /// Written as the part before "-" in each signature Reason; SignWithThisCert looks for an
        /// existing reason whose first part starts with "10".
        /// </summary>
        public string SignCode { get; set; }
        /// <summary>
        /// Stored as the signature Location; existing signatures whose Location is "JS" are ignored
        /// when prior signatures are checked.
        /// </summary>
        public string SignLocation = "ST";

        /// <summary>
        /// 签署入口
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="SourcePdfFileName"></param>
        /// <param name="DestPdfFileName"></param>
        /// <param name="DebugBox"></param>
        /// <param name="m_pdfCfg"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int SignWithThisCert(X509Certificate2 cert, string SourcePdfFileName, string DestPdfFileName, TextBox DebugBox, PdfConfig m_pdfCfg, int type)
        {
            // Returns 1 when a signing branch completes and 0 for every skip or error, so callers
            // cannot tell an empty file from a failed signature; each 0 path reports through
            // debugMsg and most also through LogManager.
            this.DebugBox = DebugBox;                       // 初始化日志
            int m_SignPosY = 0, m_SignPosX = 0;             // 盖章坐标
            int m_SignPage = 0;                             // 签章页码
            PdfReader pdfReader = null;                     // 原文件读取对象
            FileStream signedPdf = null;                    // 签署后的文件流对象
            // The subject prefixes log lines so entries from different certificates can be told
            // apart.
            string subject = cert.SubjectName.Name;         // 签名主题

            debugMsg("开始处理 : " + SourcePdfFileName);                    // 1 运行日志
            LogManager.Write(subject + "开始处理 : " + SourcePdfFileName, LogLevel.Info);   // 1 后台日志

            // FileMode.Open throws if the source is missing; the catch below turns that into a 0
            // result.
            try
            {
                // 1 文件有效性验证
                FileStream fs = new FileStream(SourcePdfFileName, FileMode.Open);
                // A zero-length file is skipped with only a TextBox message and counts as 0.
                if (fs.Length == 0)
                {
                    debugMsg("空文件跳过 : " + SourcePdfFileName);
                    fs.Close();
                    return 0;
                }
                fs.Close();

                // 2 打开原pdf文件
                pdfReader = new PdfReader(SourcePdfFileName);
                if (pdfReader != null)
                {
                    // 2.1 必须带有出图单位的唯一标识
                    bool isCompanyGuid = validateSGUID(pdfReader);
                    if (isCompanyGuid == false)
                    {
                        debugMsg("该图纸没有加盖出图单位图章！");
                        LogManager.Write(subject + "该图纸没有加盖出图单位图章！", LogLevel.Debug);
                        return 0;
                    }

                    // 2.2 确保该公司签过  且不再次签名
                    AcroFields fields = pdfReader.AcroFields;
                    // A file with no signature names at all is rejected by the else-if below.
                    List<String> SignatureNames = fields.GetSignatureNames();
                    bool isSign = false;            // 未签署
                    if (SignatureNames.Count > 0)
                    {
                        // Every signature is scanned: a matching stamp type anywhere returns 0 at
                        // once, while isSign becomes true if any other signature has a reason
                        // starting with "10".
                        for (int i = 0; i < SignatureNames.Count; i++)  // 循环获取签名信息  当存在有两个及以上签名的文件
                        {
                            PdfPKCS7 pkcs7 = fields.VerifySignature(SignatureNames[i]);     // 获取签名信息
                            string signLocation = pkcs7.Location;                       // 签章标识信息

                            // Example: Reason "1001-X" with Location "ST" splits into
                            // ["1001","X"]; if X equals the StampType name for type, the file is
                            // skipped, otherwise the "10" prefix counts as the required earlier
                            // stamp. Reasons without "-" are ignored.
                            if(pkcs7.Reason != null && pkcs7.Reason.Contains("-") && signLocation != "JS")
                            {
                                String[] reason = pkcs7.Reason.Split('-');
                                // Casting type to StampType gives the enum name, the same text
                                // SignPdfByPage and SignLast write after the "-", so this
                                // comparison matches reasons this class produces.
                                String stampType = ((StampType)type).ToString();
                                if (reason.Length > 1 && reason[1] == stampType)
                                {
                                    debugMsg("该pdf文件已经签过该类型签名！");
                                    LogManager.Write(subject + "该pdf文件已经签过该类型签名！", LogLevel.Debug);
                                    return 0;
                                }
                                else if(reason[0].StartsWith("10"))
                                {
                                    isSign = true;
                                }
                            }
                        }
                    }
                    else if (SignatureNames.Count == 0)    // 没有任何签名
                    {
                        debugMsg("请先加盖出图单位图章！");
                        LogManager.Write(subject + "请先加盖出图单位图章！", LogLevel.Debug);
                        return 0;
                    }
                    // Reached when signatures exist but none qualifies, e.g. all have Location
                    // "JS" or none has a reason starting with "10".
                    if (isSign == false)    // 未签署
                    {
                        debugMsg("请先加盖出图单位图章！");
                        LogManager.Write(subject + "请先加盖出图单位图章！", LogLevel.Debug);
                        return 0;
                    }

                    // 2.3 计算盖章位置
                    int numberOfPages = pdfReader.NumberOfPages;
                    // Page 1's rotated size selects the config and shapes the stamp rectangle for
                    // every page signed later, so pages of other sizes receive the same rectangle.
                    Rectangle rc = pdfReader.GetPageSizeWithRotation(1);
                    // Position and page start at 0 just above, so this lookup runs on every call.
                    if (m_SignPosX == 0 || m_SignPosY == 0 || m_SignPage == 0)
                    {
                        // rcm only feeds GetConfigName for the error text.
                        Rectangle rcm = Tools.PiaxelsToMillimeters(rc);
                        // 判断是否配置  计算盖章位置 按照客户端的盖章顺序进行盖章
                        CfgApp cfgapp = null;
                        // Multi-page files look up the config with null rather than a page size;
                        // single pages pass their page rectangle.
                        if (numberOfPages > 1)
                        {
                            cfgapp = m_pdfCfg.GetConfigPiaxel(null);
                        }
                        else
                        {
                            cfgapp = m_pdfCfg.GetConfigPiaxel(rc);
                        }

                        // Without a matching config no position is known, so the file is skipped
                        // with 0.
                        if (cfgapp == null)
                        {
                            string name = m_pdfCfg.GetConfigName(rcm);

                            string.Format("设计图纸规格为【{0}】未配置,请先配置盖章位置！", name);
                            debugMsg("\t错误：签章位置未设置");
                            LogManager.Write(subject + "签章位置未设置！", LogLevel.Debug);
                            return 0;

                        }

                        // Each stamp type has its own configured location: type 2 uses
                        // cfgLocation1, 0 uses cfgLocation2, 1 uses cfgLocation3 and 3 uses
                        // cfgLocation4, each converted with Tools.MillimetersToPiaxels; any other
                        // type leaves both at 0 and fails below.
                        switch (type)
                        {
                            case 2:
                                m_SignPosX = Tools.MillimetersToPiaxels(cfgapp.cfgLocation1.lx);
                                m_SignPosY = Tools.MillimetersToPiaxels(cfgapp.cfgLocation1.ly);
                                break;
                            case 0:
                                m_SignPosX = Tools.MillimetersToPiaxels(cfgapp.cfgLocation2.lx);
                                m_SignPosY = Tools.MillimetersToPiaxels(cfgapp.cfgLocation2.ly);
                                break;
                            case 1:
                                m_SignPosX = Tools.MillimetersToPiaxels(cfgapp.cfgLocation3.lx);
                                m_SignPosY = Tools.MillimetersToPiaxels(cfgapp.cfgLocation3.ly);
                                break;
                            case 3:
                                m_SignPosX = Tools.MillimetersToPiaxels(cfgapp.cfgLocation4.lx);
                                m_SignPosY = Tools.MillimetersToPiaxels(cfgapp.cfgLocation4.ly);
                                break;
                            default: m_SignPosX = 0; m_SignPosY = 0; break;
                        }
                        // The page mode always comes from cfgLocation1, whatever the type; the
                        // multi-page branches below read 1, -1, -2 and -3 as modes.
                        m_SignPage = cfgapp.cfgLocation1.page;
                        // Only both coordinates being 0 counts as unconfigured; a location with
                        // one axis at 0 is accepted.
                        if (m_SignPosX == 0 && m_SignPosY == 0)
                        {
                            
                            string strErr = string.Format("设计图纸规格为【{0}】未配置盖章位置,\n请先配置盖章位置！", m_pdfCfg.GetConfigName(rcm));
                            // Multi-page files get a fixed message naming 【文本】 instead of the
                            // looked-up size name.
                            if (numberOfPages > 1)
                            {
                                strErr = "设计图纸规格为【文本】未配置盖章位置,\n请先配置盖章位置！";
                            }
                            debugMsg("\t错误：" + strErr);
                            LogManager.Write(subject + strErr, LogLevel.Debug);
                            return 0;
                        }
                    }

                    // 1 构造证书
                    LogManager.Write(subject + "构建证书！", LogLevel.Info);

                    // 获取文件的属性
                    Rectangle boxrect = pdfReader.GetCropBox(1);

                    List<Org.BouncyCastle.X509.X509Certificate> chain;
                    IExternalSignature externalSignature;
                    Image img;
                    Rectangle rect;
                    // The stamp image and its size are read from the USB device once here, and the
                    // same chain, signer, image and rectangle are reused for every page signed
                    // below.
                    GetChainAndRec(cert, m_SignPosY, m_SignPosX, rc, boxrect, out chain, out externalSignature, out img, out rect);

                    // Page modes for multi-page files: 1 signs the last page and then page 1, -1
                    // signs only page 1, -2 signs only the last page, -3 signs pages 2 to N and
                    // then page 1.
                    if (numberOfPages > 1)
                    {
                        if (m_SignPage == 1) // 首页 先签最后一页
                        {
                            
                            if (pdfReader.NumberOfPages > 1)
                            {
                                // SignLast closes the reader it gets and returns a temp file path,
                                // so a new reader must be opened on that file before the next
                                // signature; append mode keeps the earlier signature intact.
                                SourcePdfFileName = SignLast(externalSignature, pdfReader, rect, img, m_pdfCfg, chain, type, pdfReader.NumberOfPages);
                                pdfReader = new PdfReader(SourcePdfFileName);
                            }

                            // Only the final signature writes to the destination; intermediate
                            // results stay in temp files.
                            signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                            SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, 1);
                        }
                        else if (m_SignPage == -1) 
                        {
                            signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                            SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, 1);
                        }
                        else if(m_SignPage == -2)
                        {
                            signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                            // Passing NumberOfPages signs the last page.
                            SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, pdfReader.NumberOfPages);
                        }
                        else if (m_SignPage == -3)
                        {
                            // 非首页
                            if (pdfReader.NumberOfPages >= 2)
                            {
                                // 从第二页开始逐页签名
                                for (int page = 2; page <= pdfReader.NumberOfPages; page++)
                                {
                                    // Example with 3 pages: page 2 goes to temp file A, a reader
                                    // on A signs page 3 into temp file B, then a reader on B signs
                                    // page 1 into the destination, adding three signatures in all.
                                    SourcePdfFileName = SignLast(externalSignature, pdfReader, rect, img, m_pdfCfg, chain, type, page);
                                    pdfReader = new PdfReader(SourcePdfFileName);
                                }

                                signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                                SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, 1);
                            }
                            else
                            {
                                signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                                SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, 1);
                            }
                            
                        }
                    }
                    else     // 正常情况   一页一盖
                    {
                        // Single-page files always sign page 1, whatever the page mode.
                        signedPdf = new FileStream(DestPdfFileName, FileMode.Create);
                        SignPdfByPage(m_pdfCfg, type, pdfReader, signedPdf, subject, chain, externalSignature, img, rect, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening, checking or signing ends here with 0; only the
                // message is logged, without the stack trace.
                debugMsg("\t错误：" + ex.Message);              // 1 运行日志
                LogManager.Write(ex.Message, LogLevel.Error);   // 1 后台日志
                return 0;
            }
            finally
            {
                // 4 关闭原文件资源
                if (pdfReader != null)
                {
                    // This closes whichever reader is current; readers replaced in the multi-page
                    // branches were already closed inside SignLast.
                    pdfReader.Close();
                }

                // 5 关闭盖章文件
                if (signedPdf != null)
                {
                    signedPdf.Close();
                }
            }

            // Reached once a signing branch finishes without an exception.
            return 1;   // 签署成功
        }

        /// <summary>
        /// 签署pdf
        /// </summary>
        /// <param name="pdfReader">原文件读取对象</param>
        /// <param name="signedPdf">签署后的文件流对象</param>
        /// <param name="subject">文件主题</param>
        /// <param name="chain">证书链</param>
        /// <param name="externalSignature">外部签名</param>
        /// <param name="img">盖章图片</param>
        /// <param name="rect">盖章位置</param>
        void SignPdfByPage(PdfConfig m_pdfCfg, int type, PdfReader pdfReader, FileStream signedPdf, string subject, List<Org.BouncyCastle.X509.X509Certificate> chain, IExternalSignature externalSignature, Image img, Rectangle rect, int signPage)
        {
            // '\0' keeps the source PDF version, null keeps the work in memory instead of a temp
            // file, and true appends an incremental update so signatures already in the file stay
            // valid.
            PdfStamper stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);
            Dictionary<string, string> info = pdfReader.Info;
            // Copying the reader's Info into MoreInfo carries existing document info, including
            // SGUID, into the output.
            stamper.MoreInfo = info;
            
            // An SGUID is added only when missing: a new GUID in upper case with dashes removed,
            // 32 hex characters.
            if (!info.ContainsKey("SGUID"))
            {
                // 添加唯一标识
                string sguid = Guid.NewGuid().ToString().ToUpper().Replace("-", "");
                stamper.MoreInfo.Add("SGUID", sguid);
            }

            PdfSignatureAppearance appearance = stamper.SignatureAppearance;
            // Reason is SignCode, "-", then the StampType name; SignWithThisCert splits on '-' to
            // find earlier stamps, so a SignCode containing '-' would shift the part compared
            // there.
            appearance.Reason = SignCode + "-" + (StampType)type;//签名原因
            appearance.Location = SignLocation;//签名地址
            appearance.Acro6Layers = true;
            appearance.ImageScale = 0f;//签名图片缩放比例
            appearance.SignatureGraphic = img;//签名图片
            appearance.SignatureRenderingMode = PdfSignatureAppearance.RenderingMode.GRAPHIC;//只显示签名图片

            // The timestamp client uses m_TsaUrl, and each signature gets its own timestamp.
            TSAClientBouncyCastle tsc = new TSAClientBouncyCastle(m_pdfCfg.m_TsaUrl);
            int pagetotals = pdfReader.NumberOfPages;
            // A page past the end is clamped to the last page, e.g. signPage 5 in a 3-page file
            // signs page 3.
            if (pagetotals < signPage)
            {
                signPage = pdfReader.NumberOfPages;
            }

            // The field name is "Signature1" followed by the current time down to milliseconds, so
            // each signing pass names its own field.
            appearance.SetVisibleSignature(rect, signPage, "Signature" + 1 + DateTime.Now.ToString("yyyyMMddhhmmss:fff"));
            
            LogManager.Write(subject + "开始签章！", LogLevel.Info);
            // Null CRL and OCSP lists embed no revocation data, 0 lets iText estimate the space
            // reserved for the signature, and CMS selects a plain detached PKCS#7 signature rather
            // than CAdES.
            MakeSignature.SignDetached(appearance, externalSignature, chain, null, null, tsc, 0, CryptoStandard.CMS);

            debugMsg("\t成功：签章成功");
            LogManager.Write(subject + "签章成功", LogLevel.Info);
        }

        /// <summary>
        /// 获取证书链  外部签名内容  签章图片  位置信息
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="sigPosY"></param>
        /// <param name="sigPosX"></param>
        /// <param name="rc"></param>
        /// <param name="boxrect"></param>
        /// <param name="chain"></param>
        /// <param name="externalSignature"></param>
        /// <param name="img"></param>
        /// <param name="rect"></param>
        private static void GetChainAndRec(X509Certificate2 cert, int sigPosY, int sigPosX, Rectangle rc, Rectangle boxrect, out List<Org.BouncyCastle.X509.X509Certificate> chain, out IExternalSignature externalSignature, out Image img, out Rectangle rect)
        {
            // 解析X509证书
            X509CertificateParser cp = new X509CertificateParser();

            // 构造证书链
            chain = new List<Org.BouncyCastle.X509.X509Certificate>();
            // The chain goes from the signer's certificate to the CA and root certificates stored
            // as resources, and is embedded in that order.
            chain.Add(cp.ReadCertificate(cert.RawData));        // 添加个人证书
            chain.Add(cp.ReadCertificate(Resources.shecag2sub));// 添加CA证书
            chain.Add(cp.ReadCertificate(Resources.root2));     // 添加根证书

            // 构造外部签章
            externalSignature = new X509Certificate2Signature(cert, "SHA256");

            // The device image stream goes through ImgHelp.TransparentImage with 0.8F and is then
            // turned into an iText PNG image.
            System.Drawing.Image image = ImgHelp.TransparentImage(System.Drawing.Image.FromStream(USBDevice.GetImgStreamFromDevice()), 0.8F);
            img = iTextSharp.text.Image.GetInstance(image, System.Drawing.Imaging.ImageFormat.Png);//PNG签章图片

            ImageInfo imginfo = USBDevice.GetImgSizeFromDevice();
            // The stamp rectangle combines page size, crop box, the image height and width
            // reported by the device, and the configured X/Y.
            rect = SignHelp.GetSignRect(rc, boxrect, imginfo.PiaxelsHeight, imginfo.PiaxelsWidth, sigPosX, sigPosY);
        }

        /// <summary>
        /// 签名指定页，结果写入临时文件
        /// </summary>
        /// <param name="externalSignature"></param>
        /// <param name="pdfReader"></param>
        /// <param name="rect"></param>
        /// <param name="img"></param>
        /// <param name="m_pdfCfg"></param>
        /// <param name="chain"></param>
        /// <returns></returns>
        private string SignLast(IExternalSignature externalSignature, PdfReader pdfReader, iTextSharp.text.Rectangle rect, Image img, PdfConfig m_pdfCfg, List<Org.BouncyCastle.X509.X509Certificate> chain, int type, int signPage)
        {
            // The result goes to a new temp file whose path is returned for the next signing step.
            string fileName = FileOperation.getTempFile();
            FileStream signedPdf = new FileStream(fileName, FileMode.Create);

            // Append-mode signing as in SignPdfByPage, but with no SGUID added; the copied Info
            // keeps any existing one.
            PdfStamper stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);
            Dictionary<string, string> info = pdfReader.Info;
            stamper.MoreInfo = info;

            PdfSignatureAppearance appearance = stamper.SignatureAppearance;
            appearance.Acro6Layers = true;
            appearance.ImageScale = 0f;//签名图片缩放比例
            appearance.SignatureGraphic = img;//签名图片
            appearance.SignatureRenderingMode = PdfSignatureAppearance.RenderingMode.GRAPHIC;//只显示签名图片
            appearance.Reason = SignCode + "-" + (StampType)type;//签名原因
            appearance.Location = SignLocation;//签名地址

            TSAClientBouncyCastle tsc = new TSAClientBouncyCastle(m_pdfCfg.m_TsaUrl);
            
            int pagetotals = pdfReader.NumberOfPages;
            // Unlike SignPdfByPage this uses <=, which yields the same page when equal; later
            // pages are clamped to the last one.
            if(pagetotals <= signPage)
            {
                signPage = pdfReader.NumberOfPages;
            }

            appearance.SetVisibleSignature(rect, signPage, "Signature"+1+DateTime.Now.ToString("yyyyMMddhhmmss:fff"));
            MakeSignature.SignDetached(appearance, externalSignature, chain, null, null, tsc, 0, CryptoStandard.CMS);

            // After this the caller's reader is unusable; SignWithThisCert replaces it with a
            // reader on the returned file.
            pdfReader.Close();
            stamper.Close();

            signedPdf.Close();

            return fileName;
        }

        /// <summary>
        /// Returns true only when the document info has an SGUID key; its value is not checked.
        /// </summary>
        private static bool validateSGUID(PdfReader pdfReader)
        {
            Dictionary<string, string> fileinfo = pdfReader.Info;
            if (fileinfo.ContainsKey("SGUID"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 输出步骤
        /// </summary>
        /// <param name="msg"></param>
        public void debugMsg(string msg)
        {
            // Calls from another thread are passed through Invoke to the TextBox's UI thread,
            // which waits until the append is done; on the UI thread the text is appended
            // directly.
            if (DebugBox.InvokeRequired)
            {
                DebugBox.Invoke(new MessageDelegate(debugMsg), new Object[] { msg });
            }
            else
            {
                debug(msg);
            }
        }

        private void debug(string txt)
        {
            // Text not starting with "-" gets a "[time]" prefix from ToLongTimeString; text
            // starting with "-" and empty strings are written as they are.
            if (txt.Length > 0 && txt.Substring(0, 1) != "-")
            {
                DebugBox.AppendText("[" + DateTime.Now.ToLongTimeString() + "]" + txt + Environment.NewLine);
            }
            else
            {
                DebugBox.AppendText(txt + Environment.NewLine);
            }
        }

        public iTextSharp.text.Image GetSignatureImg()
        {
            // Unlike GetChainAndRec, this returns the device image as read, without
            // TransparentImage.
            Image sigImg = Image.GetInstance(USBDevice.GetImgStreamFromDevice());
            return sigImg;
        }
    }
}
