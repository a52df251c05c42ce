/*
 * Describes the kdt.media.image.upload call. Text parameters come only from BusinessParams. The
 * image travels separately, through the IUploadRequest file parameters, which WebUtils.DoPost
 * writes as multipart/form-data sections. The reply maps to ImageUploadResponse.
 */
using System.Collections.Generic;
using ObdeBex.Response.Image;

namespace ObdeBex.Request.Image
{
    /// <summary>
    /// kdt.media.image.upload：上传一张图片到店铺图片空间，返回图片ID和地址
    /// </summary>
    public class ImageUploadRequest : BaseRequest<ImageUploadResponse>, IUploadRequest<ImageUploadResponse>
    {
        /// <summary>
        /// 要上传的图片
        /// </summary>
        public FileItem FileItem { get; set; }

        public override string GetApiName()
        {
            return "kdt.media.image.upload";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();
            if (this.BusinessParams != null)
            {
                paras.AddAll(this.BusinessParams);
            }
            return paras;
        }

        /// <summary>
        /// 图片放在参数 image[] 中
        /// </summary>
        public IDictionary<string, IList<FileItem>> GetFileParameters()
        {
            IDictionary<string, IList<FileItem>> parameters = new Dictionary<string, IList<FileItem>>();
            // Produces a single part named image[] that carries FileItem. WebUtils.DoPost writes
            // one multipart section per list entry, so there is exactly one file section here.
            parameters.Add("image[]", new List<FileItem> { this.FileItem });
            return parameters;
        }

        public override void Validate()
        {
        }
    }
}
