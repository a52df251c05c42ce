/*
 * Passes condition-setting calls straight through to an injected DAO: reading the list of items
 * waiting for download, and saving them. The service keeps no state besides the DAO reference
 * given to its constructor.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.SnatchPicture.Service
{
    public class ConditionsSettingService : IConditionsSettingService, IServiceBase
    {
        private IConditionsSettingDao _conditionsSettingDao;
        public ConditionsSettingService(IConditionsSettingDao conditionsSettingDao)
        {
            _conditionsSettingDao = conditionsSettingDao;
        }

        #region IConditionsSettingService 成员

        public IList<Sp_waitDownloadItem> GetSpwaitDownloadItemList()
        {
            return _conditionsSettingDao.GetSpwaitDownloadItemList();
        }

        /// <summary>
        /// 保存待下载项
        /// </summary>
        public void UpdateWaitDownloadItem()
        {
            // It takes no arguments, so what gets saved is decided entirely inside the DAO.
            _conditionsSettingDao.UpdateWaitDownloadItem();
        }
        #endregion
    }
}
