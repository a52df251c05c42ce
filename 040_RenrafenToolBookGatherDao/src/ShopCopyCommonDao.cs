/*
 * Tracks the current user's progress as OperationData step rows keyed by renrafenUserName.
 * GetLastStep and UpdateOperation both treat the row with the latest ModifyTime as the current
 * step. AddStep appends a row stamped with the present time, and ClearAllStep deletes all of the
 * user's rows in a transaction that is rolled back and rethrown on error.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.BookGather.Dao
{
   public class ShopCopyCommonDao: CommonBaseDao,IShopCopyCommonDao
    {
        /// <summary>
        /// 获取当前用户最后一步
        /// </summary>
        /// <returns>当前用户最后一步</returns>
        public OperationData GetLastStep()
        {
            var session = Session;
            // The order by clause is carried inside the where fragment, so the first entity
            // fetched is the one with the latest ModifyTime.
            return session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", CurrentLoginUser.UserName);
        }
        /// <summary>
        /// 清空当前用户操作步骤
        /// </summary>
        public void ClearAllStep()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                // Only the logged-in user's step rows are deleted, matched on renrafenUserName.
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
        /// <summary>
        /// 新增一步骤
        /// </summary>
        /// <param name="data">步骤</param>
        public void AddStep(OperationData data)
        {
            var session = Session;

            if (data != null)
            {
                // Stamping the time here is what lets the ModifyTime ordering in GetLastStep and
                // UpdateOperation find this row. A null step inserts nothing, and no transaction
                // is used.
                data.ModifyTime = DateTime.Now;
                session.Insert<OperationData>(data);
            }
          
        }
       /// <summary>
       /// 更改流程操作步骤
       /// </summary>
       /// <param name="stepEnum">步骤枚举</param>

        public void UpdateOperation(StepEnum stepEnum)
        {
            var session = Session;

            var prioStep = session.GetFristEntityByWhere<OperationData>("renrafenUserName={0} order by ModifyTime desc", CurrentLoginUser.UserName);
            var step = prioStep;
            if (step == null)
            {
                // With no earlier step, the user gets a first row with Id 1 and the chosen option,
                // and no update runs.
                step = new OperationData { RenrafenUserName = CurrentLoginUser.UserName, Option = (int)stepEnum, ModifyTime = DateTime.Now, Id = 1 };
                session.Insert<OperationData>(step);
                return;
            }
            // Example: the newest row has ModifyTime T0 and Option 2. A call with a step whose
            // value is 4 sets Option 4 and the current time, and the update targets the row whose
            // stored ModifyTime is still T0.
            DateTime lastModifyTime = step.ModifyTime;
            step.ModifyTime = DateTime.Now;
            step.Option = (int)stepEnum;
            // The update matches on user name and the row's previous time, so only the newest
            // step row of this user gets the new option and time.
            session.UpdateByWhere<OperationData>(step, "renrafenUserName={0} and ModifyTime={1}", CurrentLoginUser.UserName, lastModifyTime);
        }
    }
}
