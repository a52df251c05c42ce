/*
 * Converts an integer operation code into a StepEnum, falling back to StepEnum.None if the
 * conversion throws.
 */
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.DbEntity
{
    public class TransStepInfo
    {
        #region 转换对象
        public StepEnum GetStepEnum(int operation)
        {
            StepEnum objStep = StepEnum.None;
            try
            {
                // A number with no named member is cast as is.
                objStep = (StepEnum)operation;
            }
            catch
            {
                //赋初值
                objStep = StepEnum.None;
            }
            return objStep;
        }
        #endregion
    }
}
