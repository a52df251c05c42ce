/*
 * Service contract for the stored operation step: read the last StepEnum, record a new one with
 * UpdateOperation, or delete the stored operation data.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 操作步骤
    /// </summary>
    public interface IShopCopyCommonService : IServiceBase
    {
        void DeleteOperateData();

        StepEnum GetLastStep();

        void UpdateOperation(StepEnum stepEnum);
    }
}
