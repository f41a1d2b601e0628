// 替代品（stub）：iTextSharp 5 的 PdfReader，只含程序调用的成员，读取交给 iTextSharp.LGPLv2.Core
extern alias lgpl;

using System.Collections.Generic;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// 读取 PDF 文件
    /// </summary>
    public class PdfReader
    {
        internal lgpl::iTextSharp.text.pdf.PdfReader Inner { get; private set; }

        public PdfReader(string filename)
        {
            Inner = new lgpl::iTextSharp.text.pdf.PdfReader(filename);
        }

        public int NumberOfPages
        {
            get { return Inner.NumberOfPages; }
        }

        /// <summary>
        /// 文档信息（Info），复制一份
        /// </summary>
        public Dictionary<string, string> Info
        {
            get { return new Dictionary<string, string>(Inner.Info); }
        }

        public AcroFields AcroFields
        {
            // Each read creates a new wrapper object, whereas iTextSharp 5 returns a single
            // AcroFields that the reader caches.
            get { return new AcroFields(Inner.AcroFields); }
        }

        /// <summary>
        /// 页面大小，宽高按页面的旋转交换，带旋转角度
        /// </summary>
        public Rectangle GetPageSizeWithRotation(int index)
        {
            return Rectangle.From(Inner.GetPageSizeWithRotation(index));
        }

        /// <summary>
        /// 裁剪框（未旋转的页面坐标）
        /// </summary>
        public Rectangle GetCropBox(int index)
        {
            return Rectangle.From(Inner.GetCropBox(index));
        }

        public void Close()
        {
            Inner.Close();
        }
    }
}
