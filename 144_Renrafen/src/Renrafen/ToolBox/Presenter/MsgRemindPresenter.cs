/*
 * Runs the pop-up message reminder. ShowMsg hands a message list and a topmost flag to the
 * reminder view, marking a message read goes to the message service, and asking for details
 * resolves the message presenter through ObjectGetter and starts it on the requested tab.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

//***
//消息提醒视图控制器层
//***
namespace Renrafen.ToolBox.Presenter
{
    internal class MsgRemindPresenter : IMsgRemindPresenter
    {
        #region 私有成员变量

        /// <summary>
		/// 消息提醒视图
		/// </summary>
        private IMsgRemindView _msgRemindView = null;
		/// <summary>
		/// 消息处理相关操作
		/// </summary>
        private IMsgService _msgService = null;

        #endregion

        #region 构造函数

        /// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="msgRemindView">消息提醒视图</param>
		/// <param name="msgService">消息处理相关操作</param>
        public MsgRemindPresenter(
            IMsgRemindView msgRemindView,
            IMsgService msgService
            )
        {
            this._msgRemindView = msgRemindView;
            // Registers this presenter with the view so its read and detail actions come back
            // here.
            this._msgRemindView.Presenter = this;
            this._msgService = msgService;
        }

        #endregion


        #region IMsgRemindPresenter 成员

        /// <summary>
		/// 业务开始
		/// </summary>
		/// <param name="msgList">待展示的消息列表</param>
        public void ShowMsg(IList<Renrafen.ToolBox.DbEntity.Sys_msg> msgList, bool topWindow)
        {
            this._msgRemindView.ShowMsg(msgList, topWindow);
        }

        /// <summary>
        /// 设置消息为已读
        /// </summary>
        /// <param name="msg">要设置的消息</param>
        public void OnReadMsg(Renrafen.ToolBox.DbEntity.Sys_msg msg)
        {
            this._msgService.SetMsgRead(msg);
        }

        /// <summary>
        /// 查看消息详情
        /// </summary>
        /// <param name="id">该参数用于指定查看的页签</param>
        public void OnViewMsgDetail(string id)
        {
            //展示消息详情
            IMsgPresenter msgPresenter = ObjectGetter.GetPresenter<IMsgPresenter>();
            // Start reads both message lists from the service again before showing the message
            // window, and id picks the tab that is shown.
            msgPresenter.Start(id);
        }

        #endregion
    }
}
