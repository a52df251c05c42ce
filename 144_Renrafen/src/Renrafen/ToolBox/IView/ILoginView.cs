using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowViewUseDialog returns whether login went through, and the presenter calls LoginSuc or
    /// LoginFail to tell the view the outcome; ViewEntity carries the values entered by the user.
    /// </summary>
    interface ILoginView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        ILoginPresenter Presenter { get; set; }

        /// <summary>
        /// 视图模型
        /// </summary>
        LoginViewEntity ViewEntity { get; set; }

        /// <summary>
        /// 展示对话框
        /// </summary>
        bool ShowViewUseDialog();

        /// <summary>
        /// 展示视图初始化
        /// </summary>
        void InitialView();

        /// <summary>
        /// 登陆成功
        /// </summary>
        void LoginSuc();

        /// <summary>
        /// 登陆失败
        /// </summary>
        void LoginFail();
    }
}
