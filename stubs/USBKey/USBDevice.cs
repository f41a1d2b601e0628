// 替代品（stand-in）：USB key（硬件设备）在这里没有。签章图片是随程序嵌入的 seal.png，
// 签名证书与私钥是同一文件夹里的 signer.pfx（由替代的中级 CA 签发），由 certmgr 导入当前用户的个人证书库。
using System.Drawing;
using System.IO;

namespace App.Common
{
    /// <summary>
    /// USB key：读取其中存放的签章图片
    /// </summary>
    public class USBDevice
    {
        /// <summary>
        /// 签章图片（PNG）的流
        /// </summary>
        public static Stream GetImgStreamFromDevice()
        {
            return typeof(USBDevice).Assembly.GetManifestResourceStream("seal.png");
        }

        /// <summary>
        /// 签章图片的大小（像素）
        /// </summary>
        public static ImageInfo GetImgSizeFromDevice()
        {
            using (Image image = Image.FromStream(GetImgStreamFromDevice()))
            {
                ImageInfo info = new ImageInfo();
                info.PiaxelsWidth = image.Width;
                info.PiaxelsHeight = image.Height;
                return info;
            }
        }
    }
}
