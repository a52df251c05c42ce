/*
 * Stores and queries messages and their read records for the signed-in user, and keeps a
 * last-fetch timestamp in user config. Message reads and deletes by message are scoped to the
 * current user's name, while read records are listed and deleted without a user filter. Messages
 * from the last seven days count as latest and older ones as history, both measured from the local
 * clock at call time. Each call opens its own session from the base class.
 */
using App.Dao.Base;
using Messaging;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.Config;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace MessageData
{
    internal class MessageDao : DataAccessBase, IMessageDao, Renrafen.ToolBox.Common.IDaoBase
    {
        
        public void InsertOrUpdateMsg(Sys_msg msg)
        {
            if (msg == null)
            {
                return;
            }
            // Content longer than 2000 characters is cut to its first 1999 before saving, and a
            // null content passes through unchanged.
            if (msg.Content != null && msg.Content.Length > 2000)
            {
                //后台容量不大 
                msg.Content = msg.Content.Substring(0, 1999);
            }
            // The key on the entity decides whether this inserts a new row or updates the existing
            // one.
            CreateSession().InsertOrUpdateByKey<Sys_msg>(msg);
        }

        public IList<Sys_msgRead> GetMsgReads()
        {
            return CreateSession().GetAllEntity<Sys_msgRead>();
        }



        public void DeleteMsgRead(IList<Sys_msgRead> readList)
        {
            if (readList == null || readList.Count <= 0)
            {
                return;
            }
           // The ids are joined into one comma list without quotes and placed straight into the IN
           // clause; when the list comes back empty, the delete is skipped.
           string ids= Sys_msgRead.ConnectValuesWithChar(readList, "id",WrapCharType.None,false);
            if (!string.IsNullOrEmpty(ids))
            {
                CreateSession().DeleteByWhere<Sys_msgRead>("Id in (" + ids + ")", null);
            }
        }


        public DateTime GetLastGetTime()
        {
            // Reads the string stored under these keys, falling back to
            // ToolServer.DefaultValueDate, then converts it to a date; UpdateLastGetTime writes
            // the same keys in ToolConst.DataTimeFormat.
            string date = ToolServer.ConfigData.GetUserConfig(DataConst.CommonLevel, ToolConst.ToolMeta , ToolConst.SpecailDateConfigName , ToolServer.DefaultValueDate);
            return DataConvert.ToDateTime(date);
        }


        public void UpdateLastGetTime(DateTime lastGetTime)
        {
            string val = lastGetTime.ToString(ToolConst.DataTimeFormat);
            ToolServer.ConfigData.SetUserConfig(DataConst.CommonLevel, ToolConst.ToolMeta, ToolConst.SpecailDateConfigName, val);
        }


        public void InsertMsgRead(Sys_msgRead read)
        {
            CreateSession().Insert<Sys_msgRead>(read);
        }


        public IList<Sys_msg> GetLatestMsg()
        {
            // The seven-day cutoff is passed as text formatted with ToolConst.DataTimeFormat, and
            // rows created at or after it are returned.
            DateTime deadDate = DateTime.Now.AddDays(-7);
            string sql = "Sszgusername=@0 and Createdate>=@1";
            return CreateSession().GetEntityListByWhere<Sys_msg>(sql, new object[]{CurrentLoginUser.UserName,deadDate.ToString(ToolConst.DataTimeFormat)});
        }

        public IList<Sys_msg> GetHistotyMsg()
        {
            DateTime deadDate = DateTime.Now.AddDays(-7);
            string sql = "Sszgusername=@0 and Createdate<=@1";
            return CreateSession().GetEntityListByWhere<Sys_msg>(sql, new object[] { CurrentLoginUser.UserName, deadDate.ToString(ToolConst.DataTimeFormat) })  ;
        }

        public void DelMsg(IList<Sys_msg> msgs)
        {
            if (msgs == null || msgs.Count <= 0)
            {
                return;
            }
            string ids = Sys_msg.ConnectValuesWithChar(msgs, "id", WrapCharType.None, true);
            if (string.IsNullOrEmpty(ids))
            {
                return;
            }
            // The delete also requires the current user's name, so listed ids that belong to
            // another user are left untouched.
            string sql = "Id in (" + ids + ") and Sszgusername=@0";
            CreateSession().DeleteByWhere<Sys_msg>(sql, CurrentLoginUser.UserName);
        }
    }
}
