/*
 * Supplies a ToolOperate subclass whose LastStep and ReStart overrides do nothing when called.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.GatherSortBrand.Common
{
    public class SnatchOperate : ToolOperate
    {
        public override void LastStep()
        {
        }

        public override void ReStart()
        {
        }
    }
}
