/*
 * Declares a service contract over IServiceBase with parameterless Start and Stop, the same
 * members as IServiceLifecycle.
 */
using Renrafen.ToolBox.Common;
                                                
namespace ServiceRunner {
    internal interface IServiceRunner : Renrafen.ToolBox.Common.IServiceBase {
        void Start();
        void Stop();
    }
}
