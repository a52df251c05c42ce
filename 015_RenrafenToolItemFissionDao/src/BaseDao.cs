/*
 * Gives each DAO subclass a Session property that builds a MySQL session from the connection
 * string looked up for CommonData.ToolCode, and throws when that code is null or empty.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.Dao
{
    /// <summary>
    /// DAO基类
    /// </summary>
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                // Each read of this property constructs a new Session, so two reads in one method
                // yield two separate instances.
                return new Session(CommonUtil.DbTypeEnum.MySql, ToolServer.GetDbConnString(toolCode)); ;
            }
        }
    }

}
