/*
 * Holds a ToolCode and, on every read of Session, builds a new MySQL Session from the connection
 * string that ToolServer returns for that code. ToolCode must be set first, because a null or
 * empty code makes Session throw.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    public class CommonBaseDao
    {
        private string _ToolCode;
        public string ToolCode
        {
            get { return _ToolCode; }
            set { _ToolCode = value; }
        }

        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
