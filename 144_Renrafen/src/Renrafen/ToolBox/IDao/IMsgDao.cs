using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Local message store. The last-get time marks where the next fetch starts, and read records
    /// are kept separately from the messages.
    /// </summary>
    interface IMsgDao : IDaoBase
    {
        /// <summary>
        /// 插入或更新消息
        /// </summary>
        /// <param name="msg"></param>
        void InsertOrUpdateMsg(Sys_msg msg);

        /// <summary>
        /// 取得最近的消息
        /// </summary>
        /// <returns></returns>
        IList<Sys_msg> GetLatestMsg();

        /// <summary>
        /// 取得历史消息
        /// </summary>
        /// <returns></returns>
        IList<Sys_msg> GetHistotyMsg();

        /// <summary>
        /// 删除一组消息
        /// </summary>
        /// <param name="msgList"></param>
        void DelMsg(IList<Sys_msg> msgList);

        /// <summary>
        /// 插入阅读过的消息纪录
        /// </summary>
        /// <param name="msgRead"></param>
        void InsertMsgRead(Sys_msgRead msgRead);

        /// <summary>
        /// 取得已经阅读过的消息Id列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_msgRead> GetMsgReads();

        /// <summary>
        /// 删除消息纪录
        /// </summary>
        /// <param name="msgReadList"></param>
        void DeleteMsgRead(IList<Sys_msgRead> msgReadList);

        /// <summary>
        /// 取得上一次获取消息的时间
        /// </summary>
        /// <returns></returns>
        DateTime GetLastGetTime();

        /// <summary>
        /// 更新当前的获取时间
        /// </summary>
        /// <param name="lastGetTime"></param>
        void UpdateLastGetTime(DateTime lastGetTime);
    }
}
