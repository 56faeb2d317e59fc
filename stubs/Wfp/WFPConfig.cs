// Stand-in for the ERP platform's wfp.classlibrary.WFPConfig (the signed-in user and account).
// The host (src/Program.cs) sets the user from the LoginUser/LoginUserName settings; the account is the Account setting.
using System.Configuration;

namespace wfp.classlibrary
{
    /// <summary>
    /// 登录信息（替身）：当前用户、用户名与帐套
    /// </summary>
    public static class WFPConfig
    {
        /// <summary>登录用户编号</summary>
        public static string Login_Usr { get; set; }

        /// <summary>登录用户姓名</summary>
        public static string Login_UserName { get; set; }

        /// <summary>帐套（数据库）名称：设置 Account</summary>
        public static string getDBname()
        {
            return ConfigurationManager.AppSettings["Account"];
        }
    }
}
