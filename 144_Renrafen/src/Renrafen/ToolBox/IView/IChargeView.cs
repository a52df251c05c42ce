/*
 * View contract for a charge dialog that a presenter drives and that reports whether the buy or
 * renew button was clicked.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// HasClickOrder has only a getter, so only the view sets it, and a caller reads it to learn
    /// whether that button was used.
    /// </summary>
    interface IChargeView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IChargePresenter Presenter { get; set; }

        /// <summary>
        /// 判断是否有点击购买续费按钮
        /// </summary>
        bool HasClickOrder { get;}
        
        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowUseDialog(ChargeViewEntity viewEntity);

    }
}
