namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 采集步骤（sys_gatherStep）
    /// </summary>
    public class GatherStep : BaseStep
    {
    }
}
