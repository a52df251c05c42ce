/*
 * Picture moving contract: Start takes upload task rows, with an optional close flag.
 * OnMoveItemsPics takes item ids mapped to names, and GetSpPictruesListByItemIds returns the
 * pictures for several items at once.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 图片搬家
    /// </summary>
    public interface IQuaveZaPicMovePresenter : IPresenterBase
    {
        void Start(IList<UploadTaskDetail> uploadTaskDetailList);

        void Start(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag);

        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames);

        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);
    }
}
