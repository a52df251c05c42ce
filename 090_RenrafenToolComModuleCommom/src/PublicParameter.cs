using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 各模块共用的运行参数
    /// </summary>
    public static class PublicParameter
    {
        /// <summary>
        /// 下载描述图片时同时运行的线程数上限
        /// </summary>
        public static int MaxTheadNumForDownPic = 5;

        /// <summary>
        /// 淘宝(天猫)宝贝页地址，itemCode组为宝贝ID；设置AppConfig/Taobao/SnatchUrl为空时用
        /// </summary>
        public static string taobaoPattern = @"https?://(item\.taobao\.com|detail\.tmall\.com|detail\.tmall\.hk)/item\.htm\?(.*&)?id=(?<itemCode>\d+)";

        /// <summary>
        /// 拍拍商品页地址，itemCode组为32位的商品编码；设置AppConfig/Paipai/SnatchUrl为空时用
        /// </summary>
        public static string paipaiPattern = @"https?://auction\d*\.paipai\.com/(?<itemCode>[0-9A-Fa-f]{32})";

        /// <summary>
        /// 阿里巴巴(1688)商品页地址，itemCode组为offer ID；设置AppConfig/Alibaba/SnatchUrl为空时用
        /// </summary>
        public static string alibabaPattern = @"https?://detail\.1688\.com/offer/(?<itemCode>\d+)\.html";

        /// <summary>
        /// 有赞商品页地址，itemCode组为商品alias；设置AppConfig/QuaveZa/SnatchUrl为空时用
        /// </summary>
        public static string quavezaPatten = @"https?://(h5\.|wap\.)?(youzan|koudaitong)\.com/v2/showcase/goods\?(.*&)?alias=(?<itemCode>\w+)";

        /// <summary>
        /// 京东备件库商品转拍拍：京东sku id对应的拍拍库存信息；没有备件库数据时为null
        /// </summary>
        public static Dictionary<string, Jdpop2paipaiSku> DicSkuidAndJdpop2paipaiSku;
    }

    /// <summary>
    /// 京东备件库商品在拍拍的一条库存
    /// </summary>
    public class Jdpop2paipaiSku
    {
        /// <summary>
        /// 库存编码
        /// </summary>
        public string StockId { get; set; }

        /// <summary>
        /// 库存说明
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 库存状态(数字)
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 商品成色(写入商品的Size，上传时拼入商家编码)
        /// </summary>
        public string ItemLocalCode { get; set; }
    }
}
