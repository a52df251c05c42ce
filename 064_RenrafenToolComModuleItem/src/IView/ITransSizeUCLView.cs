/*
 * View contract for the Paipai size transfer step, sharing ITranPaipaiSellPropPresenter with the
 * colour view and adding an item id and a check.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface ITransSizeUCLView : IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        ITranPaipaiSellPropPresenter TranPaipaiSellPropPresenter { get; set; }

        int itemId { get; set; }
        /// <summary>
        /// Reports success as a bool for the caller to act on.
        /// </summary>
        bool Check();
        /// <summary>
        /// Old and new size lists are fetched separately, and both are lists of custom property
        /// values.
        /// </summary>
        IList<Sp_customPropertyValue> GetOldSizeEntityList();
        IList<Sp_customPropertyValue> GetNewSizeEntityList();
    }
}
