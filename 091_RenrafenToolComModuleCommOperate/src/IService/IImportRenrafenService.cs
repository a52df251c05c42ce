/*
 * Contract for starting an import from a database file for one shop.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    public interface IImportRenrafenService : ICommonServiceBase
    {
        string StartImportRenrafen(string dbPathStr, int shopId);
    }
}
