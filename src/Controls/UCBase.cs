/*
 * Base user control that holds the queried orders and the current order's details in two shapes,
 * single items and suits. It binds one of the two shapes to GCList according to DisplayType.
 * BindGridView and SetButtonBackColor both read DisplayType, so once it is set they show the same
 * mode in the grid and on the two buttons. ControlInitialize and InitializeGridview reset text
 * inputs and rebind grids.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace CallaTor.Controls
{
    /// <summary>
    /// 手工创建售后单明细控件的基类（退货退款、仅退款、换货、补发）：
    /// 订单、订单明细（单品显示 / 套装显示）与明细表格的绑定
    /// </summary>
    public class UCBase : UserControl
    {
        #region 属性
        /// <summary>
        /// 显示方式：0 单品显示（单品 + 套装单品），1 套装显示（单品 + 套装）
        /// </summary>
        public int DisplayType { get; set; }

        /// <summary>
        /// 查询到的订单
        /// </summary>
        public DataTable OrderList { get; set; }

        /// <summary>
        /// 当前订单的明细：单品 + 套装单品
        /// </summary>
        public DataTable OrderDetails { get; set; }

        /// <summary>
        /// 当前订单的明细：单品 + 套装
        /// </summary>
        public DataTable OrderSuitDetails { get; set; }

        /// <summary>
        /// 显示订单明细的表格
        /// </summary>
        public GridControl GCList { get; set; }
        #endregion

        /// <summary>
        /// 按显示方式把订单明细绑定到明细表格（直接绑定，表格中的修改写回明细表）
        /// </summary>
        public void BindGridView()
        {
            // Any DisplayType other than 0 selects OrderSuitDetails. GCList must be assigned
            // first, or this throws NullReferenceException.
            GCList.DataSource = DisplayType == 0 ? OrderDetails : OrderSuitDetails;
        }

        /// <summary>
        /// 清空列表中控件的内容
        /// </summary>
        protected void ControlInitialize(List<Control> controls)
        {
            foreach (Control control in controls)
            {
                // Only Text is cleared; other state of the controls, such as selection or check
                // state, is left as it is.
                control.Text = "";
            }
        }

        /// <summary>
        /// 表格重新绑定到给定的数据表（传入空表即清空表格）
        /// </summary>
        protected void InitializeGridview(GridControl gc, DataTable dt)
        {
            gc.DataSource = dt;
        }

        /// <summary>
        /// 按显示方式突出“单品显示”或“套装显示”按钮
        /// </summary>
        protected void SetButtonBackColor(Button single, Button suit)
        {
            // Uses the same test as BindGridView, so any value other than 0 highlights the suit
            // button. The chosen button gets a light background with blue text, and the other gets
            // grey with black text.
            Button selected = DisplayType == 0 ? single : suit;
            Button other = DisplayType == 0 ? suit : single;
            selected.BackColor = Color.WhiteSmoke;
            selected.ForeColor = Color.RoyalBlue;
            other.BackColor = Color.Gainsboro;
            other.ForeColor = Color.Black;
        }
    }
}
