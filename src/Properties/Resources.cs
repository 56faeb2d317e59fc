/*
 * Supplies a project image as a new blank 16×16 bitmap on each access.
 */
using System.Drawing;

namespace CallaTor.Properties
{
    /// <summary>
    /// 项目资源：按钮图片（空白占位图）
    /// </summary>
    internal static class Resources
    {
        /// <summary>蓝色“添加”按钮图片</summary>
        internal static Bitmap blue添加
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
