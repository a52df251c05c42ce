/*
 * Declares the internal contract for quick-checking item pictures. It opens a check view, reacts
 * to selection, extracts picture URLs from content, rewrites descriptions without chosen pictures,
 * saves item pictures and descriptions, and deletes items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface IQuickCheckPicturePresenter : ICommonPresenterBase, IPresenterBase
    {/// <summary>
        /// 打开检查窗体
        /// </summary>
        /// <param name="itemIdList"></param>
        void ShowView(List<int> itemIdList);

        void OnItemSelectedChanged(ItemPicCheckViewEntity itemPicCheckEntity);
        /// <summary>
        /// Returns picture URLs under int keys and hands back the altered content through the out
        /// parameter.
        /// </summary>
        Dictionary<int, string> GetAllPicUrlByItemContent(string content, out string modifContent);
        /// <summary>
        /// Takes the raw description, the ids to drop, and the id-to-URL map that
        /// GetAllPicUrlByItemContent produces.
        /// </summary>
        string GetUpdateItemDescription(string rawItemDescription, List<int> needDelPicId,Dictionary<int, string> spContentPicList);
        bool UpdateItemPicAndDesc(int spItemId, string spItemIdAndDesc, IList<Sp_pictures> listpic);
        void DeleteTransferRecordAndItems(IList<int> itemIdList);
        /// <summary>
        /// Takes the item ids so that the result list can be refreshed once the view closes.
        /// </summary>
        void CloseViewRefreshTransDetailResult(IList<int> itemIdList);
        string BodyHtml { get; set; }
    }
}
