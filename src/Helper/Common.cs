/*
 * Shared helpers for the after-sales screens: control styling, combo-box binding, per-user JSON
 * storage of search conditions, toolbar-button enable rules and operation logging.
 * CheckButtonEnable sets a button's Enabled flag and then restyles it through
 * SetOperationBarbuttonStyle, so the colour always follows the state just computed. Condition
 * state is a read-modify-write of one JSON file per user, keyed by screen name. AddLogs builds one
 * parameter dictionary per platform result row through 日志参数 and 取值, then passes each dictionary to
 * QuestionSerchBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CallaTor.Server.BLL;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using wfp.classlibrary;

namespace CallaTor.Helper
{
    /// <summary>
    /// 售后管理公用方法：下拉框、条件保存、按钮可用规则、操作日志、界面样式
    /// </summary>
    public class Common
    {
        #region 类型

        /// <summary>
        /// 售后操作（写操作日志时的操作类型）
        /// </summary>
        public enum AfterService
        {
            /// <summary>
            /// The member name itself is logged as 操作类型 through type.ToString(), so renaming a
            /// member changes the text that gets stored.
            /// </summary>
            同意收货,
            同意退货,
            同意退款,
            同意换货,
            拒绝收货,
            拒绝退货,
            拒绝退款,
            拒绝换货
        }

        /// <summary>
        /// 下拉框的一项：显示文本与值
        /// </summary>
        public class ComboxData
        {
            /// <summary>显示文本</summary>
            public string Text { get; set; }

            /// <summary>值</summary>
            public string Value { get; set; }

            /// <summary>
            /// The combo box shows ToString(), so items display Text rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region 样式

        /// <summary>模块字体</summary>
        private static readonly Font 字体 = new Font("微软雅黑", 9F);

        /// <summary>模块主色</summary>
        private static readonly Color 主色 = Color.FromArgb(0, 122, 204);

        /// <summary>
        /// 查询按钮：主色底白字
        /// </summary>
        public static void SetSearchButtonStyle(Button btn, string text)
        {
            btn.Text = text;
            btn.Font = 字体;
            // FlatAppearance.BorderSize only takes effect while FlatStyle is Flat, so these two
            // lines must stay together.
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.BackColor = 主色;
            btn.ForeColor = Color.White;
        }

        /// <summary>
        /// 条件面板底色
        /// </summary>
        public static void SetPanelBackColor(SplitGroupPanel panel)
        {
            panel.BackColor = Color.FromArgb(240, 245, 250);
        }

        /// <summary>
        /// 操作栏：整行显示，不可拖动、不可自定义，各按钮用模块字体
        /// </summary>
        public static void SetOperationBarStyle(BarManager manager)
        {
            // Bar options apply to every bar, while the second loop restyles only BarButtonItem
            // entries.
            foreach (Bar bar in manager.Bars)
            {
                bar.OptionsBar.AllowQuickCustomization = false;
                bar.OptionsBar.DrawDragBorder = false;
                bar.OptionsBar.UseWholeRow = true;
            }
            foreach (BarItem item in manager.Items)
            {
                // Other item kinds, such as the "|" BarStaticItem separators, keep their own
                // appearance.
                if (item is BarButtonItem)
                {
                    SetOperationBarbuttonStyle((BarButtonItem)item);
                }
            }
        }

        /// <summary>
        /// 操作按钮：可用时主色字，不可用时灰字
        /// </summary>
        public static void SetOperationBarbuttonStyle(BarButtonItem btn)
        {
            btn.Appearance.Font = 字体;
            // The colour is read from Enabled at call time, so this must be called again whenever
            // Enabled changes.
            btn.Appearance.ForeColor = btn.Enabled ? 主色 : Color.Gray;
        }

        #endregion

        #region 下拉框

        /// <summary>
        /// 用表的 textCol/valueCol 两列填充下拉框；first 非空时先加一项（值为空）
        /// </summary>
        public static void BindDropDownList(ComboBoxEdit cb, DataTable dt, string textCol, string valueCol, string first)
        {
            // The list is cleared first so that rebinding does not duplicate entries.
            cb.Properties.Items.Clear();
            if (!string.IsNullOrEmpty(first))
            {
                // This leading entry has an empty Value, so GetDropDownListValue returns "" for
                // it, the same result as having nothing selected.
                cb.Properties.Items.Add(new ComboxData { Text = first, Value = "" });
            }
            foreach (DataRow dr in dt.Rows)
            {
                // A DBNull cell becomes "" through ToString; a column name missing from dt makes
                // the indexer throw.
                cb.Properties.Items.Add(new ComboxData { Text = dr[textCol].ToString(), Value = dr[valueCol].ToString() });
            }
        }

        /// <summary>
        /// 选中项的文本，未选为空
        /// </summary>
        public static string GetDropDownListText(ComboBoxEdit cb)
        {
            // The as cast yields null when nothing is selected or the selection is not a
            // ComboxData, and either case returns "".
            ComboxData item = cb.SelectedItem as ComboxData;
            return item == null ? "" : item.Text;
        }

        /// <summary>
        /// 选中项的值，未选为空
        /// </summary>
        public static string GetDropDownListValue(ComboBoxEdit cb)
        {
            ComboxData item = cb.SelectedItem as ComboxData;
            return item == null ? "" : item.Value;
        }

        #endregion

        #region 本地保存

        /// <summary>
        /// 当前用户的本地文件：应用数据目录\CallaTor\登录用户\文件名
        /// </summary>
        private static string 本地文件(string 文件名)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CallaTor", WFPConfig.Login_Usr ?? "");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, 文件名);
        }

        /// <summary>
        /// 读本地文件（JSON），文件不存在时为新对象
        /// </summary>
        internal static T 读本地<T>(string 文件名) where T : new()
        {
            string file = 本地文件(文件名);
            // A missing file yields new T(), while malformed JSON lets the deserializer's
            // exception propagate.
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : new T();
        }

        /// <summary>
        /// 写本地文件（JSON）
        /// </summary>
        internal static void 写本地(string 文件名, object 内容)
        {
            // The whole file is overwritten with the indented JSON of 内容.
            File.WriteAllText(本地文件(文件名), JsonConvert.SerializeObject(内容, Formatting.Indented));
        }

        /// <summary>
        /// 读取用户保存的界面条件，未保存过为 null
        /// </summary>
        public static Dictionary<string, string> GetConditionState(string name)
        {
            Dictionary<string, string> state;
            // The full file is loaded on every call; an unknown name returns null, so callers must
            // check for null.
            return 读本地<Dictionary<string, Dictionary<string, string>>>("ConditionState.json").TryGetValue(name, out state) ? state : null;
        }

        /// <summary>
        /// 保存用户的界面条件
        /// </summary>
        public static void SetConditionState(string name, Dictionary<string, string> state)
        {
            // The map of all screens is reloaded so that other names' entries survive; only the
            // entry for name is replaced.
            Dictionary<string, Dictionary<string, string>> all = 读本地<Dictionary<string, Dictionary<string, string>>>("ConditionState.json");
            all[name] = state;
            写本地("ConditionState.json", all);
        }

        #endregion

        #region 按钮可用规则

        /// <summary>
        /// 按问题单的状态设置操作按钮是否可用（按钮名一条规则）。
        /// 已完成或作废的问题单什么都不能做；调用平台的同意/拒绝要求平台售后单未结束。
        /// </summary>
        /// <param name="isShowZdySet">设置“显示自定义设置”：开启时才可额外退款</param>
        /// <param name="isReturnGoods">设置“收货后退款”：退货退款须收到退货才可同意退款</param>
        public static void CheckButtonEnable(BarButtonItem btn, string 售后类型, string 退货状态, string 退款状态, string 线上状态, string 单据状态, bool isShowZdySet, bool isReturnGoods, string 是否同意退货)
        {
            bool 退款类 = 售后类型 == "退货退款" || 售后类型 == "仅退款";
            bool 退货类 = 售后类型 == "退货退款" || 售后类型 == "换货";
            bool 退款未处理 = 退款状态 == "待处理";
            bool 已同意退货 = 是否同意退货 == "是";
            bool 已收到退货 = 退货状态 == "部分收货" || 退货状态 == "已收货";
            // Only these three texts count as ended; any other value, including an empty one, is
            // treated as still open.
            bool 线上未结束 = 线上状态 != "卖家拒绝退款" && 线上状态 != "退款关闭" && 线上状态 != "退款成功";
            bool 可用;
            // Rules are chosen by btn.Name, and any name not listed, such as bbiAdd or barSava,
            // falls to the default and is disabled.
            switch (btn.Name)
            {
                case "barAgreeToReturn":    //同意退货（换货为同意换货，补发为同意补发）：尚未同意或拒绝
                    可用 = (退货类 || 售后类型 == "补发") && 退货状态 == "待处理" && 退款未处理 && 线上未结束;
                    break;
                case "barRefuseToReturn":   //拒绝退货/换货：未拒绝、未收货、未退款
                    可用 = 退货类 && (退货状态 == "待处理" || 退货状态 == "已同意退货") && 退款未处理 && 线上未结束;
                    break;
                case "barAgreeToRefund":    //同意退款：退款未处理；退货退款须已同意退货且未被拒绝（收货后退款：须已收到退货）
                    // && binds tighter than ||, so 仅退款 skips the return check. For 退货退款 with
                    // 是否同意退货 "是" and isReturnGoods true, 退货状态 "已同意退货" disables the button and
                    // "部分收货" enables it. With isReturnGoods false, any return state not starting
                    // with "已拒绝" is enough.
                    可用 = 退款类 && 退款未处理 && 线上未结束
                        && (售后类型 == "仅退款" || 已同意退货 && (isReturnGoods ? 已收到退货 : !退货状态.StartsWith("已拒绝")));
                    break;
                case "barRefuseToRefund":   //拒绝退款：退款未同意也未拒绝
                    可用 = 退款类 && 退款未处理 && 线上未结束;
                    break;
                case "barReturnGoods":      //收货：已同意退货，尚未收完
                    可用 = 退货类 && 已同意退货 && (退货状态 == "已同意退货" || 退货状态 == "部分收货");
                    break;
                case "barCancel":           //作废：未同意退款、未收到退货
                    // Unlike most rules, this one and 额外退款 do not look at the online state.
                    可用 = 退款状态 != "已同意退款" && !已收到退货;
                    break;
                case "barExtraRefunds":     //额外退款：开启自定义设置，退款未处理
                    可用 = isShowZdySet && 退款类 && 退款未处理;
                    break;
                case "barRefuseReceive":    //拒绝收货（换货）：已同意换货，尚未收货
                    可用 = 售后类型 == "换货" && 已同意退货 && 退货状态 == "已同意退货" && 线上未结束;
                    break;
                default:
                    可用 = false;
                    break;
            }
            // The document-state gate is applied last and overrides every rule; for example, 单据状态
            // "已完成" disables any button.
            btn.Enabled = (单据状态 == "未处理" || 单据状态 == "处理中") && 可用;
            // Restyling must come after Enabled is set, or the colour would reflect the old state.
            SetOperationBarbuttonStyle(btn);
        }

        #endregion

        #region 操作日志

        /// <summary>
        /// 写问题单操作日志：接口结果每行一条（无结果时一条）
        /// </summary>
        /// <param name="type">操作</param>
        /// <param name="row">接口信息行（问题单号或退款编号）</param>
        /// <param name="result">平台接口结果</param>
        public void AddLogs(AfterService type, DataRow row, DataTable result)
        {
            // Unlike the other helpers, this is an instance method and creates a new BLL on each
            // call.
            QuestionSerchBll bll = new QuestionSerchBll();
            // A null or empty result still writes one log entry, with the result-derived fields
            // left blank.
            if (result == null || result.Rows.Count == 0)
            {
                bll.AddLogs(日志参数(type, row, null));
                return;
            }
            foreach (DataRow r in result.Rows)
            {
                bll.AddLogs(日志参数(type, row, r));
            }
        }

        /// <summary>
        /// 一条日志的参数
        /// </summary>
        private static Dictionary<string, string> 日志参数(AfterService type, DataRow row, DataRow r)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            // Fallbacks are tried left to right: the result row first, then the info row. 取值 turns
            // empty values into null, so ?? moves to the next source, and "" is the final default.
            p.Add("问题单号", 取值(r, "问题单号") ?? 取值(row, "问题单号") ?? 取值(row, "问题单编号") ?? "");
            p.Add("外部平台售后单号", 取值(r, "退款单号") ?? 取值(row, "退款编号") ?? 取值(row, "外部平台售后单号") ?? "");
            p.Add("操作类型", type.ToString());
            p.Add("操作结果", 取值(r, "是否成功") ?? 取值(r, "操作结果") ?? "");
            p.Add("描述", 取值(r, "描述") ?? 取值(r, "英文描述") ?? 取值(r, "错误描述") ?? "");
            p.Add("原始返回结果", 取值(r, "原始返回结果") ?? "");
            p.Add("问题处理人", WFPConfig.Login_UserName ?? "");
            return p;
        }

        /// <summary>
        /// 行中某列的非空值，无此列或为空时 null
        /// </summary>
        private static string 取值(DataRow row, string col)
        {
            // DBNull and empty strings are both treated as absent, since DBNull.ToString() is "".
            // A null row is allowed and is passed when there is no result.
            if (row == null || !row.Table.Columns.Contains(col) || row[col].ToString() == "")
            {
                return null;
            }
            return row[col].ToString();
        }

        #endregion

        #region 表格与输入

        /// <summary>
        /// visible=true：只显示所列的列；visible=false：隐藏所列的列，其余显示
        /// </summary>
        public static void SetGridViewCoumnVisible(GridView view, List<string> columns, bool visible)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.Columns)
            {
                // With columns [A], visible true shows only A and visible false hides only A;
                // comparing the two booleans covers both modes. Matching uses FieldName exactly.
                col.Visible = columns.Contains(col.FieldName) == visible;
            }
        }

        /// <summary>
        /// 金额输入：只收数字、退格和一个小数点（不在开头）
        /// </summary>
        public static void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text = ((Control)sender).Text;
            if (e.KeyChar == '.')
            {
                // A dot is refused as the first character or as a second dot. The check uses the
                // whole text, not the caret position.
                e.Handled = text.Length == 0 || text.Contains(".");
            }
            else
            {
                // Every other character, including control keys other than Backspace, is
                // suppressed.
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back;
            }
        }

        /// <summary>
        /// 单击“选择”单元格时勾选或取消
        /// </summary>
        public static void GridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == "选择")
            {
                GridView view = (GridView)sender;
                // string.Format turns null or DBNull into "", which counts as false; a bool true
                // formats as "True" and becomes "true" after ToLower, so the click toggles the
                // cell.
                bool selected = string.Format("{0}", view.GetRowCellValue(e.RowHandle, e.Column)).ToLower() == "true";
                view.SetRowCellValue(e.RowHandle, e.Column, !selected);
            }
        }

        #endregion
    }
}
