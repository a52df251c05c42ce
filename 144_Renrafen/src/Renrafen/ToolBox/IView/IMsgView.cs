/*
 * View contract for a message window that lists latest messages and history messages.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView
{
     /// <summary>
     /// ShowView gets both message lists plus an id string, and the view is paired with an
     /// IMsgPresenter through its Presenter property.
     /// </summary>
     interface IMsgView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IMsgPresenter Presenter { get; set; }
     
        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowView(IList<MsgViewEntity> latestMsgList, IList<MsgViewEntity> historyMsgList, string id);  
    }
}
