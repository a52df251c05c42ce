using Renrafen.ToolBox.Common;

namespace App.Error.Service
{
    /// <summary>
    /// The contract of ToolErrorReporter, as its callers use it.
    /// </summary>
    internal interface IClientService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.Dictionary<string, string> GetAllClientTool();
        void SendErrorInfo(System.Exception o, string aa);
        string GetLatestUseTool();
    }
}
