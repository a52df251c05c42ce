namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// 上传完成
    /// </summary>
    public class UploadEndEventArgs
    {
        /// <summary>
        /// 成功上传的个数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败的个数
        /// </summary>
        public int FailCount { get; set; }
    }
}
