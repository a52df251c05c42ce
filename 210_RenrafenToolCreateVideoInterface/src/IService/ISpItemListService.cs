/*
 * Service contract for source-shop item lists, read and saved either directly or from
 * wait-download items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 来源店铺商品列表业务接口
    /// </summary>
    public interface ISpItemListService : IServiceBase
    {
        IList<Sp_itemList> GetList();

        IList<Sp_itemList> SaveList(IList<Sp_itemList> list);

        /// <summary>
        /// The SaveList overloads differ only by element type, so the compiler picks this one for
        /// an IList&lt;Sp_waitDownloadItem&gt; argument.
        /// </summary>
        IList<Sp_itemList> SaveList(IList<Sp_waitDownloadItem> waitDownLoadList);

        IList<Sp_waitDownloadItem> GetWaitDownLoadList();
    }
}
