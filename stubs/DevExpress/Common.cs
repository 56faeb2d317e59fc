// Stand-in (not the real thing) for the shared pieces of the DevExpress WinForms suite
// (DevExpress.Data, DevExpress.Utils), which cannot be had here. Only what the module uses.
using System;
using System.Drawing;

namespace DevExpress.Data
{
    /// <summary>
    /// 非绑定列的数据类型；Bound 为绑定列
    /// </summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    /// <summary>
    /// 选择变化事件参数
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs { }

    /// <summary>
    /// 选择变化事件
    /// </summary>
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Utils
{
    /// <summary>
    /// 外观：背景色、前景色、字体（未设为空）
    /// </summary>
    public class AppearanceObject
    {
        Color backColor, foreColor;
        Font font;

        /// <summary>外观改变时（工具栏按钮据此刷新）</summary>
        internal Action Changed;

        /// <summary>背景色</summary>
        public Color BackColor { get { return backColor; } set { backColor = value; Changed?.Invoke(); } }

        /// <summary>前景色</summary>
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed?.Invoke(); } }

        /// <summary>字体</summary>
        public Font Font { get { return font; } set { font = value; Changed?.Invoke(); } }
    }
}
