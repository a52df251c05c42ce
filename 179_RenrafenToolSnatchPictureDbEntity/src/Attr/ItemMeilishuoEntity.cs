using System.Collections.Generic;

namespace Renrafen.Tool.SnatchPicture.DbEntity.Attr
{
    /// <summary>
    /// 美丽说（蘑菇街）商品详情接口 mgj.pc.detailinfo 返回的Json：
    /// {"data":{"itemParams":{"info":{"images":[…]},"rule":{"images":[…]}},"detailInfos":{"detailImage":[{"list":[…]}]}}}
    /// </summary>
    public class ItemMeilishuoEntity
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public MeilishuoDetailData Data { get; set; }
    }

    /// <summary>
    /// 商品详情数据
    /// </summary>
    public class MeilishuoDetailData
    {
        /// <summary>
        /// 商品参数（参数说明图、尺码说明图）
        /// </summary>
        public MeilishuoItemParams ItemParams { get; set; }

        /// <summary>
        /// 图文详情
        /// </summary>
        public MeilishuoDetailInfos DetailInfos { get; set; }
    }

    /// <summary>
    /// 商品参数
    /// </summary>
    public class MeilishuoItemParams
    {
        /// <summary>
        /// 商品参数说明
        /// </summary>
        public MeilishuoImages Info { get; set; }

        /// <summary>
        /// 尺码说明
        /// </summary>
        public MeilishuoImages Rule { get; set; }
    }

    /// <summary>
    /// 一组图片
    /// </summary>
    public class MeilishuoImages
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public List<string> Images { get; set; }
    }

    /// <summary>
    /// 图文详情
    /// </summary>
    public class MeilishuoDetailInfos
    {
        /// <summary>
        /// 详情图分组
        /// </summary>
        public List<DetailImage> DetailImage { get; set; }
    }

    /// <summary>
    /// 一个分组的详情图
    /// </summary>
    public class DetailImage
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public List<string> List { get; set; }
    }
}
