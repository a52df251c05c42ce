namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 图片类型（图片表的pictype列）
    /// </summary>
    public enum PicType
    {
        /// <summary>
        /// 主图
        /// </summary>
        PicType_Main = 1,

        /// <summary>
        /// 描述图
        /// </summary>
        PicType_Desc = 2,

        /// <summary>
        /// 手机详情图
        /// </summary>
        PicType_Phone = 3,

        /// <summary>
        /// 颜色图
        /// </summary>
        PicType_Color = 4,

        /// <summary>
        /// 吊牌图
        /// </summary>
        PicType_Tag = 5,
    }
}
