using System.Drawing;

namespace Migrant.Properties
{
    /// <summary>
    /// The images of WidgetDownload and TreeProcess. The first commit ships no image files, so
    /// each is a blank placeholder of the button or tree icon size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap 下载默认 { get { return Blank(32, 32); } }
        internal static Bitmap 推荐菜品 { get { return Blank(16, 16); } }
        internal static Bitmap 退菜理由 { get { return Blank(16, 16); } }
        internal static Bitmap 餐台 { get { return Blank(16, 16); } }
        internal static Bitmap 菜品 { get { return Blank(16, 16); } }
        internal static Bitmap 菜品类别 { get { return Blank(16, 16); } }
        internal static Bitmap 点菜机 { get { return Blank(16, 16); } }
        internal static Bitmap 点菜机未连接 { get { return Blank(16, 16); } }
        internal static Bitmap 点菜机以连接 { get { return Blank(16, 16); } }
        internal static Bitmap 点菜机正在下载 { get { return Blank(16, 16); } }
        internal static Bitmap 做法 { get { return Blank(16, 16); } }
        internal static Bitmap 数据项 { get { return Blank(16, 16); } }
        internal static Bitmap 套餐 { get { return Blank(16, 16); } }
    }
}
