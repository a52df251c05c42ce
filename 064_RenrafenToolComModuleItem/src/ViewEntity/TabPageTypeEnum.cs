namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 窗口类型枚举
    /// </summary>
    public enum TabPageTypeEnum:int
    {
        /// <summary>
        /// 未知
        /// </summary>
        None,

        /// <summary>
        /// 基本信息
        /// </summary>
        BaseInfo,

        /// <summary>
        /// 宝贝销售属性
        /// </summary>
        SellProperty,

        /// <summary>
        /// 宝贝描述
        /// </summary>
        Desc,

        /// <summary>
        /// 宝贝描述预览
        /// </summary>
        DescPreview,

        /// <summary>
        /// 食品安全
        /// </summary>
        FoodSecurity,

        /// <summary>
        /// 修改宝贝（不指定页，显示第一页）
        /// </summary>
        ModifyItem,
    }   
}
