/*
 * Tests QuestionSerchBll's lists of query conditions and its question-list search against a
 * freshly built SQLite test database. Each test starts with TestDb.Fresh, sometimes seeded with
 * three questions. It then either asks for the condition lists or searches with a dictionary built
 * by Params. It checks the returned DataSet by reading question numbers out of its tables with
 * Ids.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaTor.Server.BLL;
using Xunit;

namespace CallaTor.Tests
{
    /// <summary>
    /// 问题单查询（WT_USR_T1433_101 / 103）经 QuestionSerchBll
    /// </summary>
    public class QuestionSerchTests
    {
        /// <summary>
        /// buyerA owns Q1 and Q2 and buyerB owns Q3. Application times fall from Q1 to Q3, and each
        /// question gets one detail row.
        /// </summary>
        private const string Questions =
            "INSERT INTO 问题单 (问题单编号, 售后类型, 买家ID, 手机, 申请时间) VALUES " +
            "('Q1', '退货退款', 'buyerA', '13900000001', '2024-05-03 10:00:00'), " +
            "('Q2', '仅退款', 'buyerA', '13900000002', '2024-05-02 10:00:00'), " +
            "('Q3', '退货退款', 'buyerB', '13900000003', '2024-05-01 10:00:00');" +
            "INSERT INTO 问题单明细 (问题单编号, 退换补, 产品名称, 申请退换补数量) VALUES ('Q1', '退', 'P1', 1), ('Q2', '退', 'P2', 1), ('Q3', '退', 'P3', 2);";

        /// <summary>SerchQuestion 发送的参数（全部为不限），再按需改</summary>
        private static Dictionary<string, string> Params(string 条件, string 值, string 售后类型 = "", int rows = 20, int page = 1)
        {
            // Only the condition, its value, the after-sale type and paging vary here. 条数 stays
            // "20" whatever rows is, while rows and page go out as the SYSPageRows and
            // SYSPageIndex strings.
            return new Dictionary<string, string>
            {
                { "退货状态", "" }, { "同意状态", "" }, { "时间类型", "" }, { "开始时间", "" }, { "结束时间", "" },
                { "售后类型", 售后类型 }, { "线上状态", "" }, { "店铺", "" }, { "条件", 条件 }, { "值", 值 },
                { "单据来源", "全部" }, { "退货阶段", "" }, { "条数", "20" },
                { "SYSPageRows", rows.ToString() }, { "SYSPageIndex", page.ToString() }
            };
        }

        private static string[] Ids(DataTable t, string col = "问题单编号")
        {
            // Keeps the table's row order, so the assertions that use it check order as well as
            // membership.
            return t.Rows.Cast<DataRow>().Select(r => r[col].ToString()).ToArray();
        }

        [Fact]
        public void 查询条件各列表有行()
        {
            TestDb.Fresh();
            System.IO.File.Delete(TestDb.File); // 数据服务替身按 schema.sql 重建
            QuestionSerchBll bll = new QuestionSerchBll();
            DataSet ds = bll.GetQueryCondition();
            Assert.Equal("", bll.Err);
            // Expects thirteen tables. Tables 0, 3 and 8 are not required to have rows, and table
            // 9 is checked on its own below.
            Assert.Equal(13, ds.Tables.Count);
            foreach (int i in new[] { 1, 2, 4, 5, 6, 7, 10, 11, 12 }) Assert.NotEmpty(ds.Tables[i].Rows);
            Assert.Equal("全部", ds.Tables[1].Rows[0]["name"]);
            // "手机号" is the same condition value that the phone search test passes.
            Assert.Contains("手机号", Ids(ds.Tables[4], "value"));
            Assert.Equal("0", ds.Tables[9].Rows[0]["是否开启sn"]);
        }

        [Fact]
        public void 按条件值与售后类型查到对的问题单()
        {
            TestDb.Fresh(Questions);
            QuestionSerchBll bll = new QuestionSerchBll();
            // Q3 drops out because it belongs to buyerB.
            DataSet ds = bll.GetQuestionList(Params("买家ID", "buyerA"));
            Assert.Equal(new[] { "Q1", "Q2" }, Ids(ds.Tables[1]));
            // Adding the after-sale type 仅退款 narrows buyerA's two questions to Q2 alone.
            ds = bll.GetQuestionList(Params("买家ID", "buyerA", "仅退款"));
            Assert.Equal(new[] { "Q2" }, Ids(ds.Tables[1]));
            Assert.Equal(new[] { "Q2" }, Ids(ds.Tables[3]));
            Assert.Equal(6, ds.Tables.Count);
        }

        [Fact]
        public void 分页()
        {
            TestDb.Fresh(Questions);
            QuestionSerchBll bll = new QuestionSerchBll();
            // An empty value for the 问题单编号 condition matches all three questions. With two rows a
            // page, page 1 gets Q1 and Q2 and page 2 gets Q3.
            DataSet p1 = bll.GetQuestionList(Params("问题单编号", "", rows: 2, page: 1));
            DataSet p2 = bll.GetQuestionList(Params("问题单编号", "", rows: 2, page: 2));
            Assert.Equal(new[] { "Q1", "Q2" }, Ids(p1.Tables[1]));
            Assert.Equal(new[] { "Q3" }, Ids(p2.Tables[1]));
            Assert.Equal(new[] { "Q3" }, Ids(p2.Tables[3]));
            // The count in table 2 is the full match count of 3, not the one row on this page.
            Assert.Equal("3", p2.Tables[2].Rows[0]["sysrowscount"]);
        }

        [Fact]
        public void 手机号为密文也能查到()
        {
            TestDb.Fresh(Questions);
            // Stores Q3's phone as ciphertext, so the plaintext search below has to match the
            // encrypted form.
            TestDb.Exec("UPDATE 问题单 SET 手机 = '" + WFPSecurity.SecurityUtil.Encrypt("13800000000").Value + "' WHERE 问题单编号 = 'Q3'");
            QuestionSerchBll bll = new QuestionSerchBll();
            DataSet ds = bll.GetQuestionList(Params("手机号", "13800000000"));
            Assert.Equal(new[] { "Q3" }, Ids(ds.Tables[1]));
        }

        [Fact]
        public void 工作表出错时Err有消息()
        {
            // Dropping the 字典 table makes GetQueryCondition return null and leave the table name
            // in Err.
            TestDb.Fresh("DROP TABLE 字典");
            QuestionSerchBll bll = new QuestionSerchBll();
            Assert.Null(bll.GetQueryCondition());
            Assert.Contains("字典", bll.Err);
        }
    }
}
