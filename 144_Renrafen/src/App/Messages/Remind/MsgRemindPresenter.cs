/*
 * Drives the message reminder view by forwarding messages and the needShow flag to it, marking
 * single messages read through the message service, and opening the full message list on request.
 */
using App.Message.Service;
using Presenters;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using System.Collections.Generic;
namespace App.Messages.Remind
{
	internal class MsgRemindPresenter : IMsgRemindPresenter, IPresenterBase
	{
		private IMsgRemindView _view;

		private IMessageService _msgBoardgModel;

		public MsgRemindPresenter(IMsgRemindView view, IMessageService msgBoardgModel)
		{
			_view = null;
			_msgBoardgModel = null;
			_view = view;
			_view.Presenter = this;
			_msgBoardgModel = msgBoardgModel;
		}

		public void ShowMsg(IList<Sys_msg> msgs, bool needShow)
		{
			_view.ShowMsg(msgs, needShow);
		}

		public void OnReadMsg(Sys_msg msg)
		{
			_msgBoardgModel.SetMsgRead(msg);
		}

		public void OnViewMsgDetail(string clickType)
		{
			// The list presenter is looked up through ObjectGetter rather than held as a field,
			// then started with the same click type.
			IMessagePresenter msgListPre = ObjectGetter.GetPresenter<IMessagePresenter>();
			msgListPre.Start(clickType);
		}
	}
}
