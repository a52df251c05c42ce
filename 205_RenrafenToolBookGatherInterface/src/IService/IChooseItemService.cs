/*
 * Service contract for choosing books to download; storing the chosen Sp_waitDownloadItem list is
 * its only operation beyond IServiceBase.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 选择待下载的图书
    /// </summary>
    public interface IChooseItemService : IServiceBase
    {
        void InsertSpWaitDownItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList);
    }
}
