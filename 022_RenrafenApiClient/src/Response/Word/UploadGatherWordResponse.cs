/*
 * Carries only the error fields and Body inherited from BaseResponseForSop.
 */
namespace Renrafen.ApiClient.Response.Word
{
    /// <summary>
    /// 基础数据上传
    /// </summary>
    public class UploadGatherWordResponse : BaseResponseForSop
    {
        public UploadGatherWordResponse()
            : base()
        { }
    }
}
