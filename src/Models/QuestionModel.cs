namespace CallaTor.Models
{
    /// <summary>
    /// 售后问题单：拒绝类对话框需要的关键信息
    /// </summary>
    public class QuestionModel
    {
        /// <summary>平台类型：天猫 | 淘宝 | 有赞 | 阿里巴巴</summary>
        public string 平台类型 { get; set; }

        /// <summary>问题单编号</summary>
        public string 问题单编号 { get; set; }

        /// <summary>单据来源：手工创建 | 线上下载</summary>
        public string 单据来源 { get; set; }

        /// <summary>售后类型：退货退款 | 仅退款 | 换货 | 补发</summary>
        public string 售后类型 { get; set; }

        /// <summary>外部平台售后单号（平台的退款编号）</summary>
        public string 外部平台售后单号 { get; set; }

        /// <summary>退款版本号</summary>
        public string 退款版本号 { get; set; }
    }
}
