namespace Renrafen.Tool.QrCode.ViewEntity
{
    /// <summary>
    /// 批量生成二维码的视图实体
    /// </summary>
    public class CreateQRCodeViewEntity
    {
        /// <summary>
        /// 总共二维码数量
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 成功生成的个数
        /// </summary>
        public int SuccessCount { get; set; }
        
        /// <summary>
        /// 生成失败的数量
        /// </summary>
        public int FailCount { get; set; }
    }
}
