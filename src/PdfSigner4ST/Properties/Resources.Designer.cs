namespace PdfSigner4ST.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// 返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("PdfSigner4ST.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 签章加载中的图片
        /// </summary>
        internal static global::System.Drawing.Bitmap loading
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loading"); }
        }

        /// <summary>
        /// 根证书（DER）
        /// </summary>
        internal static byte[] root2
        {
            get { return (byte[])ResourceManager.GetObject("root2"); }
        }

        /// <summary>
        /// 中级 CA 证书（DER）
        /// </summary>
        internal static byte[] shecag2sub
        {
            get { return (byte[])ResourceManager.GetObject("shecag2sub"); }
        }
    }
}
