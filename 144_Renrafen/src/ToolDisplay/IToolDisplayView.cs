/*
 * Declares a view contract over IViewBase for the start page, driven by an IStartPagePresenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
                                                
namespace ToolDisplay {
    internal interface IToolDisplayView : Renrafen.ToolBox.Common.IViewBase {
        StartPageContracts.IStartPagePresenter Presenter { get; set; }
        /// <summary>
        /// Hands the view back as a UserControl, the same type that the presenter exposes through
        /// StartPageView.
        /// </summary>
        System.Windows.Forms.UserControl ToUserControl();
        void DisplayOftenTools(System.Collections.Generic.IList<ToolItems.ToolItem> tools);
        void DisplayMostUseTools(System.Collections.Generic.IList<ToolItems.ToolItem> tools);
        /// <summary>
        /// User name, level, expiry time and message all arrive as plain strings.
        /// </summary>
        void DisplayUserInfo(string userName, string level, string expireTime, string message);
    }
}
