using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace App.Account.Service
{
    /// <summary>
    /// Data for the main window and the tool host: unread messages, the toolbox version, tool
    /// usage, the tool records and the toolbox's own subscription.
    /// </summary>
    internal interface IAccountService : IServiceBase
    {
        int GetNotReadMsgCount();

        /// <summary>
        /// Returns the main version (major.minor) and passes the full version out through ver.
        /// </summary>
        string GetMainVer(out string ver);

        bool UseToolEver();

        Tool_productsInfo GetToolByCode(string toolCode);

        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        void UpdateUseNumer(string toolCode);

        /// <summary>
        /// True when the toolbox is subscribed; its expiry comes back as a date and as a count of days.
        /// </summary>
        bool GetToolBoxOrderInfo(out string exparyDate, out int exparyDay);

        void UpdateOftenTools();
    }
}
