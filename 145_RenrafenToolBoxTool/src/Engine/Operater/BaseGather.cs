/*
 * Gather operator that sends custom data gathering to an overridable hook, and exposes the current
 * operation and step cast to their gather types.
 */
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool.Properties;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class BaseGather : ParentOperater
    {
        public BaseGather(int sysId)
            : base(sysId)
        {

        }

        /// <summary>
        /// Sealed, so subclasses extend only VtGatherDataCustom. A null content returns at once
        /// without calling the hook.
        /// </summary>
        protected sealed override void GatherDataCustom(OperateContent content)
        {
            if (content == null)
            {
                return;
            }
            string code = content.Code;
            VtGatherDataCustom(content);
        }

        /// <summary>
        /// The default hook throws SysEngineException naming the content's Name and Code, so any
        /// content that needs special gathering must be handled by an override.
        /// </summary>
        protected virtual void VtGatherDataCustom(OperateContent content)
        {
            throw new SysEngineException(OpeTypeEnum.NONE, "未定义" + content.Name + "(" + content.Code + ")" + "的特殊采集方法");
        }

        /// <summary>
        /// Direct cast, so a current operation that is not a GatherOperate throws
        /// InvalidCastException; only a missing operation gives null.
        /// </summary>
        protected GatherOperate CurGatherOpe
        {
            get
            {
                BaseOperate ope = CurOpe;
                if (ope != null)
                {
                    return (GatherOperate)ope;
                }
                return null;
            }
        }

        protected GatherStep CurGatherStep
        {
            get
            {
                BaseStep step = CurStep;
                if (step != null)
                {
                    return (GatherStep)step;
                }
                return null;
            }
        }
    }
}
