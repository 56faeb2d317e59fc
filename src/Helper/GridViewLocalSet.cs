/*
 * Saves and restores the column layout of each grid (field, visibility, visible order and width)
 * under a caller-chosen key in one local file shared by all grids. Saving reads the whole
 * dictionary, replaces this key's entry and writes everything back, so entries under other keys
 * survive. Restoring applies a saved entry to the view's matching columns.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CallaTor.Helper
{
    /// <summary>
    /// 表格列样式（顺序、宽度、显示）按名称保存在用户本地文件中
    /// </summary>
    public static class GridViewLocalSet
    {
        /// <summary>本地文件名</summary>
        private const string 文件名 = "GridLayout.json";

        /// <summary>
        /// 一列的样式
        /// </summary>
        private class 列样式
        {
            public string FieldName { get; set; }
            public bool Visible { get; set; }
            public int VisibleIndex { get; set; }
            public int Width { get; set; }
        }

        /// <summary>
        /// 按本地保存的样式设置表格的列，未保存过则不变
        /// </summary>
        public static void SelectColumnFromLocal(string key, ref GridView view)
        {
            List<列样式> cols;
            // Needs 读本地 to return a non-null dictionary; when the key is missing, the method
            // returns early.
            if (!Common.读本地<Dictionary<string, List<列样式>>>(文件名).TryGetValue(key, out cols))
            {
                return;
            }
            // Applies columns in ascending saved VisibleIndex so the positions fill in order, for
            // example 0, 1, 2 from left to right. Hidden columns sort first with -1 and are not
            // given an index.
            foreach (列样式 c in cols.OrderBy(c => c.VisibleIndex))
            {
                GridColumn col = view.Columns[c.FieldName];
                // Saved fields that no longer exist in the grid are skipped.
                if (col != null)
                {
                    col.Width = c.Width;
                    col.Visible = c.Visible;
                    if (c.Visible)
                    {
                        col.VisibleIndex = c.VisibleIndex;
                    }
                }
            }
        }

        /// <summary>
        /// 保存表格各列的样式
        /// </summary>
        public static void AddorUpdateColumnToLocal(string key, GridColumnCollection columns)
        {
            Dictionary<string, List<列样式>> all = Common.读本地<Dictionary<string, List<列样式>>>(文件名);
            // Replaces the whole entry for this key, so only the grid's current columns stay
            // stored.
            all[key] = columns.Cast<GridColumn>().Select(c => new 列样式 { FieldName = c.FieldName, Visible = c.Visible, VisibleIndex = c.VisibleIndex, Width = c.Width }).ToList();
            Common.写本地(文件名, all);
        }
    }
}
