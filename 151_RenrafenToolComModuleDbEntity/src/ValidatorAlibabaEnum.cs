namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 阿里巴巴商品数据检测项
    /// </summary>
    public enum ValidatorAlibabaEnum
    {
        /// <summary>
        /// 标题
        /// </summary>
        标题 = 0,

        /// <summary>
        /// 分类
        /// </summary>
        分类 = 1,

        /// <summary>
        /// 属性
        /// </summary>
        属性 = 2,

        /// <summary>
        /// 销售属性
        /// </summary>
        销售属性 = 3,

        /// <summary>
        /// 图片
        /// </summary>
        图片 = 4,

        /// <summary>
        /// 描述
        /// </summary>
        描述 = 5,
    }
}
