/*
 * View contract for a start-page user control that shows often-used tools, most-used tools and
 * user information.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// The two tool methods each take a list of ToolViewEntity to show; DisplayUserInfo takes four
    /// URL strings for the user info, an activity picture, an activity order link and one named
    /// ggUrl; ToUserControl returns the control so another form can host it.
    /// </summary>
    interface IStartPageView:IViewBase
    {
        /// <summary>
        ///对应的logic
        /// </summary>
        IStartPagePresenter Presenter { get; set; }

        /// <summary>
        /// 获取对应的UserControl
        /// </summary>
        /// <returns></returns>
        UserControl ToUserControl();

        /// <summary>
        /// 展示常用工具
        /// </summary>
        void DisplayOftenTools(IList<ToolViewEntity> listToolViewEntity);

        /// <summary>
        /// 展示最常用工具
        /// </summary>
        void DisplayMostUseTools(IList<ToolViewEntity> listToolViewEntity);

        /// <summary>
        /// 展示用户信息
        /// </summary>
        void DisplayUserInfo(string url, string activePicUrl, string activeOrderUrl,string ggUrl);

    }
}
