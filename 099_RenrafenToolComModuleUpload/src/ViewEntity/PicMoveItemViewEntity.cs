/*
 * Holds the view state of one item during a photo move: its id and name, the link texts shown for
 * it, its move state, how many photos moved or failed, and any urgent error.
 */
namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class PicMoveItemViewEntity
    {
        /// <summary>
        /// The members take the default values 0 to 3 in the order listed. A new instance therefore
        /// starts as Waiting until MoveState is set.
        /// </summary>
        public enum MoveStateEnum
        { 
            Waiting,
            Moving,
            PartialFailed,
            AllSuccess
        }
        /// <summary>
        /// 移除文本
        /// </summary>
        public string RemoveText
        {
            set;
            get;
        }

        /// <summary>
        /// 修改文本
        /// </summary>
        public string ModifyText
        {
            set;
            get;
        }

        /// <summary>
        /// 重新获取移图结果
        /// </summary>
        public string RegainMoveText
        {
            set;
            get;
        }

        /// <summary>
        /// 处理状态
        /// </summary>
        public MoveStateEnum MoveState
        {
            set;
            get;
        }

        /// <summary>
        /// 宝贝Id
        /// </summary>
        public int ItemId
        { 
            set;
            get;
        }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName
        {
            set;
            get;
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        public string MovedMsg
        {
            set;
            get;
        }

        /// <summary>
        /// 成功转入数
        /// </summary>
        public int SuccessMoveCount
        {
            // Filled separately from FailedMoveCount. Nothing here ties either count to MoveState,
            // so whoever sets them must keep them consistent with it.
            set;
            get;
        }

        /// <summary>
        /// 失败的个数
        /// </summary>
        public int FailedMoveCount
        {
            set;
            get;
        }

        /// <summary>
        /// 紧急操作遇到错误
        /// </summary>
        public bool UrgentErrOccor
        {
            // Flag paired with UrgentErrInfo, which holds the message for the error this flag
            // marks.
            set;
            get;
        }

        /// <summary>
        /// 紧急操作错误信息
        /// </summary>
        public string UrgentErrInfo
        {
            set;
            get;
        }
    }
}
