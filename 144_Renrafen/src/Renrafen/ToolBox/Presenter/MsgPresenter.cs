/*
 * Runs the message window. Start pulls the latest and the history message lists from the message
 * service and hands both to the view, along with the id of the tab to open. Read and delete
 * actions coming back from the view pass straight to the service, and a hide of the view is
 * relayed to any ViewHided subscribers.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

//***
//消息相关的业务逻辑
//***
namespace Renrafen.ToolBox.Presenter
{
    internal class MsgPresenter : IMsgPresenter
    {
        #region 私有成员变量

        /// <summary>
		/// 消息相关的操作
		/// </summary>
        private IMsgService _msgService = null;
		/// <summary>
		/// 消息主视图
		/// </summary>
        private IMsgView _msgView = null;

        #endregion

        #region 构造函数
        
        /// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="msgService">消息相关的操作</param>
		/// <param name="msgView">消息主视图</param>
        public MsgPresenter(
            IMsgService msgService,
            IMsgView msgView
            )
        {
            _msgService = msgService;

            _msgView = msgView;
            // The view keeps this back-reference to call OnReadMsg, OnDelMsg and OnViewHide; it is
            // set after the service field, so a callback made from inside the setter already finds
            // the service assigned.
            _msgView.Presenter = this;
        }

        #endregion

        #region IMsgPresenter 成员

        /// <summary>
        /// 开始
        /// </summary>
		/// <param name="id">该参数展示指定id的页签</param>
        public void Start(string id)
        {
            //获取最新消息
            IList<MsgViewEntity> latestMsgList = this._msgService.GetLatestMsg();
            //获取历史消息
            IList<MsgViewEntity> histotyMsgList = this._msgService.GetHistotyMsg();
            //展示视图
            this._msgView.ShowView(latestMsgList, histotyMsgList, id);
        }

        /// <summary>
        /// 处理消息的已读未读状态
        /// </summary>
        /// <param name="msg">消息</param>
        public void OnReadMsg(Renrafen.ToolBox.DbEntity.Sys_msg msg)
        {
            this._msgService.SetMsgRead(msg);
        }

        /// <summary>
        /// 处理删除消息
        /// </summary>
        /// <param name="msgList">要删除的消息序列</param>
        public void OnDelMsg(IList<Renrafen.ToolBox.DbEntity.Sys_msg> msgList)
        {
            this._msgService.DelMsgs(msgList);
        }

        /// <summary>
        /// Backing delegate for ViewHided; it stays null until a handler is added and returns to
        /// null once the last one is removed.
        /// </summary>
        private EventHandler ViewHidedEvent;

        /// <summary>
        /// 视图隐藏事件
        /// </summary>
        public event EventHandler ViewHided {
            add {
                this.ViewHidedEvent += value;
            }
            remove {
                this.ViewHidedEvent -= value;
            }
        }

        /// <summary>
        /// 处理视图隐藏事件 
        /// </summary>
        public void OnViewHide()
        {
            // With no subscriber the delegate is null, so the check avoids a
            // NullReferenceException and the hide simply goes unreported.
            if(ViewHidedEvent != null){
                ViewHidedEvent(this,new EventArgs());
            }
        }

        #endregion
    }
}
