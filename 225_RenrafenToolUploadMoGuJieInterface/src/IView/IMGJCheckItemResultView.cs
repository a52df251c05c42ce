/*
 * Contract for the duplicate-listing check result page. The presenter binds the check results,
 * embeds the check-progress control and refreshes rows after items are edited.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 重复铺货检测结果页面
    /// </summary>
    public interface IMGJCheckItemResultView : IViewBase
    {
        IMGJCheckItemResultPresenter MGJCheckItemResultPresenter { get; set; }

        /// <summary>
        /// 绑定检测结果；isFirst为首次进入（处理方式取默认值）
        /// </summary>
        void BindGridView(IList<MGJCheckItemResultViewEntity> checkItemResultList, bool isFirst);

        /// <summary>
        /// 显示检测重复铺货的进度控件
        /// </summary>
        void LoadItemCheckView(System.Windows.Forms.UserControl itemCheckView);

        void ShowView();

        /// <summary>
        /// 编辑商品后刷新名称、编码
        /// </summary>
        void RefreshCheckItemResult(IList<Sp_item> spItemList);
    }
}
