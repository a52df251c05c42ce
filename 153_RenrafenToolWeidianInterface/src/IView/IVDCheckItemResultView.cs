using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 宝贝检查结果页面接口
    /// </summary>
    public interface IVDCheckItemResultView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IVDCheckItemResultPresenter VDCheckItemResultPresenter { get; set; }

        /// <summary>
        /// 绑定检查结果
        /// </summary>
        void BindGridView(IList<VDCheckItemResultViewEntity> vdCheckItemResultList, bool isFirst);

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 宝贝编辑后刷新检查结果
        /// </summary>
        void RefreshCheckItemResult(IList<Sp_item> spItemList);
    }
}
