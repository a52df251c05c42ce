/*
 * Data-access contract for the item-choosing step: one batch insert of Sp_waitDownloadItem rows,
 * the queue that IDownloadOtherDao later reads.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ChooseItemDao
    /// </summary>
    public interface IChooseItemDao : IDaoBase
    {
        void InsertSpWaitDownItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList);
    }
}
