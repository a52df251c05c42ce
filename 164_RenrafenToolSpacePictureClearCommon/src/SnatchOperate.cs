/*
 * Implements the shared step operations as empty methods, so going back and restarting do nothing.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.SpacePictureClear.Common
{
    /// <summary>
    /// 工具的步骤操作：清理工具没有可继续的向导步骤，上一步和重新开始都不做任何事
    /// </summary>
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
