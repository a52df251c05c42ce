namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 店铺已上传条数的查询结果（服务端返回的JSON）
    /// </summary>
    public class WeidianUploadInfo
    {
        /// <summary>
        /// 查询是否成功
        /// </summary>
        public bool success { get; set; }

        /// <summary>
        /// 已上传条数
        /// </summary>
        public int count { get; set; }
    }
}
