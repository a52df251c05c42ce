/*
 * Tool operation handed to ToolInfo.Intial at initialization; its LastStep and ReStart overrides
 * do nothing.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.Training.Presenter
{
    public class SnatchOperate:ToolOperate
    {
        public override void LastStep()
        {
        }

        public override void ReStart()
        {
        }
    }
}
