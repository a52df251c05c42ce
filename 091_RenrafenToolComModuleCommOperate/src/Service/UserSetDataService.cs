/*
 * Serves the UserSetData rows of a sysId and typeId pair by passing each call straight to the
 * injected DAO. The DAO is registered in the constructor, so setting ToolCode on this service
 * reaches it too.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// 本地配置（UserSetData表）服务，直接交给Dao
    /// </summary>
    public class UserSetDataService : BaseService, IUserSetDataService
    {
        private readonly IUserSetDataDao _userSetDataDao;

        public UserSetDataService(IUserSetDataDao userSetDataDao)
        {
            _userSetDataDao = userSetDataDao;
            // Registration has to happen here, before any caller sets ToolCode, or the DAO misses
            // the value.
            RegisterDao(_userSetDataDao);
        }

        public IList<UserSetData> GetUserSetDataList(int sysId, int typeId)
        {
            return _userSetDataDao.GetUserSetDataList(sysId, typeId);
        }

        public void SaveUserSetDataList(IList<UserSetData> userSetDataList)
        {
            _userSetDataDao.SaveUserSetDataList(userSetDataList);
        }

        public void DeleteUserSetData(int sysId, int typeId)
        {
            _userSetDataDao.DeleteUserSetData(sysId, typeId);
        }
    }
}
