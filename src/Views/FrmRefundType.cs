/*
 * Reuses the list maintenance dialog for extra refund types, with their column, work table and
 * loader.
 */
using CallaTor.Server.BLL;

namespace CallaTor.Views
{
    /// <summary>
    /// 额外退款类型维护（新增、删除）；有修改时返回 DialogResult.OK
    /// </summary>
    public class FrmRefundType : FrmReasons
    {
        public FrmRefundType()
            : base("额外退款类型", "Objjc", "WT_USR_T1433_306", new AddQuesSerchBll().GetRefundType)
        {
        }
    }
}
