/*
 * Applies per-form button permissions and column visibility to DevExpress bars and grids.
 * Authorize queries a work table by form code for the names of the buttons the current user may
 * use. It hides every button not on that list and returns each button with its flag.
 * SetColumnVisible shows or hides grid columns by field name.
 */
using System.Collections.Generic;
using System.Data;
using CallaTor.Server.DAL;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CallaTor.Helper
{
    /// <summary>
    /// 按钮权限与表格列显示
    /// </summary>
    public class Helper
    {
        /// <summary>按钮权限：当前用户在窗体上有权限的按钮</summary>
        private const string strWorkTable_Authorize = "WT_USR_T1433_01";

        /// <summary>
        /// 按钮权限：逐个按钮给出是否有权限，无权限的按钮隐藏
        /// </summary>
        /// <param name="formCode">窗体编号</param>
        /// <param name="buttons">要控制的按钮</param>
        public List<BarButtonModel> Authorize(string formCode, List<BarButtonItem> buttons)
        {
            Dictionary<string, string> pList = new Dictionary<string, string>();
            pList.Add("窗体编号", formCode);
            // Permitted button names are read from Tables[1]; Tables[0] is not read.
            DataSet ds = new QuestionSerchDal().GetDataByWorkTableName(strWorkTable_Authorize, pList);
            List<string> rights = new List<string>();
            // If the query returns null or only one table, rights stays empty and every button is
            // hidden.
            if (ds != null && ds.Tables.Count > 1)
            {
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    rights.Add(dr["按钮名称"].ToString());
                }
            }
            List<BarButtonModel> list = new List<BarButtonModel>();
            foreach (BarButtonItem btn in buttons)
            {
                // Matches the control's Name against the 按钮名称 values as an exact, case-sensitive
                // string comparison.
                bool enabled = rights.Contains(btn.Name);
                btn.Visibility = enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                list.Add(new BarButtonModel { Button = btn, Enabled = enabled });
            }
            return list;
        }

        /// <summary>
        /// 按字段名设置列是否显示（表格中没有的列略过）
        /// </summary>
        public void SetColumnVisible(GridView view, Dictionary<string, bool> columns)
        {
            foreach (KeyValuePair<string, bool> c in columns)
            {
                // Keys that have no matching column in the view are ignored.
                GridColumn col = view.Columns[c.Key];
                if (col != null)
                {
                    col.Visible = c.Value;
                }
            }
        }
    }
}
