/*
 * Post-style request that reports one client operation to the UploadOperateRecord handler: the
 * user sequence, shop account, shop name, system type and MAC, the operation and API names, the
 * count in operateNums and the software type. As in the shop request, LoginSequence, ShopCode and
 * SysId are keyed sequence, account and shopType.
 */
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 上传客户端操作记录
    /// </summary>
    public class UploadOperateRecordRequest : BaseRequestForPost
    {
        /// <summary>
        /// Only RequestPath is set here, no Op; SoftType, SysId and OperateNums default to 0 and
        /// the strings to null until assigned.
        /// </summary>
        public UploadOperateRecordRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/UserShop/UploadOperateRecord.ashx";
        }

        /// <summary>
        /// 验证用户的Sequence
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 软件类型
        /// </summary>
        [RequestStringField("softType")]
        public int SoftType { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        [RequestStringField("account")]
        public string ShopCode { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        [RequestStringField("shopName")]
        public string ShopName { get; set; }

        /// <summary>
        /// 系统类型标识
        /// </summary>
        [RequestStringField("shopType")]
        public int SysId { get; set; }

        /// <summary>
        /// 操作名称
        /// </summary>
        [RequestStringField("operateName")]
        public string OperateName { get; set; }

        /// <summary>
        /// 接口名称
        /// </summary>
        [RequestStringField("apiName")]
        public string ApiName { get; set; }

        /// <summary>
        /// 操作数量
        /// </summary>
        [RequestStringField("operateNums")]
        public int OperateNums { get; set; }

        /// <summary>
        /// 操作时使用的网卡的Mac
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }
    }
}
