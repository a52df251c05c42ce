/*
 * Supplies main-screen data by passing most calls straight to the injected usage DAO, reading the
 * toolbox version from configuration, and asking the pay service whether the toolbox itself is
 * subscribed. Both collaborators are set once in the constructor and shared by every call.
 */
using System.Collections.Generic;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using App.Account.Service;
using App.OrderServices;
using ToolUsageContracts;

namespace ToolCatalog
{
    /// <summary>
    /// 主界面数据服务：未读消息数、工具箱版本、工具使用记录、工具信息以及工具箱本身的订购信息
    /// </summary>
    internal class ToolCatalogService : IAccountService, IServiceBase
    {
        private IToolUsageDao toolUsageDao;
        private PayServiceBase payService;

        /// <summary>
        /// Neither argument is checked, so a null DAO or pay service fails only when a method first
        /// uses it.
        /// </summary>
        public ToolCatalogService(IToolUsageDao usageDao, PayServiceBase service)
        {
            toolUsageDao = usageDao;
            payService = service;
        }

        public int GetNotReadMsgCount()
        {
            return toolUsageDao.GetNotReadMsgCount();
        }

        /// <summary>
        /// The version is the configured current version of the toolbox (AppConfig/Basic/CurVer);
        /// the main version is its first two parts.
        /// </summary>
        public string GetMainVer(out string ver)
        {
            // The null fallback keeps Split from throwing when the setting is missing, and an
            // empty version comes back as is.
            ver = AppConfig.GetConfig("AppConfig", "Basic", "CurVer") ?? string.Empty;
            string[] parts = ver.Split('.');
            // For example, "3.2.1" gives "3.2", while "3" has one part and is returned unchanged.
            if (parts.Length >= 2)
            {
                return parts[0] + "." + parts[1];
            }
            return ver;
        }

        public bool UseToolEver()
        {
            return toolUsageDao.UseToolEver();
        }

        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return toolUsageDao.GetToolByCode(toolCode);
        }

        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return toolUsageDao.GetRelToolsByCode(toolCode);
        }

        public void UpdateUseNumer(string toolCode)
        {
            toolUsageDao.UpdateUseNumer(toolCode);
        }

        /// <summary>
        /// Asks the user service for the toolbox's own service (ToolServer.MainCode). Only a
        /// verified answer with an expiry date counts as subscribed.
        /// </summary>
        public bool GetToolBoxOrderInfo(out string exparyDate, out int exparyDay)
        {
            // The out values are set before the call, so every false return leaves an empty date
            // and zero days.
            exparyDate = string.Empty;
            exparyDay = 0;
            GetUserServiceResponse response = payService.GetUserService(ToolServer.MainCode, false);
            // Null is tested first, so the later checks never read properties of a missing
            // response.
            if (response == null || response.IsError || !response.VerifyCodeIsRight || string.IsNullOrEmpty(response.ExpiryDate))
            {
                return false;
            }
            exparyDate = response.ExpiryDate;
            exparyDay = DataConvert.ToInt(response.ExpiryDay);
            return true;
        }

        public void UpdateOftenTools()
        {
            toolUsageDao.UpdateOftenTools();
        }
    }
}
