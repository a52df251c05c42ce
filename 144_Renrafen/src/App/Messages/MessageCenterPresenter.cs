/*
 * Backs the message center view: Start pulls the latest and historical message lists from the
 * message service and passes both, with the click type, to the view. Read and delete actions go
 * straight to the service.
 */
using App.Message.Service;
using MessageItems;
using Presenters;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using ViewContracts;

namespace App.Messages
{
	internal class MessageCenterPresenter : IMessagePresenter, IPresenterBase
	{
		private IMessageService _msgBoardModel;

		private IToolListView _view;

		public MessageCenterPresenter(IMessageService msgBoardModel, IToolListView view)
		{
			_msgBoardModel = null;
			_view = null;
			_msgBoardModel = msgBoardModel;
			_view = view;
			_view.Presenter = this;
		}

		public void Start(string clickType)
		{
			IList<MessageView> latestmsglist = _msgBoardModel.GetLatestMsg();
			IList<MessageView> histotymsglist = _msgBoardModel.GetHistotyMsg();
			_view.ShowView(latestmsglist, histotymsglist, clickType);
		}

		public void OnReadMsg(Sys_msg msg)
		{
			_msgBoardModel.SetMsgRead(msg);
		}

		public void OnDelMsg(IList<Sys_msg> msgs)
		{
			_msgBoardModel.DelMsgs(msgs);
		}

		public event EventHandler ViewHided;

		public void OnViewHide()
		{
			// With no subscribers the event field is null, so hiding the view then raises nothing.
			if (ViewHided != null)
			{
				ViewHided.Invoke(this, new EventArgs());
			}
		}
	}
}
