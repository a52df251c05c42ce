/*
 * Presenter for message reminders; ShowMsg matches HaveGetMsgHandler, so it can subscribe to
 * IMessagePoller.HaveGetMsg directly.
 */
namespace Renrafen.ToolBox.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    public interface IMsgRemindPresenter : IPresenterBase
    {
        void ShowMsg(IList<Sys_msg> msgList, bool topWindow);
        void OnReadMsg(Sys_msg msg);
        void OnViewMsgDetail(string id);
    }
}
