using Renrafen.ToolBox.Common;

namespace OftenToolServices
{
    /// <summary>
    /// The often-used-tools service under the name ServiceRegister registers: the service of
    /// OftenTools.
    /// </summary>
    internal class OftenToolService : OftenTools.OftenToolService, OftenToolsService.IOftenToolService, IServiceBase
    {
        public OftenToolService(OftenToolContracts.IOftenToolDao logicEngine)
            : base(logicEngine)
        {
        }
    }
}
