using Renrafen.ToolBox.Common;

namespace Dao.LatestTool
{
    /// <summary>
    /// The contract of ClientToolDao, as its callers use it.
    /// </summary>
    internal interface ILatestToolDao : Renrafen.ToolBox.Common.IDaoBase
    {
        void UploadErrInfo(string strErrorInfo);
        Renrafen.ToolBox.DbEntity.Tool_latestUse GetLatestUseTool();
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> GetAllClientTool();
    }
}
