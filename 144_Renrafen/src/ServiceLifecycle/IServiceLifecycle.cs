/*
 * Declares a service contract over IServiceBase with parameterless Start and Stop calls.
 */
using Renrafen.ToolBox.Common;
                                                
namespace ServiceLifecycle {
    internal interface IServiceLifecycle : Renrafen.ToolBox.Common.IServiceBase {
        void Start();
        void Stop();
    }
}
