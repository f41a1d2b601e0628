// 替代品（stand-in）：USB key 接口返回的签章图片信息
namespace App.Common
{
    /// <summary>
    /// 签章图片的大小（像素）
    /// </summary>
    public class ImageInfo
    {
        public int PiaxelsWidth;
        public int PiaxelsHeight;
    }
}
