/*
 * Adds nothing beyond BaseResponseForPost, whose IsError derives from the string ErrorCode.
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 工具使用记录
    /// </summary>
    public class UploadOperateRecordResponse : BaseResponseForPost
    {
        public UploadOperateRecordResponse()
            : base()
        { }
    }
}
