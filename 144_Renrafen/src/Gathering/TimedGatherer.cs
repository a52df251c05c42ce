/*
 * Runs a timer-driven gather step. When isGathering is off, each tick is handed to the base class
 * tick. When it is on, an exception thrown in the tick body is stored in lastError and the flag is
 * cleared.
 */
using System;
namespace Gathering
{
    internal class TimedGatherer : Renrafen.ToolBox.Tool.Engine.Operater.BaseGather
    {
        private bool isGathering;

        private Exception lastError;

        public TimedGatherer()
              : base(7)
        {
            isGathering = false;
            lastError = null;
        }

        /// <summary>
        /// 采集服务的计时器事件
        /// </summary>
        protected override void VtTimerTick()
        {
            if (!isGathering)
            {
                base.VtTimerTick();
                return;
            }
            try
            {
            }
            catch (Exception ex)
            {
                // Clearing the flag makes later ticks go back to the base handler; lastError keeps
                // the failure.
                lastError = ex;
                isGathering = false;
            }
        }
    }
}
