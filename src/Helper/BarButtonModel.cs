using DevExpress.XtraBars;

namespace CallaTor.Helper
{
    /// <summary>
    /// 一个工具栏按钮的权限结果
    /// </summary>
    public class BarButtonModel
    {
        /// <summary>按钮</summary>
        public BarButtonItem Button { get; set; }

        /// <summary>当前用户是否有此按钮的权限</summary>
        public bool Enabled { get; set; }
    }
}
