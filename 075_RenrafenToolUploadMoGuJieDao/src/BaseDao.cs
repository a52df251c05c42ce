// Per-tool copy of 076 BaseDao (QuaveZa), with the Mogujie names.
using System;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// dao基类
    /// </summary>
    public class BaseDao
    {
        /// <summary>
        /// 获取数据操作类
        /// </summary>
        protected Session Session
        {
            get
            {
                // Each read of Session builds a new Session, so calls in one method that read
                // this.Session again do not share a connection or a transaction.
                string toolCode = CommonData.ToolCode;
                // A missing tool code stops every DAO call here, because the connection string is
                // looked up by this code.
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.Access, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
