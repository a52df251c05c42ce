/*
 * View contract for the conversion result page; it is shown with the converted rows and refreshed
 * with a new list of the same QuaveZaTransDetailItemViewEntity rows.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 处理主图详情（转换结果）页面
    /// </summary>
    public interface IQuaveZaTransDetailResultView : IViewBase
    {
        IQuaveZaTransDetailResultPresenter QuaveZaTransDetailResultPresenter { get; set; }

        void ShowView(IList<QuaveZaTransDetailItemViewEntity> viewEntityList);

        void RefreshTransDetailResult(IList<QuaveZaTransDetailItemViewEntity> viewEntityList);
    }
}
