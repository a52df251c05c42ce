/*
 * Service contract with a paired Start and Stop on top of IServiceBase.
 */
namespace App.BackgroundServices
{
    using Renrafen.ToolBox.Common;

    internal interface IBackgroundService : IServiceBase
    {
        void Start();
        void Stop();
    }
}
