using Renrafen.ToolBox.Common;

namespace App.Browser.Service
{
    /// <summary>
    /// The contract of GatherApiService, as its callers use it.
    /// </summary>
    internal interface IAutoApiService : Renrafen.ToolBox.Common.IServiceBase
    {
        Renrafen.ToolBox.Engine.MyWebBrowser WbForAutoGetApi { get; }
    }
}
