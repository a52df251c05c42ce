/*
 * Decides whether a tool's trial prompt shows, and gives payment URLs.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    public interface ITryUseService : ICommonServiceBase
    {
        /// <summary>
        /// The out entity is the type that ITryUseView.ShowUseDialog accepts.
        /// </summary>
        bool IsShowTryUse(String toolCode, out TryUseViewEntity tryUseViewEntity);

        string GetPayUrl(string serviceCode );
    }
}
