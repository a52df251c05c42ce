namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// Status of moving one item's pictures; counters are client-side tallies, while MovedMsg holds
    /// the server's message.
    /// </summary>
    public class QuaveZaPicMoveItemViewEntity
    {
        /// <summary>
        /// Order matters if values are stored or compared as integers; append new states at the
        /// end.
        /// </summary>
        public enum MoveStateEnum
        {
            /// <summary>
            ///等待迁移
            /// </summary>
            Waiting,
            /// <summary>
            /// 正在迁移
            /// </summary>
            Moving,
            /// <summary>
            /// 部分移动失败
            /// </summary>
            PartialFailed,
            /// <summary>
            /// 全部成功
            /// </summary>
            AllSuccess,
            /// <summary>
            /// 正在迁移（同Moving）
            /// </summary>
            Moveing = Moving,
            /// <summary>
            /// 部分移动失败（同PartialFailed）
            /// </summary>
            PartPicMoveFail = PartialFailed,
            /// <summary>
            /// 全部成功（同AllSuccess）
            /// </summary>
            MoveSuccess = AllSuccess,
            /// <summary>
            /// 全部成功（同AllSuccess）
            /// </summary>
            AllSuccessed = AllSuccess,
        }

        /// <summary>
        /// 迁移状态
        /// </summary>
        public MoveStateEnum MoveState { get; set; }
        /// <summary>
        /// 去除后缀的文本
        /// </summary>
        public string RemoveText { get; set; }
        /// <summary>
        /// 图片名称要修改后缀的文本
        /// </summary>
        public string ModifyText { get; set; }
        /// <summary>
        /// 图片名称要恢复以前名称的文本
        /// </summary>
        public string RegainMoveText { get; set; }

        /// <summary>
        /// 商品图片Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 宝贝Id
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 服务端的
        /// </summary>
        public string MovedMsg { get; set; }

        /// <summary>
        /// 客户端的移动成功数量
        /// </summary>
        public int SuccessMoveCount { get; set; }

        /// <summary>
        /// 客户端的移动失败数量
        /// </summary>
        public int FailedMoveCount { get; set; }

        /// <summary>
        /// 紧急情况出现
        /// </summary>
        public bool UrgentErrOccor { get; set; }
        /// <summary>
        /// 紧急错误信息
        /// </summary>
        public string UrgentErrInfo { get; set; }
    }
}
