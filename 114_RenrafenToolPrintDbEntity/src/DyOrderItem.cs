namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 订单作业包中的订单模型
    /// </summary>
    public class DyOrderItem
    {
        /// <summary>
        /// 寄件人
        /// </summary>
        public string Sendername { get; set; }
        /// <summary>
        /// 寄件人电话
        /// </summary>
        public string Sendertel { get; set; }
        /// <summary>
        /// 寄件人公司
        /// </summary>
        public string Sendercompanyname { get; set; }
        /// <summary>
        /// 寄件人地址
        /// </summary>
        public string Senderaddress { get; set; }
        /// <summary>
        /// 寄件人邮编
        /// </summary>
        public string Senderpostcode { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string Receivername { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string Receivertel { get; set; }
        /// <summary>
        /// 收件人区域（省市）
        /// </summary>
        public string Receiverarea { get; set; }
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string Receiveraddress { get; set; }
        /// <summary>
        /// 收件人邮编
        /// </summary>
        public string Receiverpostcode { get; set; }
        /// <summary>
        /// 用户定义
        /// </summary>
        public string Userdefine { get; set; }
        /// <summary>
        /// Unlike the other fields, this one has no description and no counterpart property in
        /// Dy_order.
        /// </summary>
        public string OrderDetail { get; set; }
    }
}
