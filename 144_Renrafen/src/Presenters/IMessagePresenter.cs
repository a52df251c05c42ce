using Renrafen.ToolBox.Common;

namespace Presenters
{
    /// <summary>
    /// The contract of MessageCenterPresenter, as its callers use it.
    /// </summary>
    internal interface IMessagePresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void Start(string clickType);
        event System.EventHandler ViewHided;
        void OnViewHide();
        void OnReadMsg(Renrafen.ToolBox.DbEntity.Sys_msg msg);
        void OnDelMsg(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_msg> msgs);
    }
}
