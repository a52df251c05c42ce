/*
 * View side of message reminders, showing a Sys_msg list with a topWindow flag and holding its
 * IMsgRemindPresenter.
 */
namespace Renrafen.ToolBox.IView
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.IPresenter;

    public interface IMsgRemindView : IViewBase
    {
        void ShowMsg(IList<Sys_msg> msgList, bool topWindow);
        IMsgRemindPresenter Presenter { get; set; }
    }
}
