// Stand-in for the ERP platform's WFPPublic.DataCtrl (data conversion helpers).
namespace WFPPublic
{
    /// <summary>
    /// 数据转换（替身）
    /// </summary>
    public static class DataCtrl
    {
        /// <summary>文本转整数，不是整数时为 0</summary>
        public static int StrToInt(string s)
        {
            int i;
            int.TryParse(s, out i);
            return i;
        }
    }
}
