/*
 * Reads and resets the logged-in user's wait-to-download item rows. Both queries filter on
 * renrafenUserName equal to CurrentLoginUser.UserName, so rows of other users are left out of the
 * read and the reset.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 抓取条件设置：当前用户的待抓取商品
    /// </summary>
    public class ConditionsSettingDao : BaseDao, IConditionsSettingDao, IDaoBase
    {
        /// <summary>
        /// 当前用户的待抓取商品，按加入的顺序
        /// </summary>
        public IList<Sp_waitDownloadItem> GetSpwaitDownloadItemList()
        {
            // Ordering by id returns items in the order their rows were inserted.
            return this.Session.GetEntityListByWhere<Sp_waitDownloadItem>("renrafenUserName={0} order by id", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 当前用户的待抓取商品重新设为未下载（下载状态0）
        /// </summary>
        public void UpdateWaitDownloadItem()
        {
            // The blank entity carries state 0 and an empty fail message. UpdateByWhere applies
            // these to every row of the current user, so the next run starts with all items
            // undownloaded and no earlier error text.
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
            waitItem.Downloadstate = 0;
            waitItem.Downloadfailmsg = string.Empty;
            this.Session.UpdateByWhere(waitItem, "renrafenUserName={0}", CurrentLoginUser.UserName);
        }
    }
}
