/*
 * Defines two NetShop request types that differ only in endpoint path and parameters: each
 * constructor fixes RequestPath, and each string property's RequestStringField name becomes a
 * parameter key when the base class's GetResponse reflects over it. All values are strings, so
 * callers convert ids, flags and dates to text before assigning them, as NetShopService does.
 */
using System;

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// /API/Service/UpdateBaseData.ashx地址的API
    /// </summary>
    public class UpdateBaseDataRequest : BaseRequestForNetShopService
    {
        public UpdateBaseDataRequest(String domainName)
            : base(domainName)
        {
            // This is a relative path; the base joins it to the domain with exactly one slash, so
            // no leading slash is needed.
            this.RequestPath = "API/Service/UpdateBaseData.ashx";
        }
        
        /// <summary>
        /// 登录键,此参数会跟客户机上配置的一样
        /// </summary>
        [RequestStringField("sequence")]
        public String LoginSequence { get; set; }

        /// <summary>
        /// 表名,该参数的可取值如下:'BD_GradeValue','BD_CustomGrade','BD_Staff'
        /// </summary>
        [RequestStringField("tableName")]
        public String TableName { get; set; }

        /// <summary>
        /// 最后一次更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public String LastUpdateTime { get; set; }
    }

    /// <summary>
    /// /API/property/DownloadProperty.ashx地址的API
    /// </summary>
    public class DownloadPropertyRequest : BaseRequestForNetShopService
    {
        public DownloadPropertyRequest(String domainName)
            : base(domainName)
        {
            // The keys sent are the attribute names, not the property names, e.g. LastUpdateId
            // goes out as lastUpdateId.
            this.RequestPath = "API/property/DownloadProperty.ashx";
        }

        /// <summary>
        /// 最后一次更新标识
        /// </summary>
        [RequestStringField("lastUpdateId")]
        public String LastUpdateId { get; set; }

        /// <summary>
        /// 最后一次更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public String LastUpdateTime { get; set; }

        /// <summary>
        /// 本地化系统分类的Id
        /// </summary>
        [RequestStringField("sysSortId")]
        public String SysSortId { get; set; }

        /// <summary>
        /// 是否下载系统品牌的子商品分类, 0 表示不下载,1表示下载
        /// </summary>
        [RequestStringField("isChildBrandPro")]
        public String IsChildBrandPro { get; set; }
        
    }
}
