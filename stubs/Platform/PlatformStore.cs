// Stand-in (not the real thing): the shop platforms' side of each dispute, shared by the stand-ins of the
// platform open-API libraries (Zendazo_TaoBaoApiBase.TaoBaoAfterSales, Zendazo_YouZan.YouZanAfterSales,
// Edb_TianMao.ExchangeService). The disputes live in the SQLite file named by the PlatformDbFile setting.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace PlatformStandIn
{
    /// <summary>
    /// 平台端的售后单库：表 平台售后单，一行一个售后单（退款 / 退货 / 换货），由测试或试用直接插入
    /// </summary>
    internal static class 平台售后库
    {
        #region 表与步骤

        const string 建表 = @"CREATE TABLE IF NOT EXISTS 平台售后单 (
  退款编号 TEXT PRIMARY KEY,           -- 平台的售后单号 / disputeid (= 问题单的 外部平台售后单号)
  平台类型 TEXT NOT NULL,              -- 淘宝 | 天猫 | 有赞
  店铺 TEXT,                           -- 店铺编号
  售后类型 TEXT NOT NULL,              -- 仅退款 | 退货退款 | 换货
  状态 TEXT NOT NULL DEFAULT '等待卖家同意',
  金额 INTEGER NOT NULL DEFAULT 0,     -- 退款金额，分（淘宝/天猫同意退款时与传入的 退款金额 核对）
  已审核 INTEGER NOT NULL DEFAULT 0,   -- 天猫退款审核（RefundReview）
  验证码 TEXT,                         -- 同意退款时发出的短信验证码
  可选拒绝原因 TEXT NOT NULL DEFAULT '1:买家退回的商品与原商品不符|2:商品已影响二次销售|3:买家未按约定退回商品',
  拒绝原因 TEXT, 拒绝说明 TEXT, 凭证图片 BLOB,
  退货地址编号 TEXT,
  更新时间 TEXT)";

        /// <summary>步骤 → { 办完后的状态（null = 不变）, 允许的 售后类型/状态 … }</summary>
        static readonly Dictionary<string, string[]> 步骤 = new Dictionary<string, string[]>
        {
            { "同意退货", new[] { "等待买家退货", "退货退款/等待卖家同意" } },
            { "拒绝退货", new[] { "卖家拒绝", "退货退款/等待卖家同意", "退货退款/买家已退货" } },
            { "拒绝退款", new[] { "卖家拒绝", "仅退款/等待卖家同意", "退货退款/等待卖家同意", "退货退款/买家已退货" } },
            { "同意退款", new[] { "退款成功", "仅退款/等待卖家同意", "退货退款/买家已退货" } },
            { "退款审核", new[] { null, "仅退款/等待卖家同意", "退货退款/买家已退货" } },
            { "同意换货", new[] { "等待买家退货", "换货/等待卖家同意" } },
            { "拒绝换货", new[] { "卖家拒绝", "换货/等待卖家同意" } },
            { "同意收货", new[] { "卖家已收货", "换货/买家已退货" } },
            { "拒绝收货", new[] { "卖家拒绝收货", "换货/买家已退货" } },
            { "获取拒绝原因", new[] { null, "换货/等待卖家同意", "换货/买家已退货" } },
        };

        #endregion

        #region 读写

        static SqliteConnection 打开()
        {
            string 文件 = ConfigurationManager.AppSettings["PlatformDbFile"];
            if (!Path.IsPathRooted(文件))
                文件 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, 文件);
            SqliteConnection 连接 = new SqliteConnection("Data Source=" + 文件);
            连接.Open();
            using (SqliteCommand 命令 = new SqliteCommand(建表, 连接))
                命令.ExecuteNonQuery();
            return 连接;
        }

        /// <summary>
        /// 找到本平台的售后单并核对它的类型和状态是否允许这一步
        /// </summary>
        /// <returns>售后单；不存在或不允许时为 null，原因写在 描述 / 英文描述</returns>
        internal static DataRow 核对(object 退款编号, string[] 平台, string 步骤名, out string 描述, out string 英文描述)
        {
            DataTable 表 = new DataTable();
            using (SqliteConnection 连接 = 打开())
            using (SqliteCommand 命令 = new SqliteCommand("SELECT * FROM 平台售后单 WHERE 退款编号 = @id", 连接))
            {
                命令.Parameters.AddWithValue("@id", Convert.ToString(退款编号));
                new SqliteDataAdapter(命令).Fill(表);
            }
            描述 = 英文描述 = "";
            if (表.Rows.Count == 0 || !平台.Contains(表.Rows[0]["平台类型"].ToString()))
            {
                描述 = "平台上没有售后单" + 退款编号;
                英文描述 = "isv.refund-not-exist";
                return null;
            }
            DataRow 单 = 表.Rows[0];
            if (!步骤[步骤名].Skip(1).Contains(单["售后类型"] + "/" + 单["状态"]))
            {
                描述 = string.Format("售后单{0}（{1}）当前状态为{2}，不能{3}", 退款编号, 单["售后类型"], 单["状态"], 步骤名);
                英文描述 = "isv.refund-status-not-support";
                return null;
            }
            return 单;
        }

        /// <summary>
        /// 改写售后单：列名与值成对给出
        /// </summary>
        internal static void 改写(object 退款编号, params object[] 列和值)
        {
            using (SqliteConnection 连接 = 打开())
            using (SqliteCommand 命令 = new SqliteCommand("", 连接))
            {
                string sets = "更新时间 = datetime('now','localtime')";
                for (int i = 0; i < 列和值.Length; i += 2)
                {
                    sets += ", " + 列和值[i] + " = @p" + i;
                    命令.Parameters.AddWithValue("@p" + i, 列和值[i + 1] ?? DBNull.Value);
                }
                命令.CommandText = "UPDATE 平台售后单 SET " + sets + " WHERE 退款编号 = @id";
                命令.Parameters.AddWithValue("@id", Convert.ToString(退款编号));
                命令.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 办一步：核对通过后把状态改为该步骤的新状态，并改写其余的列
        /// </summary>
        /// <returns>是否办成</returns>
        internal static bool 办理(object 退款编号, string[] 平台, string 步骤名, out string 描述, out string 英文描述, params object[] 列和值)
        {
            if (核对(退款编号, 平台, 步骤名, out 描述, out 英文描述) == null)
                return false;
            string 新状态 = 步骤[步骤名][0];
            改写(退款编号, 新状态 == null ? 列和值 : new object[] { "状态", 新状态 }.Concat(列和值).ToArray());
            描述 = 步骤名 + "成功";
            return true;
        }

        #endregion

        #region 返回结果

        /// <summary>淘宝/天猫/有赞售后接口的返回表：退款单号, 是否成功, 描述, 英文描述</summary>
        internal static DataTable 售后结果()
        {
            DataTable 表 = new DataTable();
            foreach (string 列 in new[] { "退款单号", "是否成功", "描述", "英文描述" })
                表.Columns.Add(列);
            return 表;
        }

        /// <summary>办一步并以售后接口的返回表（一行）作答</summary>
        internal static DataTable 单步结果(object 退款编号, string[] 平台, string 步骤名, params object[] 列和值)
        {
            DataTable 表 = 售后结果();
            string 描述, 英文描述;
            bool 成功 = 办理(退款编号, 平台, 步骤名, out 描述, out 英文描述, 列和值);
            表.Rows.Add(退款编号, 成功 ? "成功" : "失败", 描述, 英文描述);
            return 表;
        }

        /// <summary>天猫换货接口的返回表：操作结果, 错误描述, 原始返回结果（一行）</summary>
        internal static DataTable 换货结果(string disputeid, bool 成功, string 描述, string 英文描述)
        {
            DataTable 表 = new DataTable();
            foreach (string 列 in new[] { "操作结果", "错误描述", "原始返回结果" })
                表.Columns.Add(列);
            表.Rows.Add(成功 ? "成功" : "失败", 成功 ? "" : 描述, 成功
                ? "{\"result\":{\"success\":true,\"dispute_id\":\"" + disputeid + "\"}}"
                : "{\"error_response\":{\"sub_code\":\"" + 英文描述 + "\",\"sub_msg\":\"" + 描述 + "\"}}");
            return 表;
        }

        #endregion
    }
}
