namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 采集操作（sys_gatherOperate）
    /// </summary>
    public class GatherOperate : BaseOperate
    {
    }
}
