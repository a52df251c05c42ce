/*
 * Abstract base for the per-tool operate objects that ToolInfo registers and returns.
 */
namespace Renrafen.Tool.QuaveZa.Common
{
    public abstract class ToolOperate
    {
        public abstract void LastStep();

        public abstract void ReStart();
    }
}
