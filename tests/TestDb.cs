/*
 * Builds throwaway SQLite databases for tests. Fresh makes a new file under a per-process temp
 * folder and points DataServerDAL.DbFile at it. It sets the login user, then runs schema.sql and
 * any seed SQL. Exec and Scalar open a new connection on each call. Platform and PlatformDown
 * handle a separate platform database whose path comes from configuration. They take its schema
 * from a private static field read by reflection, and they make it unreachable by putting a folder
 * at its path.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Xunit;

// 各测试共用一个数据库设置（DataServerDAL.DbFile），不可并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CallaTor.Tests
{
    /// <summary>
    /// 测试数据库：每个测试调用 Fresh 得到一个按 schema.sql 新建的库（临时文件夹中），数据服务替身随即使用它
    /// </summary>
    public static class TestDb
    {
        /// <summary>当前测试库文件</summary>
        public static string File { get; private set; }

        /// <summary>新建测试库并执行插入 SQL；登录用户为 admin</summary>
        public static void Fresh(string sql = null)
        {
            // Deletes the previous test's file, so only the current database stays on disk.
            if (File != null) System.IO.File.Delete(File);
            // The process id keeps the files of separate test processes in separate folders.
            string dir = Path.Combine(Path.GetTempPath(), "callator-tests", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            Directory.CreateDirectory(dir);
            File = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
            EDBPOCBase.DataServerDAL.DbFile = File;
            wfp.classlibrary.WFPConfig.Login_Usr = "admin";
            wfp.classlibrary.WFPConfig.Login_UserName = "管理员";
            // The schema runs before the seed SQL so that the inserts find their tables.
            Exec(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorkTables", "schema.sql")));
            if (sql != null) Exec(sql);
        }

        /// <summary>在测试库（或所给的库）上执行 SQL（可多条）</summary>
        public static void Exec(string sql, string file = null)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + (file ?? File) + ";Version=3"))
            using (SqliteCommand cmd = new SqliteCommand(sql, con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>查询测试库（或所给的库），返回第一行第一列的文本（无行为 null）</summary>
        public static string Scalar(string sql, string file = null)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + (file ?? File) + ";Version=3"))
            using (SqliteCommand cmd = new SqliteCommand(sql, con))
            {
                con.Open();
                object v = cmd.ExecuteScalar();
                // Both no row and a NULL value give null. A number is formatted with the invariant
                // culture, so 3 becomes "3".
                return v == null || v is DBNull ? null : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>平台替身的售后单库（设置 PlatformDbFile）</summary>
        public static string PlatformFile
        {
            // The configured relative path is resolved against the test's base directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PlatformDbFile"]); }
        }

        /// <summary>新建平台售后单库（表结构取自平台替身）并执行插入 SQL</summary>
        public static void Platform(string sql)
        {
            // Removes a folder left by PlatformDown(true). It was created empty, so a
            // non-recursive delete is enough.
            if (Directory.Exists(PlatformFile)) Directory.Delete(PlatformFile);
            System.IO.File.Delete(PlatformFile);
            string create = (string)typeof(Edb_TianMao.ExchangeService).Assembly.GetType("PlatformStandIn.平台售后库")
                .GetField("建表", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The schema statements and the seed SQL run as one batch, joined by a semicolon.
            Exec(create + ";" + sql, PlatformFile);
        }

        /// <summary>平台连不上（平台售后单库的位置换成一个文件夹），或 down = false 时恢复</summary>
        public static void PlatformDown(bool down)
        {
            if (down)
            {
                // File.Move fails when its destination exists, so any stale backup goes first.
                System.IO.File.Delete(PlatformFile + ".up");
                System.IO.File.Move(PlatformFile, PlatformFile + ".up");
                Directory.CreateDirectory(PlatformFile);
            }
            else
            {
                // The folder must be gone before the file can be moved back to its path.
                Directory.Delete(PlatformFile);
                System.IO.File.Move(PlatformFile + ".up", PlatformFile);
            }
        }
    }
}
