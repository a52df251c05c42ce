/*
 * Stores a batch of books chosen for download through the injected DAO. Each book is first stamped
 * with the current login user's name, and the list goes to the DAO as one batch only after every
 * item has been stamped.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 选择待下载的图书
    /// </summary>
    public class ChooseItemService : IChooseItemService, IServiceBase
    {
        private IChooseItemDao _chooseItemDao;

        public ChooseItemService(IChooseItemDao chooseItemDao)
        {
            _chooseItemDao = chooseItemDao;
        }

        /// <summary>
        /// 保存待下载的图书
        /// </summary>
        public void InsertSpWaitDownItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList)
        {
            // A null or empty list ends the call before the DAO is touched, so nothing is written.
            if (spWaitDownloadItemList == null || spWaitDownloadItemList.Count <= 0)
            {
                return;
            }
            foreach (Sp_waitDownloadItem item in spWaitDownloadItemList)
            {
                // 待下载的图书按 renrafenUserName 读取，按 sszgusername 清空
                item.Sszgusername = CurrentLoginUser.UserName;
                item.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);
            }
            // Every item now carries both user fields; the DAO receives the same list instance
            // that was stamped in place.
            _chooseItemDao.InsertSpWaitDownItemList(spWaitDownloadItemList);
        }
    }
}
