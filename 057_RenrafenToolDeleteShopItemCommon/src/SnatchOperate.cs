/*
 * Derives from ToolOperate and overrides LastStep and ReStart with empty bodies, so both calls do
 * nothing on this type.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.DeleteShopItem.Common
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
