namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// This carries one upload task's ids, plus an error message that defaults to empty so the
    /// caller can append to it without a null check.
    /// </summary>
    public class ItemEditObjForUpload
    {
        /// <summary>
        /// 上传任务Id
        /// </summary>
        public int UploadTaskId;

        /// <summary>
        /// 款式Id
        /// </summary>
        public int ItemId;

        /// <summary>
        /// 系统类目Id
        /// </summary>
        public int SysId;

        /// <summary>
        /// 传建款式时所返回的操做失败信息
        /// </summary>
        public string ErrMsg = string.Empty;
    }
}
