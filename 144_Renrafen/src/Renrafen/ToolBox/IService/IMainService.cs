/*
 * Declares queries and updates keyed by a tool code string, an unread message count, and two
 * methods that hand back extra results through out parameters alongside their return value.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface IMainService : IServiceBase
    {
        int GetNotReadMsgCount();

        string GetMainVer(out string ver);

        bool UseToolEver();

        Tool_productsInfo GetToolByCode(string toolCode);

        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        void UpdateUseNumer(string toolCode);

        bool GetToolBoxOrderInfo(out string exparyDate, out int exparyDay);

        void UpdateOftenTools();
    }
}
