/*
 * Saves a batch of waiting-download records for the book gather tool, handing the whole list to
 * the session's InsertList in one call.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Dao
{
    /// <summary>
    /// 选择商品Dao实现
    /// </summary>
    public class ChooseItemDao : CommonBaseDao, IChooseItemDao
    {
        /// <summary>
        /// 保存待下载基本资料列表
        /// </summary>
        /// <param name="spWaitDownloadItemList">待下载基本资料列表</param>
        public void InsertSpWaitDownItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList)
        {
            // Each read of Session builds a new one, so the method keeps it in a local.
            var session = Session;
            if (session != null)
            {
                session.InsertList<Sp_waitDownloadItem>(spWaitDownloadItemList);
            }
        }
    }
}
