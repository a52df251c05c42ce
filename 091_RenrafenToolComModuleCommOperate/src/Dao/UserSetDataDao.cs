/*
 * Loads, inserts and deletes UserSetData rows for a platform id and type id. Reads and deletes are
 * limited to the name of the user logged in at the time of the call.
 */
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IDao;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class UserSetDataDao : BaseDao, IUserSetDataDao
    {
        #region IUserSetDataDao 成员

        public IList<UserSetData> GetUserSetDataList(int sysId, int typeId)
        {
            Session session = this.Session;
            // Filters on sysId, typeId and the current user's name.
            return session.GetEntityListByWhere<UserSetData>("sysId={0} and typeId={1} and renrafenUserName={2}", new object[] { sysId, typeId, CurrentLoginUser.UserName });
        }

        public void SaveUserSetDataList(IList<UserSetData> userSetDataList)
        {
            Session session = this.Session;
            // A null or empty list does nothing.
            if (userSetDataList != null && userSetDataList.Count > 0)
            {
                session.InsertList<UserSetData>(userSetDataList);
            }
        }

        public void DeleteUserSetData(int sysId, int typeId)
        {
            Session session = this.Session;
            // Uses the same filter as GetUserSetDataList, so it removes exactly the rows that
            // method returns.
            session.DeleteByWhere<UserSetData>("sysId={0} and typeId={1} and renrafenUserName={2}", new object[] {sysId,typeId,CurrentLoginUser.UserName});
        }

        #endregion

    }
}
