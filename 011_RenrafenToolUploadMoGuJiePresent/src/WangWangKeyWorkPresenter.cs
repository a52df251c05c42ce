/*
 * Presenter that reads, saves and deletes user configuration records keyed by a sysId and typeId
 * pair, passing each call straight to the injected user-set-data service.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class WangWangKeyWorkPresenter : IWangWangKeyWorkPresenter
    {
        private IUserSetDataService _userSetDataService;
        
        /// <summary>
        /// The tool code is set on the service once here, before any read, save or delete goes
        /// through it.
        /// </summary>
        public WangWangKeyWorkPresenter(IUserSetDataService userSetDataService)
        {
            _userSetDataService = userSetDataService;
            _userSetDataService.ToolCode = CommonData.ToolCode;
        }

        #region IWangWangKeyWorkPresenter 成员

        public IList<UserSetData> GetUserSetDataList(int sysId, int typeId)
        {
            return _userSetDataService.GetUserSetDataList(sysId, typeId);
        }
        /// <summary>
        /// The list goes to the service exactly as given; nothing is filtered or checked here.
        /// </summary>
        public void SaveUserSetDataList(IList<UserSetData> userSetDataList)
        {
            _userSetDataService.SaveUserSetDataList(userSetDataList);
        }

        /// <summary>
        /// 删除用户配置数据
        /// </summary>
        public void DeleteUserSetData(int sysId, int typeId)
        {
            _userSetDataService.DeleteUserSetData(sysId, typeId);
        }
        #endregion
    }
}
