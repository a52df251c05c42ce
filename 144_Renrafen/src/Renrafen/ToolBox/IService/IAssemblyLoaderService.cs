/*
 * Declares tool assembly loading on IServiceBase: a loaded check, and the list of Assembly objects
 * for a tool code.
 */
#region

using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Reflection;

#endregion

namespace Renrafen.ToolBox.IService
{
    internal interface IAssemblyLoaderService : IServiceBase
    {
        bool IsLoaded(string toolCode);

        IList<Assembly> GetToolAsemblys(string toolCode);
    }
}
