/*
 * Reads the transfer records (source and target categories) that belong to the logged-in user. The
 * user name is taken from CurrentLoginUser on each call, so the result always follows whoever is
 * currently signed in.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 设置类目属性对应Dao：读取当前用户的转换记录
    /// </summary>
    public class SetTransSortPropertyDao : BaseDao, ISetTransSortPropertyDao
    {
        /// <summary>
        /// 取得当前用户的所有转换记录（源类目与目标类目）
        /// </summary>
        public IList<Sp_transferRecord> GetSpTransferRecordList()
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
        }
    }
}
