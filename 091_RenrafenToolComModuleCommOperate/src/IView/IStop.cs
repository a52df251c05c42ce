/*
 * A stoppable part that reports which StepEnum step it belongs to.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IStop
    {
        StepEnum stepEnum { get; }
        void Stop();
    }
}
