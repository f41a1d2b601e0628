// 替代品（stub）：iTextSharp 5 的 Rectangle，只含程序调用的成员，由 iTextSharp.LGPLv2.Core 的矩形换来
extern alias lgpl;

namespace iTextSharp.text
{
    /// <summary>
    /// 矩形（单位：点），左下角 (Left, Bottom)，右上角 (Right, Top)
    /// </summary>
    public class Rectangle
    {
        /// <summary>
        /// Unlike iTextSharp, whose Rectangle lets callers set the four edges, these edges are
        /// fixed once the rectangle is constructed.
        /// </summary>
        public float Left { get; private set; }
        public float Bottom { get; private set; }
        public float Right { get; private set; }
        public float Top { get; private set; }

        /// <summary>
        /// 页面旋转角度（0、90、180、270）
        /// </summary>
        public int Rotation { get; private set; }

        public float Width
        {
            get { return Right - Left; }
        }

        public float Height
        {
            get { return Top - Bottom; }
        }

        public Rectangle(float llx, float lly, float urx, float ury)
        {
            Left = llx;
            Bottom = lly;
            Right = urx;
            Top = ury;
        }

        internal static Rectangle From(lgpl::iTextSharp.text.Rectangle rc)
        {
            Rectangle rect = new Rectangle(rc.Left, rc.Bottom, rc.Right, rc.Top);
            rect.Rotation = rc.Rotation;
            return rect;
        }

        internal lgpl::iTextSharp.text.Rectangle ToLgpl()
        {
            return new lgpl::iTextSharp.text.Rectangle(Left, Bottom, Right, Top);
        }
    }
}
