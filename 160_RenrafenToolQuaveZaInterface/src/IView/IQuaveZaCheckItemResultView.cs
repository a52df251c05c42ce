/*
 * View contract for duplicate-check results, which are QuaveZaCheckItemResultViewEntity rows bound
 * to a grid. RefreshCheckItemResult takes Sp_item entities instead, so edited items can update
 * rows already shown.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 重复铺货检测结果页面
    /// </summary>
    public interface IQuaveZaCheckItemResultView : IViewBase
    {
        IQuaveZaCheckItemResultPresenter QuaveZaCheckItemResultPresenter { get; set; }

        /// <summary>
        /// 绑定检测结果；isFirst为首次进入（处理方式取默认值）
        /// </summary>
        void BindGridView(IList<QuaveZaCheckItemResultViewEntity> checkItemResultList, bool isFirst);

        void ShowView();

        /// <summary>
        /// 编辑商品后刷新名称、编码
        /// </summary>
        void RefreshCheckItemResult(IList<Sp_item> spItemList);
    }
}
