/*
 * Declares data access shared by the supply of goods tool: create, update, read and delete the
 * Self_StepInfo record, run a bulk delete, add and list transfer records, insert upload task
 * details, and read, add or clear OperationData steps.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.IDao
{
    /// <summary>
    /// 流程信息、操作步骤和商品数据的公共数据接口
    /// </summary>
    public interface ICommonDao
    {
        void AddEmpty();

        void Update(Self_StepInfo stepInfo);

        Self_StepInfo GetLastSelfStepInfo();

        Self_StepInfo GetStepInfo();

        void DeleteStepInfo();

        /// <summary>
        /// 删除当前用户的全部商品和流程信息
        /// </summary>
        void DeleteAllData();

        void AddTransferRecord();

        IList<Sp_transferRecord> GettransferedList();

        void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailList);

        OperationData GetLastStep();

        void AddStep(OperationData oparate);

        void ClearAllStep();
    }
}
