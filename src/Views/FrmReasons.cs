/*
 * Dialog that maintains a list of named values, return reasons by default, through a work table.
 * It loads the list from a supplied query delegate, hides the 请选择 item, and adds or deletes one
 * entry at a time. The constructor arguments set the list name, which serves as label and
 * parameter key, plus the result column, the maintenance work table and the loader, so a subclass
 * can reuse the dialog for another list. Each successful save reloads the list and marks the
 * dialog changed; closing returns OK only if something changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CallaTor.Server.BLL;
using wfp.classlibrary;

namespace CallaTor.Views
{
    /// <summary>
    /// 退货原因维护（新增、删除）；有修改时返回 DialogResult.OK
    /// </summary>
    public class FrmReasons : Form
    {
        #region 参数
        private AddQuesSerchBll QsBll = new AddQuesSerchBll();
        private string 名称;         //维护的列表名称，也是维护工作表的参数名
        private string 列名;         //列表结果的列
        private string 维护工作表;
        private Func<DataSet> 查询列表;
        /// <summary>
        /// Set after any successful add or delete; it decides the DialogResult on close.
        /// </summary>
        private bool changed = false;
        #endregion

        /// <summary>
        /// Binds the parameterless GetQueryCondition overload, which returns the return-reason
        /// list.
        /// </summary>
        public FrmReasons()
            : this("退货原因", "TC1428", "WT_USR_T1433_304", new AddQuesSerchBll().GetQueryCondition)
        {
        }

        protected FrmReasons(string 名称, string 列名, string 维护工作表, Func<DataSet> 查询列表)
        {
            InitializeComponent();
            this.名称 = 名称;
            this.列名 = 列名;
            this.维护工作表 = 维护工作表;
            this.查询列表 = 查询列表;
            this.Text = 名称 + "维护";
            label1.Text = 名称;
            // Sizes the window to the buttons' right and bottom edges plus a 12-pixel margin,
            // overriding the designer size.
            ClientSize = new Size(btnAdd.Right + 12, btnClose.Bottom + 12);
            LoadList();
        }

        /// <summary>
        /// 加载列表（不含“请选择”）
        /// </summary>
        private void LoadList()
        {
            DataSet ds = 查询列表();
            if (ds != null && ds.Tables.Count > 1)
            {
                DataView view = ds.Tables[1].DefaultView;
                // The filter is built from the column name. Rows holding 请选择 stay in the table but
                // are hidden through the table's DefaultView.
                view.RowFilter = 列名 + " <> '请选择'";
                lstItems.DisplayMember = 列名;
                lstItems.DataSource = view;
            }
        }

        /// <summary>
        /// 新增或删除一项，成功后刷新列表
        /// </summary>
        private void Save(string 操作类型, string value)
        {
            // Sends the operation type, the value keyed by the list name, and the login user.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("操作类型", 操作类型);
            dic.Add(名称, value);
            dic.Add("wfpuser", WFPConfig.Login_Usr);
            DataSet ds = QsBll.GetQueryCondition(维护工作表, dic);
            // Success needs a msg in row 0 of Tables[1] that contains 成功. Otherwise that msg is
            // shown, or a generic failure text when there is none.
            if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 && ds.Tables[1].Rows[0]["msg"].ToString().Contains("成功"))
            {
                changed = true;
                txtName.Text = "";
                LoadList();
            }
            else
            {
                MessageBox.Show(ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? ds.Tables[1].Rows[0]["msg"].ToString() : 操作类型 + 名称 + "失败！");
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only names are rejected; the trimmed value is what gets saved.
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入" + 名称);
                return;
            }
            Save("新增", txtName.Text.Trim());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // SelectedItem is a DataRowView because the list is bound to a DataView; it is null
            // when nothing is selected.
            DataRowView item = lstItems.SelectedItem as DataRowView;
            if (item == null)
            {
                MessageBox.Show("请选择要删除的" + 名称);
                return;
            }
            string value = item[列名].ToString();
            if (MessageBox.Show("确认删除“" + value + "”？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Save("删除", value);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. As CancelButton, this button also
            // receives Escape.
            DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
        }

        #region 界面
        private Label label1;
        private TextBox txtName;
        private Button btnAdd;
        private ListBox lstItems;
        private Button btnDelete;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtName = new TextBox();
            this.btnAdd = new Button();
            this.lstItems = new ListBox();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.txtName.Location = new Point(12, 35);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(200, 21);
            this.txtName.TabIndex = 0;
            this.btnAdd.Location = new Point(222, 34);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.lstItems.IntegralHeight = false;
            this.lstItems.Location = new Point(12, 66);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new Size(200, 220);
            this.lstItems.TabIndex = 2;
            this.btnDelete.Location = new Point(222, 66);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new Point(222, 263);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 300);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmReasons";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
