using System;

namespace Renrafen.Tool.ItemFission.ViewEntity
{
    /// <summary>
    /// 导入的商品（淘宝助理5数据包的一行）
    /// </summary>
    public class ProductItemImport
    {
        /// <summary>
        /// 宝贝名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 平台编号
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 新旧程度
        /// </summary>
        public string NewOrOld { get; set; }

        /// <summary>
        /// 出售方式：b 一口价，a 拍卖
        /// </summary>
        public string SellType { get; set; }

        /// <summary>
        /// 出售方式名称
        /// </summary>
        public string SellTypeName { get; set; }

        /// <summary>
        /// 宝贝价格
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 加价幅度
        /// </summary>
        public decimal? PriceRise { get; set; }

        /// <summary>
        /// 宝贝数量
        /// </summary>
        public int? Nums { get; set; }

        /// <summary>
        /// 限购数量
        /// </summary>
        public int? LimitNums { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string validDate { get; set; }

        /// <summary>
        /// 运费承担：1 买家承担，2 卖家承担
        /// </summary>
        public string ShipWay { get; set; }

        /// <summary>
        /// 运费承担名称
        /// </summary>
        public string ShipWayName { get; set; }

        /// <summary>
        /// 是否使用运费模板
        /// </summary>
        public string UseShipTpl { get; set; }

        /// <summary>
        /// 运费模板编号
        /// </summary>
        public int? ShipTplId { get; set; }

        /// <summary>
        /// 平邮
        /// </summary>
        public decimal? ShipSlow { get; set; }

        /// <summary>
        /// 快递
        /// </summary>
        public decimal? ShipFast { get; set; }

        /// <summary>
        /// EMS
        /// </summary>
        public decimal? ShipEMS { get; set; }

        /// <summary>
        /// 发票
        /// </summary>
        public string IsTicket { get; set; }

        /// <summary>
        /// 发票说明
        /// </summary>
        public string TicketName { get; set; }

        /// <summary>
        /// 保修
        /// </summary>
        public string IsRepair { get; set; }

        /// <summary>
        /// 保修说明
        /// </summary>
        public string RepairName { get; set; }

        /// <summary>
        /// 退换货
        /// </summary>
        public string IsReturn { get; set; }

        /// <summary>
        /// 会员打折
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// 自动重发
        /// </summary>
        public string IsAutoPub { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// 上架方式：0 立即，1 定时，2 放入仓库
        /// </summary>
        public string OnSell { get; set; }

        /// <summary>
        /// 定时上架日期
        /// </summary>
        public DateTime? OnSellDate { get; set; }

        /// <summary>
        /// 定时上架小时
        /// </summary>
        public string OnSellHour { get; set; }

        /// <summary>
        /// 定时上架分钟
        /// </summary>
        public string OnSellMin { get; set; }

        /// <summary>
        /// 橱窗推荐
        /// </summary>
        public string IsRmd { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 省名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 宝贝描述
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 无线详情
        /// </summary>
        public string Wirelessdesc { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 数字ID
        /// </summary>
        public string OnlineKey { get; set; }

        /// <summary>
        /// 宝贝类目（平台类目编号）
        /// </summary>
        public string SortKey { get; set; }

        /// <summary>
        /// 工具箱用户名
        /// </summary>
        public string RenrafenUserName { get; set; }

        /// <summary>
        /// 物流体积
        /// </summary>
        public string ItemSize { get; set; }

        /// <summary>
        /// 物流重量
        /// </summary>
        public string ItemWeight { get; set; }

        /// <summary>
        /// 库存计数
        /// </summary>
        public string SubStock { get; set; }

        /// <summary>
        /// 商品条形码
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// 宝贝卖点
        /// </summary>
        public string SellPoint { get; set; }

        /// <summary>
        /// 商品资质（3C编号）
        /// </summary>
        public string OperateTypes { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 图片是否修改
        /// </summary>
        public int PhotoModified { get; set; }

        /// <summary>
        /// 库存商品编号
        /// </summary>
        public int KcItemId { get; set; }

        /// <summary>
        /// 库存商品名称
        /// </summary>
        public string KcItemName { get; set; }

        /// <summary>
        /// 详情地址
        /// </summary>
        public string DetailUrl { get; set; }

        /// <summary>
        /// 展示地址
        /// </summary>
        public string ShowUrl { get; set; }

        /// <summary>
        /// 店铺分类编号
        /// </summary>
        public string ShopSortIds { get; set; }

        /// <summary>
        /// 店铺分类名称
        /// </summary>
        public string ShopSortNames { get; set; }

        /// <summary>
        /// 同步状态
        /// </summary>
        public int SynchState { get; set; }

        /// <summary>
        /// 上传失败原因
        /// </summary>
        public string UploadFailMsg { get; set; }

        /// <summary>
        /// 出错原因
        /// </summary>
        public string FaultReason { get; set; }
    }
}
