/*
 * Runs a delegate under a progress-bar window. Each call creates a fresh ExcuteUseProgessBarForm,
 * passes the task name, delegate and arguments to Start, and returns Start's result as an object,
 * which the caller casts back.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.Common
{
    public class ExcuteUseProgessBar
    {
        public static object Excute(string taskName, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            ExcuteUseProgessBarForm frm = new ExcuteUseProgessBarForm();
            return frm.Start(taskName, excuteDelegate, parms);
        }
        /// <summary>
        /// Same as the first overload, but it also forwards an interval to Start.
        /// </summary>
        public static object Excute(string taskName, int interval, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            ExcuteUseProgessBarForm frm = new ExcuteUseProgessBarForm();
            return frm.Start(taskName, interval, excuteDelegate, parms);
        }
    }
}
