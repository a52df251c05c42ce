/*
 * Declares the data access contract used for the step data in the transfer package tool. It covers
 * the Self_StepInfo rows, the transfer records, inserting upload task details, and the
 * OperationData steps. Implementations come from IDaoBase.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IDao
{
    /// <summary>
    /// 公共数据访问接口：流程信息、操作步骤、转换记录
    /// </summary>
    public interface ICommonDao : IDaoBase
    {
        void AddEmpty();

        void Update(Self_StepInfo stepInfo);

        Self_StepInfo GetLastSelfStepInfo();

        Self_StepInfo GetStepInfo();

        void DeleteStepInfo();

        void DeleteAllData();

        void AddTransferRecord();

        IList<Sp_transferRecord> GettransferedList();

        void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailList);

        /// <summary>
        /// GetLastStep, AddStep and ClearAllStep work on OperationData, while the members above
        /// work on Self_StepInfo.
        /// </summary>
        OperationData GetLastStep();

        void AddStep(OperationData oparate);

        void ClearAllStep();
    }
}
