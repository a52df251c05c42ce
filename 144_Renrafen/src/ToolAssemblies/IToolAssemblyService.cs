/*
 * Declares a service contract over IServiceBase that, for a tool id, reports a loaded flag or
 * returns a list of reflection Assembly objects.
 */
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ToolBox.Common;
                                                
namespace ToolAssemblies {
    internal interface IToolAssemblyService : Renrafen.ToolBox.Common.IServiceBase {
        bool IsLoaded(string toolId);
        System.Collections.Generic.IList<System.Reflection.Assembly> GetToolAsemblys(string toolId);
    }
}
