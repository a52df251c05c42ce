/*
 * Passes user settings, keyed by a sysId and typeId pair, straight through to IUserSetDataService
 * for reading, saving and deleting, and adds no logic of its own.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.Snatch.IPresenter;

namespace Renrafen.Tool.Snatch.Presenter
{
    public class WangWangKeyWorkPresenter : IWangWangKeyWorkPresenter
    {
        private IUserSetDataService _userSetDataService;
        /// <summary>
        /// Sets the service's ToolCode once here, so every later call runs with the value
        /// CommonData.ToolCode held at construction.
        /// </summary>
        public WangWangKeyWorkPresenter(IUserSetDataService userSetDataService)
        {
            _userSetDataService = userSetDataService;
            _userSetDataService.ToolCode = CommonData.ToolCode;
        }


        public IList<UserSetData> GetUserSetDataList(int sysId, int typeId)
        {
            return _userSetDataService.GetUserSetDataList(sysId, typeId);
        }

        public void SaveUserSetDataList(IList<UserSetData> userSetDataList)
        {
            _userSetDataService.SaveUserSetDataList(userSetDataList);
        }

        public void DeleteUserSetData(int sysId, int typeId)
        {
            _userSetDataService.DeleteUserSetData(sysId, typeId);
        }
    }
}
