/*
 * Batch name-editing window contract; it shares IBatchEditPresenter with the other batch windows
 * and is shown with the items to change.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 批量修改名称窗口
    /// </summary>
    public interface INameQuaveZaView : IViewBase
    {
        IBatchEditPresenter BatchEditPresenter { get; set; }

        void ShowView(IList<Sp_item> spItemList);
    }
}
