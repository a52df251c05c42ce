namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 上传任务类型（上传任务明细的uploadtype列）；成员名即处理该类任务的上传服务的注册名
    /// </summary>
    public enum UploadTypeEnum
    {
        /// <summary>
        /// 新建上架（淘宝）
        /// </summary>
        NewItem_Taobao = 1,

        /// <summary>
        /// 下架（淘宝）
        /// </summary>
        Delisting_Taobao = 2,

        /// <summary>
        /// 上架（淘宝）
        /// </summary>
        Listing_Taobao = 3,

        /// <summary>
        /// 修改标题（淘宝）
        /// </summary>
        UpdateName_Taobao = 4,

        /// <summary>
        /// 修改价格（淘宝）
        /// </summary>
        UpdatePrice_Taobao = 5,

        /// <summary>
        /// 新建上架（拍拍）
        /// </summary>
        NewItem_Paipai = 6,

        /// <summary>
        /// 下架（拍拍）
        /// </summary>
        Delisting_Paipai = 7,

        /// <summary>
        /// 上架（拍拍）
        /// </summary>
        Listing_Paipai = 8,

        /// <summary>
        /// 修改标题（拍拍）
        /// </summary>
        UpdateName_Paipai = 9,

        /// <summary>
        /// 修改价格（拍拍）
        /// </summary>
        UpdatePrice_Paipai = 10,

        /// <summary>
        /// 删除商品（淘宝）
        /// </summary>
        DeleteItem_Taobao = 11,

        /// <summary>
        /// 发布商品
        /// </summary>
        AddItem = 20,

        /// <summary>
        /// 编辑商品
        /// </summary>
        EditItem = 21,

        /// <summary>
        /// 修改价格
        /// </summary>
        UpdatePrice = 22,

        /// <summary>
        /// 修改库存
        /// </summary>
        UpdateStock = 23,

        /// <summary>
        /// 下架
        /// </summary>
        Delist = 24,

        /// <summary>
        /// 下架（上传失败后回滚）
        /// </summary>
        DelistSelf = 25,

        /// <summary>
        /// 删除商品（上传失败后回滚）
        /// </summary>
        DeletedItem = 26,

        /// <summary>
        /// 设置下架时间
        /// </summary>
        SetDelistTime = 27,

        /// <summary>
        /// 设置推广标签
        /// </summary>
        SetGeneralizeTags = 28,

        /// <summary>
        /// 修改招牌
        /// </summary>
        UpdateZhaoPai = 29,

        /// <summary>
        /// 删除招牌
        /// </summary>
        DeleteZhaoPai = 30,
    }
}
