/*
 * Gives the DAO classes derived from it their database access: each read of Session checks that
 * ToolCode is set, then builds a new SQLite Session from the connection string ToolServer returns
 * for that code.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    public class CommonBaseDao
    {
        private string _toolCode;
        public string ToolCode
        {
            get { return _toolCode; }
            set { _toolCode = value; }
        }

        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // Every read of Session returns a fresh object, so callers keep one local
                // reference for a whole transaction.
                return new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
