namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 图片转移界面商品列表数据源实体对象
    /// </summary>
    public class MGJPicMoveItemViewEntity
    {
        /// <summary>
        /// 移动状态
        /// </summary>
        public MoveStateEnum MoveState { get; set; }

        /// <summary>
        /// 移除
        /// </summary>
        public string RemoveText { get; set; }

        /// <summary>
        /// 继续移动
        /// </summary>
        public string ModifyText { get; set; }

        /// <summary>
        /// 重新移动
        /// </summary>
        public string RegainMoveText { get; set; }

        /// <summary>
        /// 此次进行转移时获取的实体中的ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 项目的名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 校验完成后的消息
        /// </summary>
        public string MovedMsg { get; set; }

        /// <summary>
        /// 转移成功的数目
        /// </summary>
        public int SuccessMoveCount { get; set; }

        /// <summary>
        /// 转移失败的数目
        /// </summary>
        public int FailedMoveCount { get; set; }

        /// <summary>
        /// 紧急的错误是否发生
        /// </summary>
        public bool UrgentErrOccor { get; set; }

        /// <summary>
        /// 紧急消息的错误信息
        /// </summary>
        public string UrgentErrInfo { get; set; }

        /// <summary>
        /// 图片转移状态枚举
        /// </summary>
        public enum MoveStateEnum
        {
            /// <summary>
            /// Zero is the default, so a new row shows as waiting until a transfer starts.
            /// </summary>
            Waiting = 0,//等待中

            /// <summary>
            /// Transfer of this item's pictures has started and not yet finished.
            /// </summary>
            Moving,//正在转移中

            /// <summary>
            /// At least one picture failed; FailedMoveCount holds how many, and the row can be
            /// moved again.
            /// </summary>
            PartialFailed,//部分转移失败

            /// <summary>
            /// Every picture of the item moved, so FailedMoveCount stays at zero.
            /// </summary>
            AllSuccess,//全部成功

            /// <summary>
            /// 转移失败（与PartialFailed同值）
            /// </summary>
            Failed = PartialFailed,

            /// <summary>
            /// 转移成功（与AllSuccess同值）
            /// </summary>
            Success = AllSuccess

        }
    }
}
