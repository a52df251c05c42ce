namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 一条上传任务明细的上传结果
    /// </summary>
    public class UploadMessage
    {
        /// <summary>
        /// 构造上传结果
        /// </summary>
        public UploadMessage()
        {
        }

        /// <summary>
        /// 构造上传结果
        /// </summary>
        /// <param name="isOk">是否成功</param>
        /// <param name="errorMessage">错误信息</param>
        public UploadMessage(bool isOk, string errorMessage)
        {
            this.IsOk = isOk;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// 是否上传成功
        /// </summary>
        public bool IsOk { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 上传后网店中商品的编号（onlinekey）
        /// </summary>
        public string OnlineKey { get; set; }
    }
}
