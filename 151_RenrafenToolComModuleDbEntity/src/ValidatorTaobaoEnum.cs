namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 淘宝商品数据检测项（Check开头的是检测项，Item开头的是编辑界面上对应的项）
    /// </summary>
    public enum ValidatorTaobaoEnum
    {
        /// <summary>
        /// 商品标题
        /// </summary>
        CheckName = 0,

        /// <summary>
        /// 新旧程度
        /// </summary>
        CheckNeworOld = 1,

        /// <summary>
        /// 所在省份
        /// </summary>
        CheckProvice = 2,

        /// <summary>
        /// 所在城市
        /// </summary>
        CheckCity = 3,

        /// <summary>
        /// 出售方式
        /// </summary>
        CheckSellType = 4,

        /// <summary>
        /// 价格
        /// </summary>
        CheckPrice = 5,

        /// <summary>
        /// 加价幅度
        /// </summary>
        CheckPriceRise = 6,

        /// <summary>
        /// 商品数量
        /// </summary>
        CheckSingleNum = 7,

        /// <summary>
        /// 限购件数
        /// </summary>
        CheckLimitNums = 8,

        /// <summary>
        /// 有效期
        /// </summary>
        CheckValidDates = 9,

        /// <summary>
        /// 上架方式
        /// </summary>
        CheckOnSell = 10,

        /// <summary>
        /// 定时上架时间
        /// </summary>
        CheckOnsellTime = 11,

        /// <summary>
        /// 商家编码
        /// </summary>
        CheckCode = 12,

        /// <summary>
        /// 运费类型
        /// </summary>
        CheckShip = 13,

        /// <summary>
        /// 平邮、快递、EMS费用
        /// </summary>
        CheckPostShipFee = 14,

        /// <summary>
        /// 运费模板
        /// </summary>
        CheckShipTemplate = 15,

        /// <summary>
        /// 销售属性的价格和数量
        /// </summary>
        CheckSellPropertyPriceNum = 16,

        /// <summary>
        /// 食品安全信息
        /// </summary>
        CheckFoodSecurity = 17,

        /// <summary>
        /// 详细描述
        /// </summary>
        CheckContent = 18,

        /// <summary>
        /// 图片
        /// </summary>
        CheckPicture = 19,

        /// <summary>
        /// 淘宝类目
        /// </summary>
        CheckTaobaoSort = 20,

        /// <summary>
        /// 商品属性
        /// </summary>
        CheckBaseAttributes = 21,

        /// <summary>
        /// 销售属性
        /// </summary>
        CheckSaleAttributes = 22,

        /// <summary>
        /// 商品标题（界面项，同CheckName）
        /// </summary>
        ItemName = CheckName,

        /// <summary>
        /// 新旧程度（界面项）
        /// </summary>
        ItemNewOrOld = CheckNeworOld,

        /// <summary>
        /// 价格（界面项）
        /// </summary>
        ItemPrice = CheckPrice,

        /// <summary>
        /// 所在省份（界面项）
        /// </summary>
        ItemLocationState = CheckProvice,

        /// <summary>
        /// 所在城市（界面项）
        /// </summary>
        ItemLocationCity = CheckCity,

        /// <summary>
        /// 出售方式（界面项）
        /// </summary>
        ItemSellType = CheckSellType,

        /// <summary>
        /// 加价幅度（界面项）
        /// </summary>
        ItemPriceRise = CheckPriceRise,

        /// <summary>
        /// 商品数量（界面项）
        /// </summary>
        ItemNums = CheckSingleNum,

        /// <summary>
        /// 运费类型（界面项）
        /// </summary>
        ItemShipWay = CheckShip,

        /// <summary>
        /// 平邮费用（界面项）
        /// </summary>
        ItemShipSlow = CheckPostShipFee,

        /// <summary>
        /// 快递费用（界面项）
        /// </summary>
        ItemShipFast = 23,

        /// <summary>
        /// EMS费用（界面项）
        /// </summary>
        ItemShipEms = 24,

        /// <summary>
        /// 运费模板（界面项）
        /// </summary>
        ItemShipTpl = CheckShipTemplate,

        /// <summary>
        /// 上架方式（界面项）
        /// </summary>
        ItemOnSellDay = CheckOnSell,

        /// <summary>
        /// 定时上架时间（界面项）
        /// </summary>
        ItemOnSellDate = CheckOnsellTime,
    }
}
