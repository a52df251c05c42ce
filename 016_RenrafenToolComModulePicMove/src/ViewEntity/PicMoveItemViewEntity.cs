/*
 * Holds one product's row in the picture-move list; the service fills it when rows are built,
 * before a product is moved, and from each move result.
 */
namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public class PicMoveItemViewEntity
    {
       
        public PicMoveItemViewEntity.MoveStateEnum MoveState { get; set; }
        public string RemoveText { get; set; }
        public string ModifyText { get; set; }
        public string RegainMoveText { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string MovedMsg { get; set; }
        public int SuccessMoveCount { get; set; }
        public int FailedMoveCount { get; set; }
        
        /// <summary>
        /// When this is set on a result that is not AllSuccess, the coordinator starts no further
        /// products and passes UrgentErrInfo to PicMoveEnded.
        /// </summary>
        public bool UrgentErrOccor { get; set; }
        public string UrgentErrInfo { get; set; }

        public enum MoveStateEnum
        {
            /// <summary>
            /// 等待搬家中
            /// </summary>
            Waiting = 0,
            /// <summary>
            /// 正在搬家中
            /// </summary>
            Moving = 1,
            /// <summary>
            /// 部分图片搬家失败
            /// </summary>
            PartialFailed = 2,
            /// <summary>
            /// 全部图片搬家成功
            /// </summary>
            AllSuccess = 3

        }
    }
}
