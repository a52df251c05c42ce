namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 拍拍商品数据检测项（英文名的是编辑界面上对应的项）
    /// </summary>
    public enum ValidatorPaipaiEnum
    {
        /// <summary>
        /// 商品标题
        /// </summary>
        商品标题 = 0,

        /// <summary>
        /// 新旧程度
        /// </summary>
        新旧程度 = 1,

        /// <summary>
        /// 所在省份
        /// </summary>
        所在省份 = 2,

        /// <summary>
        /// 所在城市
        /// </summary>
        所在城市 = 3,

        /// <summary>
        /// 出售方式
        /// </summary>
        出售方式 = 4,

        /// <summary>
        /// 拍卖起价
        /// </summary>
        拍卖起价 = 5,

        /// <summary>
        /// 加价幅度
        /// </summary>
        加价幅度 = 6,

        /// <summary>
        /// 商品数量
        /// </summary>
        商品数量 = 7,

        /// <summary>
        /// 限购件数
        /// </summary>
        限购件数 = 8,

        /// <summary>
        /// 有效期
        /// </summary>
        有效期 = 9,

        /// <summary>
        /// 运费类型
        /// </summary>
        运费类型 = 10,

        /// <summary>
        /// 运费模板
        /// </summary>
        运费模板 = 11,

        /// <summary>
        /// 快递EMS
        /// </summary>
        快递EMS = 12,

        /// <summary>
        /// 上架时间
        /// </summary>
        上架时间 = 13,

        /// <summary>
        /// 定时上架
        /// </summary>
        定时上架 = 14,

        /// <summary>
        /// 商家编码
        /// </summary>
        商家编码 = 15,

        /// <summary>
        /// 主图
        /// </summary>
        主图 = 16,

        /// <summary>
        /// 详细描述
        /// </summary>
        详细描述 = 17,

        /// <summary>
        /// 商品属性
        /// </summary>
        商品属性 = 18,

        /// <summary>
        /// 销售属性
        /// </summary>
        销售属性 = 19,

        /// <summary>
        /// 请选择类目
        /// </summary>
        请选择类目 = 20,

        /// <summary>
        /// 商品标题（界面项）
        /// </summary>
        PrdName = 商品标题,

        /// <summary>
        /// 新旧程度（界面项）
        /// </summary>
        NewOrOld = 新旧程度,

        /// <summary>
        /// 拍卖起价（界面项）
        /// </summary>
        Price = 拍卖起价,

        /// <summary>
        /// 所在省份（界面项）
        /// </summary>
        Province = 所在省份,

        /// <summary>
        /// 所在城市（界面项）
        /// </summary>
        City = 所在城市,

        /// <summary>
        /// 出售方式（界面项）
        /// </summary>
        SellType = 出售方式,

        /// <summary>
        /// 加价幅度（界面项）
        /// </summary>
        PriceRise = 加价幅度,

        /// <summary>
        /// 商品数量（界面项）
        /// </summary>
        Nums = 商品数量,

        /// <summary>
        /// 有效期（界面项）
        /// </summary>
        ValidDate = 有效期,

        /// <summary>
        /// 运费类型（界面项）
        /// </summary>
        ShipWay = 运费类型,

        /// <summary>
        /// 平邮价格（界面项）
        /// </summary>
        ShipPrimaryPrice = 21,

        /// <summary>
        /// 快递价格（界面项）
        /// </summary>
        ShipExpressPrice = 22,

        /// <summary>
        /// 快递EMS（界面项）
        /// </summary>
        ShipEMSPrice = 快递EMS,

        /// <summary>
        /// 运费模板（界面项）
        /// </summary>
        ShippingMd = 运费模板,

        /// <summary>
        /// 上架时间（界面项）
        /// </summary>
        OnSellDate = 上架时间,

        /// <summary>
        /// 定时上架（界面项）
        /// </summary>
        OnSellTime = 定时上架,
    }
}
