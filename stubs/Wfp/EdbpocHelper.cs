// Stand-in (not the real thing) for the ERP's EDBPOC.Helper form helpers (ZendazoPublic / EdbPublic): they set the
// product icon on a form; here the icon is a blank placeholder.
using System.Drawing;
using System.Windows.Forms;

namespace EDBPOC.Helper
{
    /// <summary>Zendazo 产品的公用方法</summary>
    public static class ZendazoPublic
    {
        static Icon 图标;

        /// <summary>给窗体设上产品图标（空白占位图标）</summary>
        public static void SetFormICO(Form form)
        {
            if (图标 == null)
                图标 = Icon.FromHandle(new Bitmap(16, 16).GetHicon());
            form.Icon = 图标;
        }
    }

    /// <summary>EDB 产品的公用方法</summary>
    public static class EdbPublic
    {
        /// <summary>给窗体设上产品图标（空白占位图标）</summary>
        public static void SetFormICO(Form form)
        {
            ZendazoPublic.SetFormICO(form);
        }
    }
}
