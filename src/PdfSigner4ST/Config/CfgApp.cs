/*
 * One drawing size in whole millimeters with four stamp locations, filled by XmlSerializer and
 * matched against page sizes by PdfConfig.
 */
using System.Xml.Serialization;

namespace PdfSigner4ST
{
    /// <summary>
    /// 一种图纸规格（按页面显示的方向）及其四个盖章位置
    /// </summary>
    public class CfgApp
    {
        /// <summary>
        /// 规格名称
        /// </summary>
        [XmlAttribute]
        public string name;

        /// <summary>
        /// 宽（毫米）
        /// </summary>
        [XmlAttribute]
        public int width;

        /// <summary>
        /// 高（毫米）
        /// </summary>
        [XmlAttribute]
        public int height;

        /// <summary>
        /// These are created here, so an XML entry without a location element still gives a zeroed
        /// CfgLocation instead of null.
        /// </summary>
        public CfgLocation cfgLocation1 = new CfgLocation();
        public CfgLocation cfgLocation2 = new CfgLocation();
        public CfgLocation cfgLocation3 = new CfgLocation();
        public CfgLocation cfgLocation4 = new CfgLocation();
    }
}
