/*
 * Contract for a view that lists item description entities and redraws one entry after it changes.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    public interface IBatchRemoveView : IViewBase
    {
        IBatchRemovePresenter Presenter { get; set; }
        void ShowView(IList<Sp_itemContentDescViewEntity> spcontentEntity);
        /// <summary>
        /// Takes both the entity and its index, so only that one position needs redrawing.
        /// </summary>
        void RefreshView(Sp_itemContentDescViewEntity selectedViewEntity,int selectIndex);
    }
}
