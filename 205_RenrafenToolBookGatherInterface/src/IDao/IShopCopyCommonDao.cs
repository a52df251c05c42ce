/*
 * Tracks the tool's operation steps as OperationData: reads the last step, adds one, sets the
 * current step to a StepEnum value, or clears them all.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ShopCopyCommonDao
    /// </summary>
    public interface IShopCopyCommonDao : IDaoBase
    {
        OperationData GetLastStep();

        void ClearAllStep();

        void AddStep(OperationData data);

        void UpdateOperation(StepEnum stepEnum);
    }
}
