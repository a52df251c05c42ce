/*
 * View contract for the Paipai colour transfer step: it holds the shared transfer presenter and an
 * item id, checks its input and returns the old colour values.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface ITransColorUCLView : IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        ITranPaipaiSellPropPresenter TranPaipaiSellPropPresenter { get; set; }

        int itemId { get; set; }
        /// <summary>
        /// Returns a bool rather than throwing, so callers decide what a failed check means.
        /// </summary>
        bool Check();
        /// <summary>
        /// Only the old colour list has a getter here, unlike the size view, which also returns a
        /// new list.
        /// </summary>
        IList<Sp_customPropertyValue> GetOldColorEntityList();
    }
}
