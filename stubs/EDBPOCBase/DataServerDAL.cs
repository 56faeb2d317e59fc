// Stand-in for the ERP data server (EDBPOCBase.DataServerDAL, base of every *Dal): runs the named work table
// WorkTables/<name>.sql (beside the exe) on the SQLite database named by the DbFile setting,
// made from WorkTables/schema.sql when the file is missing.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace EDBPOCBase
{
    /// <summary>
    /// 数据服务（替身）：执行工作表 SQL，结果 Tables[0] 为状态表，Tables[1] 起为各 SELECT 的结果
    /// </summary>
    public class DataServerDAL
    {
        #region 设置

        /// <summary>数据库文件：取设置 DbFile（相对于程序目录）；测试可改指它处</summary>
        public static string DbFile = ConfigurationManager.AppSettings["DbFile"];

        /// <summary>工作表 SQL 所在目录</summary>
        private static string WorkTableDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorkTables"); }
        }

        #endregion

        #region 成员

        /// <summary>工作表参数，在 SQL 中为 @键</summary>
        public Dictionary<string, string> param = new Dictionary<string, string>();

        /// <summary>最近一次执行的错误，成功为空</summary>
        public string err = "";

        /// <summary>上传数据</summary>
        public DataSet updata { get; set; }

        /// <summary>当前登录用户</summary>
        public string loginuser
        {
            get { return wfp.classlibrary.WFPConfig.Login_Usr; }
        }

        #endregion

        #region 执行工作表

        /// <summary>执行工作表，返回结果集</summary>
        public DataSet WTSelectDataSet(string name)
        {
            return WFP_SYS_ExeWTSelectSQLOut(name, null);
        }

        /// <summary>先把 upds 各表载入临时表 upload1、upload2 …，再执行工作表，返回结果集</summary>
        public DataSet WFP_SYS_ExeWTSelectSQLOut(string name, DataSet upds)
        {
            err = "";
            try
            {
                string sql = File.ReadAllText(Path.Combine(WorkTableDir, name + ".sql"));
                using (SqliteConnection con = Open())
                {
                    if (upds != null)
                    {
                        for (int i = 0; i < upds.Tables.Count; i++)
                        {
                            Upload(con, "upload" + (i + 1), upds.Tables[i]);
                        }
                    }
                    DataSet ds = new DataSet();
                    DataTable status = ds.Tables.Add("Table");
                    status.Columns.Add("err");
                    status.Rows.Add("");
                    Run(con, sql, ds);
                    return ds;
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
        }

        /// <summary>打开数据库，文件不存在时按 schema.sql 建库</summary>
        private static SqliteConnection Open()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DbFile);
            bool create = !File.Exists(file);
            SqliteConnection con = new SqliteConnection("Data Source=" + file + ";Version=3");
            con.Open();
            if (create)
            {
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(WorkTableDir, "schema.sql")), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return con;
        }

        /// <summary>把一张表载入临时表（列按名称，均为文本）</summary>
        private static void Upload(SqliteConnection con, string table, DataTable dt)
        {
            List<string> cols = new List<string>(), ps = new List<string>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                cols.Add("\"" + dt.Columns[i].ColumnName + "\"");
                ps.Add("@p" + i);
            }
            using (SqliteCommand cmd = new SqliteCommand("CREATE TEMP TABLE " + table + " (" + string.Join(",", cols) + ")", con))
            {
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO " + table + " VALUES (" + string.Join(",", ps) + ")";
                foreach (DataRow r in dt.Rows)
                {
                    cmd.Parameters.Clear();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        cmd.Parameters.Add(new SqliteParameter("@p" + i, r[i] is DBNull ? (object)DBNull.Value : Convert.ToString(r[i], CultureInfo.InvariantCulture)));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行一批 SQL（@键 取自 param），各结果集（列均为文本）依次加入 ds。
        /// 只有一列 EXEC 的结果集不返回：其各行为 SQL，就地执行（如 SQL Server 的 EXEC 动态 SQL）
        /// </summary>
        private void Run(SqliteConnection con, string sql, DataSet ds)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, con))
            {
                foreach (Match m in Regex.Matches(sql, @"@(\w+)"))
                {
                    string key = m.Groups[1].Value;
                    if (cmd.Parameters.Contains("@" + key)) continue;
                    string v;
                    if (!param.TryGetValue(key, out v) && key == "wfpuser") v = loginuser;
                    cmd.Parameters.Add(new SqliteParameter("@" + key, (object)v ?? DBNull.Value));
                }
                using (SqliteDataReader rd = cmd.ExecuteReader())
                {
                    do
                    {
                        if (rd.FieldCount == 0) continue;
                        if (rd.FieldCount == 1 && rd.GetName(0) == "EXEC")
                        {
                            List<string> batch = new List<string>();
                            while (rd.Read()) if (!rd.IsDBNull(0)) batch.Add(rd.GetString(0));
                            foreach (string s in batch) Run(con, s, ds);
                            continue;
                        }
                        DataTable dt = ds.Tables.Add("Table" + ds.Tables.Count);
                        List<object[]> rows = new List<object[]>();
                        while (rd.Read())
                        {
                            object[] row = new object[rd.FieldCount];
                            rd.GetValues(row);
                            rows.Add(row);
                        }
                        //实数列（各值均为 REAL）为 decimal，True/False 列为 bool（SQL Server 的 bit），其余为文本
                        for (int i = 0; i < rd.FieldCount; i++)
                        {
                            Type type = typeof(string);
                            if (rows.Exists(r => !(r[i] is DBNull)))
                            {
                                if (rows.TrueForAll(r => r[i] is double || r[i] is DBNull)) type = typeof(decimal);
                                else if (rows.TrueForAll(r => r[i] is DBNull || "True".Equals(r[i]) || "False".Equals(r[i]))) type = typeof(bool);
                            }
                            dt.Columns.Add(rd.GetName(i), type);
                        }
                        foreach (object[] row in rows)
                        {
                            for (int i = 0; i < row.Length; i++)
                            {
                                if (!(row[i] is DBNull)) row[i] = Convert.ChangeType(row[i], dt.Columns[i].DataType, CultureInfo.InvariantCulture);
                            }
                            dt.Rows.Add(row);
                        }
                    } while (rd.NextResult());
                }
            }
        }

        #endregion
    }
}
