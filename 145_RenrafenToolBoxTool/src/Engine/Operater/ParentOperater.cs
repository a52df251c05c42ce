using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Properties
{
    /// <summary>
    /// 工具箱的操作者：the base of the toolbox's gatherer and uploader (BaseGather, BaseUploader);
    /// the engine's hooks and the run's state come from BaseOperater
    /// </summary>
    public class ParentOperater : BaseOperater
    {
        public ParentOperater(int sysId)
            : base(sysId)
        {
        }
    }
}
