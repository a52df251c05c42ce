/*
 * Plain data carriers and callback signatures shared by the book-gathering tool.
 * ProgressBarViewEntity carries progress-bar state through the three progress delegates. Two
 * bundles group an Sp_item with its content, pictures, sort and properties. Sp_CacheitemList holds
 * a book found before its detail page is downloaded, ItemInitializeInfo holds option lists for
 * export settings, and AmazonItem is one upload row. SystemTypeEnum and NetStepEnum hold numbers
 * stored in database columns (sysId and downloadState), so their explicit values (5, 9, 13, 17 and
 * 0, 1, 2) must not be renumbered. ImportCompletedEventHandler reports success and failure counts
 * instead of a view entity.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.DbEntity
{
    /// <summary>
    /// 进度条数据
    /// </summary>
    public class ProgressBarViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskInfo { get; set; }
        /// <summary>
        /// 进度条最大值
        /// </summary>
        public int MaxValue { get; set; }
        /// <summary>
        /// 进度条当前值
        /// </summary>
        public int CurValue { get; set; }
        /// <summary>
        /// 进度条详细进度描述
        /// </summary>
        public string ProgressInfo { get; set; }
    }

    /// <summary>
    /// 下载到的一本图书：商品、描述、图片、类目和属性
    /// </summary>
    public class ItemDetailViewEntity
    {
        /// <summary>
        /// Nothing in this class initializes the lists, so a new instance has null SpPicturesList
        /// and SpPropertyList until a caller assigns them.
        /// </summary>
        public Sp_item SpItem { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }
    }

    /// <summary>
    /// 转换到一个平台的一个商品：商品、描述、图片、类目和属性
    /// </summary>
    public class TransDetailItemEntity
    {
        /// <summary>
        /// Has the same five members as ItemDetailViewEntity but is a separate type, so neither can
        /// be passed where the other is expected; converting means copying each property.
        /// </summary>
        public Sp_item SpItem { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }
    }

    /// <summary>
    /// 条件采集、活动页采集找到的一本图书（还未下载详情）
    /// </summary>
    public class Sp_CacheitemList
    {
        /// <summary>
        /// 网站上的商品编号
        /// </summary>
        public string onlineKey { get; set; }

        /// <summary>
        /// 书名
        /// </summary>
        public string bookName { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public string author { get; set; }

        /// <summary>
        /// 图书页面地址
        /// </summary>
        public string detailUrl { get; set; }

        /// <summary>
        /// 网站编号（SystemTypeEnum）
        /// </summary>
        public int sysId { get; set; }
    }

    /// <summary>
    /// 导出设置界面的选项：省份和上架方式
    /// </summary>
    public class ItemInitializeInfo
    {
        /// <summary>
        /// Neither list is initialized here, so an instance built with new has both set to null.
        /// </summary>
        public IList<Sys_sysAddress> ProVinceList { get; set; }

        public IList<Sys_sysEnumItem> OnSellList { get; set; }
    }

    /// <summary>
    /// 亚马逊图书上传文件中的一行
    /// </summary>
    public class AmazonItem
    {
        /// <summary>
        /// Property names are kept in snake_case, one per field of the upload row.
        /// </summary>
        public string item_sku { get; set; }
        public string external_product_id { get; set; }
        public string external_product_id_type { get; set; }
        public string item_name { get; set; }
        public string brand_name { get; set; }
        public string manufacturer { get; set; }
        public string product_description { get; set; }
        public string part_number { get; set; }
        public string edition { get; set; }
        public string binding { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset publication_date is DateTime.MinValue rather than
        /// empty.
        /// </summary>
        public DateTime publication_date { get; set; }
        public string author { get; set; }
        public string update_delete { get; set; }
        /// <summary>
        /// standard_price and quantity are value types that default to 0, so a row built without
        /// them carries price 0 and quantity 0.
        /// </summary>
        public decimal standard_price { get; set; }
        public string currency { get; set; }
        public int quantity { get; set; }
        public string condition_type { get; set; }
        public string condition_note { get; set; }
        public string recommended_browse_nodes1 { get; set; }
        public string recommended_browse_nodes2 { get; set; }
        public string main_image_url { get; set; }
        /// <summary>
        /// Besides main_image_url there are exactly four other-image slots, so any further pictures
        /// of a book have no field in this row.
        /// </summary>
        public string other_image_url1 { get; set; }
        public string other_image_url2 { get; set; }
        public string other_image_url3 { get; set; }
        public string other_image_url4 { get; set; }
        public string country_of_origin { get; set; }
    }

    /// <summary>
    /// 图书的来源网站（sp_item.sysId 的值）
    /// </summary>
    public enum SystemTypeEnum
    {
        /// <summary>
        /// 当当网
        /// </summary>
        DangDang = 13,

        /// <summary>
        /// 京东商城
        /// </summary>
        Jingdong = 9,

        /// <summary>
        /// 亚马逊
        /// </summary>
        Amazon = 5,

        /// <summary>
        /// 文轩网
        /// </summary>
        WinXuan = 17
    }

    /// <summary>
    /// 导出数据包的平台格式
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// 淘宝助理
        /// </summary>
        TB = 1,

        /// <summary>
        /// 拍拍助理（开放平台格式）
        /// </summary>
        开放平台 = 2
    }

    /// <summary>
    /// 待下载图书（sp_waitDownloadItem.downloadState）的下载状态
    /// </summary>
    public enum NetStepEnum
    {
        /// <summary>
        /// 未下载
        /// </summary>
        NotDownload = 0,

        /// <summary>
        /// 已下载
        /// </summary>
        Downloaded = 1,

        /// <summary>
        /// 下载失败
        /// </summary>
        DownloadFail = 2
    }

    /// <summary>
    /// 进度变化
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 进度条初始化
    /// </summary>
    public delegate void ProgressChangedInitialization(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 下载结束
    /// </summary>
    public delegate void DownloadEndEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 导出结束
    /// </summary>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);
}
