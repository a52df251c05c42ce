/*
 * Factory that creates a new BaseUploader for the given system id on every call.
 */
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class UploaderFactory : BaseOperaterFactory
    {
        public override BaseOperater GetBaseOperater(int sysId)
        {
            BaseOperater ope;
            ope = new BaseUploader(sysId);
            return ope;
        }
    }
}
