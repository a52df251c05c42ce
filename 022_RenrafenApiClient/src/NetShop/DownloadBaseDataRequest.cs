/*
 * Describes a base-data download for the net-shop service. The caller fills in the login sequence
 * and the table name, and these go out as the sequence and tableName fields.
 */
namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 基础数据下载
    /// </summary>
    public class DownloadBaseDataRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 帐户的登陆序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }
        /// <summary>
        /// 表名（卖家分类userSortRelUpload、拍拍系统分类PrdSysSortRel、批量搜索关键词映射TaskKeySearchMap）
        /// </summary>
        [RequestStringField("tableName")]
        public string TableName { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName"></param>
        public DownloadBaseDataRequest(string domainName)
            : base(domainName)
        {
            // The path is relative and has no leading slash. It is set after the base constructor
            // has already received the domain name.
            RequestPath = "API/Service/DownloadBaseData.ashx";
        }
    }
}
