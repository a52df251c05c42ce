/*
 * Factory that creates a new BaseGather for the given system id on every call.
 */
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class GatherFactory : BaseOperaterFactory
    {
        public override BaseOperater GetBaseOperater(int sysId)
        {
            BaseOperater ope;
            ope = new BaseGather(sysId);
            return ope;
        }
    }
}
