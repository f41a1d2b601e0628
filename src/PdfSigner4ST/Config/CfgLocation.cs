using System.Xml.Serialization;

namespace PdfSigner4ST
{
    /// <summary>
    /// 一个盖章位置
    /// </summary>
    public class CfgLocation
    {
        /// <summary>
        /// 距页面左下角的横向距离（毫米）
        /// </summary>
        [XmlAttribute]
        public float lx;

        /// <summary>
        /// 距页面左下角的纵向距离（毫米）
        /// </summary>
        [XmlAttribute]
        public float ly;

        /// <summary>
        /// 多页文档的盖章页：1 末页后首页，-1 首页，-2 末页，-3 第二页起每页后首页
        /// </summary>
        [XmlAttribute]
        public int page;
    }
}
