/*
 * Declares a presenter that shows its view, returns NewUploadSpItem rows and takes an int item id
 * for deletion.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 上传重复检查 Presenter接口
    /// </summary>
    public interface ICheckUploadRepeatPresenter : ICommonPresenterBase
    {
        void ShowView();

        IList<NewUploadSpItem> GetSpItemList();
        
        void DeleteItem(int itemId);
    }
}
