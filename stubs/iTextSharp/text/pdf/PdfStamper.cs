// 替代品（stub）：iTextSharp 5 的 PdfStamper，只含程序调用的成员，写入交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System.Collections.Generic;
using System.IO;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// 在原文件后追加内容（签名）
    /// </summary>
    public class PdfStamper
    {
        internal lgpl::iTextSharp.text.pdf.PdfStamper Inner { get; private set; }

        /// <summary>
        /// 签名后写入文档信息（Info）的内容
        /// </summary>
        public Dictionary<string, string> MoreInfo { get; set; }

        public PdfSignatureAppearance SignatureAppearance { get; private set; }

        /// <summary>
        /// 签名已写完（MakeSignature.SignDetached 之后）
        /// </summary>
        internal bool Signed { get; set; }

        private PdfStamper(lgpl::iTextSharp.text.pdf.PdfStamper inner)
        {
            Inner = inner;
            SignatureAppearance = new PdfSignatureAppearance(this);
        }

        /// <summary>
        /// 为签名创建，append 为 true 时追加写入，原有签名仍然有效
        /// </summary>
        public static PdfStamper CreateSignature(PdfReader reader, Stream os, char pdfVersion, string tempFile, bool append)
        {
            return new PdfStamper(lgpl::iTextSharp.text.pdf.PdfStamper.CreateSignature(reader.Inner, os, pdfVersion, tempFile, append));
        }

        /// <summary>
        /// 关闭；签名已写完时文件已关闭，不再做什么
        /// </summary>
        public void Close()
        {
            if (!Signed)
            {
                Inner.Close();
            }
        }
    }
}
