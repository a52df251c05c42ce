using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao.CloudSnatch
{
    /// <summary>
    /// Data access used by the task-fetching side: it fills the local to-do table from the user's
    /// own items or from item keys handed over by other publishers.
    /// </summary>
    interface ISnatchItemGetDao : IDaoBase
    {
        /// <summary>
        /// 本地是否有代执行的项
        /// </summary>
        /// <returns></returns>
        bool HasLocalItem();

        /// <summary>
        /// 获取与自己相关的宝贝
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        Snatch_item GetMyItem(string userName);

        /// <summary>
        /// 插入与本地相关的项到缓存表中
        /// </summary>
        /// <param name="item"></param>
        void InsertToLocalItemOfMyItem(Snatch_item item);

        /// <summary>
        /// 插入别人发布的项到缓存表中
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemOnlineKey"></param>
        /// <param name="netTaskId"></param>
        /// <param name="netItemId"></param>
        /// <param name="snatchType"></param>
        /// <param name="shopNick"></param>
        /// <param name="isTmall"></param>
        /// <param name="initialStatus"></param>
        /// <param name="totalPage"></param>
        /// <param name="shopId"></param>
        void InsertToLocalItemOfOtherItem(int sysId,string itemOnlineKey,int netTaskId,int netItemId,int snatchType,string shopNick,int isTmall,int initialStatus,int totalPage, string shopId);
    }
}
