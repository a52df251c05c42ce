using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 批量编辑的系统或店铺类型
    /// </summary>
    public enum SysEnum
    {
        //未作修改
        None=0,
        /// <summary>
        /// 淘宝批量编辑项
        /// </summary>
        Batch_Taobao = 1,
        /// <summary>
        /// 拍拍批量编辑项
        /// </summary>
        Batch_Paipai = 2,
        /// <summary>
        /// 阿里巴巴批量编辑项
        /// </summary>
        Batch_Alibaba = 7,
       
    }
    /// <summary>
    /// 批量编辑的项目类型
    /// </summary>
    public enum BatchEditTypeEnum
    {
        /// <summary>
        /// The numbers are kept apart across marketplaces. Taobao takes 1 to 27, Paipai 28 to 54,
        /// and later additions 55 to 61 are mixed again: Taobao at 55 and 56, Alibaba from 57. Each
        /// value is unique, so a new kind must take the next free number and not reuse a gap in a
        /// marketplace's range. Existing values should never be renumbered, since code that stores
        /// or compares the number would then point at a different edit. For example,
        /// BatchEdit_ShipFast_Taobao is 18 and BatchEdit_ShipFast_Paipai is 46, a fixed gap of 28
        /// that holds only for the first two blocks.
        /// </summary>
        BatchEdit_None = 0,//无
        //////////////////////////////////////////淘宝批量编辑项目///////////////////////////////////////
        /// <summary>
        /// 淘宝批量编辑发票控制
        /// </summary>
        BatchEdit_IsTicket_Taobao = 1,

        /// <summary>
        /// 淘宝批量编辑保修控制
        /// </summary>
        BatchEdit_IsRepair_Taobao = 2,

        /// <summary>
        /// 淘宝批量编辑自动上架
        /// </summary>
        BatchEdit_IsAutoPub_Taobao = 3,

        /// <summary>
        /// 淘宝批量编辑橱窗推荐
        /// </summary>
        BatchEdit_IsRmd_Taobao = 4,

        /// <summary>
        /// 淘宝批量编辑付款方式
        /// </summary>
        BatchEdit_PayType_Taobao = 5,

        /// <summary>
        /// 淘宝批量编辑是否退款
        /// </summary>
        BatchEdit_IsReturn_Taobao = 6,

        /// <summary>
        /// 淘宝批量编辑宝贝标题
        /// </summary>
        BatchEdit_Name_Taobao = 7,

        /// <summary>
        /// 淘宝批量编辑宝贝价格
        /// </summary>
        BatchEdit_Price_Taobao = 8,

        /// <summary>
        /// 淘宝批量编辑宝贝图片
        /// </summary>
        BatchEdit_Photo_Taobao = 9,

        /// <summary>
        /// 淘宝批量编辑商家编码
        /// </summary>
        BatchEdit_Code_Taobao = 10,

        /// <summary>
        /// 淘宝批量编辑宝贝数量
        /// </summary>
        BatchEdit_Nums_Taobao = 11,

        /// <summary>
        /// 淘宝批量编辑指定上架时间
        /// </summary>
        BatchEdit_OnSellDate_Taobao = 12,

        /// <summary>
        /// 淘宝批量编辑有效期
        /// </summary>
        BatchEdit_ValidDate_Taobao = 13,

        /// <summary>
        /// 淘宝批量编辑宝贝所在城市
        /// </summary>
        BatchEdit_City_Taobao = 14,

        /// <summary>
        /// 淘宝批量编辑宝贝新旧程度
        /// </summary>
        BatchEdit_NewOrOld_Taobao = 15,

        /// <summary>
        /// 淘宝批量编辑宝贝详情
        /// </summary>
        BatchEdit_Content_Taobao = 16,

        /// <summary>
        /// 淘宝批量编辑销售方式
        /// </summary>
        BatchEdit_SellType_Taobao = 17,

        /// <summary>
        /// 淘宝批量编辑快递运费
        /// </summary>
        BatchEdit_ShipFast_Taobao = 18,

        /// <summary>
        /// EMS快递运费
        /// </summary>
        BatchEdit_ShipEMS_Taobao = 19,

        /// <summary>
        /// 平邮费用
        /// </summary>
        BatchEdit_ShipSlow_Taobao = 20,

        /// <summary>
        /// 批量编辑是否为加价宝贝
        /// </summary>
        BatchEdit_PriceRise_Taobao = 21,

        /// <summary>
        /// 修改宝贝的淘宝默认类目
        /// </summary>
        BatchEdit_Sort_Taobao = 22,

        /// <summary>
        /// 批量编辑淘宝销售属性
        /// </summary>
        BatchEdit_Property_Taobao = 23,

        /// <summary>
        /// 批量修改物流方式、物流模板
        /// </summary>
        BatchEdit_ShipWay_Taobao = 24,

        /// <summary>
        /// 批量修改店铺分类
        /// </summary>
        BatchEdit_ShopSort_Taobao = 25,

        /// <summary>
        /// 批量修改宝贝最低折扣率
        /// </summary>
        BatchEdit_Discount_Taobao = 26,

        /// <summary>
        /// 批量修改助销描述
        /// </summary>
        BatchSellEdit_SellPoint_Taobao = 27,


        ////////////////////////////////拍拍批量编辑项目///////////////////////////////
        /// <summary>
        /// 批量编辑虚拟物品
        /// </summary>
        BatchEdit_IsXn_Paipai = 28,
        /// <summary>
        /// 批量编辑发票
        /// </summary>
        BatchEdit_IsTicket_Paipai = 29,

        /// <summary>
        /// 批量编辑保修控制
        /// </summary>
        BatchEdit_IsRepair_Paipai = 30,

        /// <summary>
        /// 批量编辑定时发布控制
        /// </summary>
        BatchEdit_IsAutoPub_Paipai = 31,

        /// <summary>
        /// 批量编辑橱窗推荐
        /// </summary>
        BatchEdit_IsRmd_Paipai = 32,

        /// <summary>
        /// 批量编辑付款方式
        /// </summary>
        BatchEdit_PayType_Paipai = 33,

        /// <summary>
        /// 批量编辑是否退现
        /// </summary>
        BatchEdit_IsReturn_Paipai = 34,

        /// <summary>
        /// 批量编辑宝贝标题
        /// </summary>
        BatchEdit_Name_Paipai = 35,

        /// <summary>
        /// 批量编辑宝贝价格
        /// </summary>
        BatchEdit_Price_Paipai = 36,

        /// <summary>
        /// 批量编辑宝贝图片
        /// </summary>
        BatchEdit_Photo_Paipai = 37,

        /// <summary>
        /// 批量编辑商家编码
        /// </summary>
        BatchEdit_Code_Paipai = 38,

        /// <summary>
        /// 批量编辑宝贝数量
        /// </summary>
        BatchEdit_Nums_Paipai = 39,

        /// <summary>
        /// 批量编辑指定上架时间
        /// </summary>
        BatchEdit_OnSellDate_Paipai = 40,

        /// <summary>
        /// 批量编辑有效期
        /// </summary>
        BatchEdit_ValidDate_Paipai = 41,

        /// <summary>
        /// 批量编辑宝贝所在城市
        /// </summary>
        BatchEdit_City_Paipai = 42,

        /// <summary>
        /// 批量编辑宝贝新旧程度
        /// </summary>
        BatchEdit_NewOrOld_Paipai = 43,

        /// <summary>
        /// 批量编辑宝贝详情
        /// </summary>
        BatchEdit_Content_Paipai = 44,

        /// <summary>
        /// 批量编辑销售方式
        /// </summary>
        BatchEdit_SellType_Paipai = 45,

        /// <summary>
        /// 本地快递运费
        /// </summary>
        BatchEdit_ShipFast_Paipai = 46,

        /// <summary>
        /// EMS快递运费
        /// </summary>
        BatchEdit_ShipEMS_Paipai = 47,

        /// <summary>
        /// 平邮费用
        /// </summary>
        BatchEdit_ShipSlow_Paipai = 48,

        /// <summary>
        /// 批量编辑宝贝是否进行加价
        /// </summary>
        BatchEdit_PriceRise_Paipai = 49,

        /// <summary>
        /// 修改拍拍商品系统分类
        /// </summary>
        BatchEdit_Sort_Paipai = 50,

        /// <summary>
        /// 批量编辑拍拍销售属性
        /// </summary>
        BatchEdit_Property_Paipai = 51,

        /// <summary>
        /// 批量修改物流方式、物流模板
        /// </summary>
        BatchEdit_ShipWay_Paipai = 52,

        /// <summary>
        /// 批量修改拍拍店铺分类
        /// </summary>
        BatchEdit_ShopSort_Paipai = 53,

        /// <summary>
        /// 批量修改宝贝最低折扣率
        /// </summary>
        BatchEdit_Discount_Paipai = 54,
        /// <summary>
        /// 淘宝批量修改宝贝重量或尺寸
        /// </summary>
        BatchEdit_WeightOrSize_Taobao=55,
        /// <summary>
        /// 淘宝批量修改食品属性
        /// </summary>
        BatchEdit_FoodProperty_Taobao = 56,

        /// <summary>
        /// 阿里巴巴批量修改商品名称
        /// </summary>
        BatchEdit_Name_Alibaba = 57,
        /// <summary>
        /// 阿里巴巴批量修改商品数量
        /// </summary>
        BatchEdit_Nums_Alibaba = 58,
        /// <summary>
        /// 阿里巴巴批量修改商品价格
        /// </summary>
        BatchEdit_Price_Alibaba = 59,
        /// <summary>
        /// 阿里巴巴批量修改是否支持混批
        /// </summary>
        BatchEdit_IsSupportMix_Alibaba = 60,
        /// <summary>
        /// 阿里巴巴批量修改是否Offer图片和Offer的价格
        /// </summary>
        BatchEdit_IsPicAndPriceAuthOffer_Alibaba = 61,
    }
    /// <summary>
    /// 批量编辑状态
    /// </summary>
    public enum EditStateEnum
    {
        /// <summary>
        /// Zero is the default for a new item, so an entry counts as still being edited until it is
        /// set to Success or Fail.
        /// </summary>
        None=0,//正在编辑
        /// <summary>
        /// Success and Fail are the only finished states; anything that checks for completion must
        /// test both, since None also means the result is not known yet.
        /// </summary>
        Success = 1,
        /// <summary>
        /// Fail stays distinct from None so that a failed item can be shown and retried without
        /// being mistaken for one that was never sent.
        /// </summary>
        Fail = 2,
    }
}
