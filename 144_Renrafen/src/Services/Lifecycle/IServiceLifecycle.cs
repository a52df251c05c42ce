using Renrafen.ToolBox.Common;

namespace Services.Lifecycle
{
    /// <summary>
    /// The main window's base service: started first when the main window opens.
    /// </summary>
    internal interface IServiceLifecycle : IServiceBase
    {
        void Start();

        void Stop();
    }
}
