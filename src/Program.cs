/*
 * Sets the login user from App.config. Started with exactly two arguments whose first is 空白单, it
 * opens the blank-bill dialog; otherwise it runs the main search window.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace CallaTor
{
    /// <summary>
    /// 程序入口：做 ERP 宿主的那部分（读设置、设登录用户、打开售后管理主窗体）
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //登录用户（宿主登录的替身：取自 App.config）
            wfp.classlibrary.WFPConfig.Login_Usr = ConfigurationManager.AppSettings["LoginUser"];
            wfp.classlibrary.WFPConfig.Login_UserName = ConfigurationManager.AppSettings["LoginUserName"];
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //宿主为收到的空白单打开绑定问题单：CallaTor.exe 空白单 <空白单单号>
            if (args.Length == 2 && args[0] == "空白单")
            {
                DialogResult result;
                // The constructor reports through result whether there is anything to show. Either
                // way the process ends after this branch.
                Views.BlankRelatedQuestion frm = new Views.BlankRelatedQuestion(args[1], out result);
                if (result == DialogResult.Yes) frm.ShowDialog();
                return;
            }
            Application.Run(new MainSerchView());
        }
    }
}
