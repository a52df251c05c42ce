/*
 * Service contract for building the Amazon upload file: it reads Sp_item rows and, per item id,
 * their pictures, content, system sorts and properties, then exports an AmazonItem list while
 * raising setup, progress and completion events.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 导出亚马逊上传文件
    /// </summary>
    public interface IExportAmazonService : IServiceBase
    {
        event ImportCompletedEventHandler IExportCompleted;

        event ProgressChangedEventHandler ProgressChanged;

        event ProgressChangedInitialization progressChangedInitialization;

        IList<Sp_item> GetitemList();

        /// <summary>
        /// The four per-item getters all take the int item id, so gathering one item's data takes
        /// four calls.
        /// </summary>
        IList<Sp_pictures> GetpicturesList(int itemid);

        IList<Sp_itemContent> GetitemContentList(int itemid);

        IList<Sp_sysSort> GetsysSortList(int itemid);

        IList<Sp_property> GetpropertyList(int itemid);

        /// <summary>
        /// 在后台线程中导出
        /// </summary>
        void StartExport(IList<AmazonItem> amazonItemList);
    }
}
