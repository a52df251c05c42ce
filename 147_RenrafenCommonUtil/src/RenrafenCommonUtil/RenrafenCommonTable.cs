namespace RenrafenCommonUtil
{
    /// <summary>
    /// 公用的表数据常量
    /// </summary>
    public static class RenrafenCommonTable
    {
        /// <summary>
        /// 上传任务的系统（sysId列的值）
        /// </summary>
        public enum UploadSysId
        {
            /// <summary>
            /// 天猫：天猫店铺是淘宝平台（系统id 1）的店铺
            /// </summary>
            TMALL = 1
        }

        /// <summary>
        /// 上传任务明细的状态（uploadState列的值：0 等待上传，1 上传成功，2 上传失败）
        /// </summary>
        public enum UploadState
        {
            /// <summary>
            /// 已经上传成功
            /// </summary>
            ALEARDY_UPLOADED = 1,

            /// <summary>
            /// 未指定状态（查询时不按状态过滤；结果页的“全部”，同 Sp_uploadTaskDetail.UploadStateEnum.All）
            /// </summary>
            UNKNOWN = -1
        }
    }
}
