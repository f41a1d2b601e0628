/*
 * Loads the stamping configuration from XML and maps a page size onto a configured drawing size by
 * rounding both sides to whole millimeters. GetConfigPiaxel takes a page rectangle in points and
 * converts it through Tools before searching Apps, and a null rectangle selects the entry named
 * TextName. GetConfigName gives a size's configured name or a width×height label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using iTextSharp.text;
using App.Common;

namespace PdfSigner4ST
{
    /// <summary>
    /// 盖章配置：时间戳服务器地址与各图纸规格的盖章位置，读自程序旁的 PdfConfig.xml
    /// </summary>
    public class PdfConfig
    {
        /// <summary>
        /// 多页文档使用的规格名称
        /// </summary>
        public const string TextName = "文本";

        /// <summary>
        /// 时间戳服务器（TSA）地址
        /// </summary>
        public string m_TsaUrl;

        /// <summary>
        /// 各图纸规格
        /// </summary>
        [XmlElement("CfgApp")]
        public List<CfgApp> Apps = new List<CfgApp>();

        /// <summary>
        /// 读取配置文件
        /// </summary>
        public static PdfConfig Load(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                return (PdfConfig)new XmlSerializer(typeof(PdfConfig)).Deserialize(fs);
            }
        }

        /// <summary>
        /// 页面大小（点）按整毫米对应的规格；rc 为 null 时取“文本”；未配置返回 null
        /// </summary>
        public CfgApp GetConfigPiaxel(Rectangle rc)
        {
            if (rc == null)
            {
                return Apps.Find(app => app.name == TextName);
            }
            return Find(Tools.PiaxelsToMillimeters(rc));
        }

        /// <summary>
        /// 页面大小（毫米）对应的规格名称，未配置时为“宽×高”
        /// </summary>
        public string GetConfigName(Rectangle rcm)
        {
            CfgApp cfgapp = Find(rcm);
            if (cfgapp != null)
            {
                return cfgapp.name;
            }
            return string.Format("{0}×{1}", Math.Round(rcm.Width), Math.Round(rcm.Height));
        }

        private CfgApp Find(Rectangle rcm)
        {
            // Example: an A3 landscape page of 1190.55×841.89 points converts to 420×297 mm and
            // matches an entry with width 420 and height 297. Orientation counts, so 297×420 would
            // not match that entry.
            int width = (int)Math.Round(rcm.Width);
            int height = (int)Math.Round(rcm.Height);
            // List.Find returns the first match, so when a size appears twice the earlier entry
            // wins.
            return Apps.Find(app => app.width == width && app.height == height);
        }
    }
}
