using Renrafen.ToolBox.Common;

namespace SsfxServices
{
    /// <summary>
    /// The SSFX API service under the name ServiceRegister registers: the ItemService of App.SsfxItems.
    /// </summary>
    internal class SsfxApiService : App.SsfxItems.ItemService, SsfxApiContracts.ISsfxApiService, IServiceBase
    {
    }
}
