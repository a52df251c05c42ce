/*
 * Stores and reads the current user's step progress as OperationData rows, filtered by
 * renrafenUserName and ordered by ModifyTime. Reading and updating both pick the row with the
 * newest ModifyTime. New rows are stamped with the current time, and clearing deletes all of the
 * user's rows inside one transaction.
 */
using System;
using Renrafen.Tool.ShopCopy.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.Dao
{
    public class ShopCopyCommonDao : CommonBaseDao, IShopCopyCommonDao, IDaoBase
    {
        public OperationData GetLastStep()
        {
            var session = Session;
            // The ORDER BY is appended to the where text, so the first match returned is the
            // user's most recent step.
            return session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", CurrentLoginUser.UserName);
        }
        public void ClearAllStep()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}",CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                // The error is logged before the rollback and is then rethrown to the caller.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
        public void AddStep(OperationData data)
        {
            var session = Session;
            // A null argument is ignored with no error; otherwise the caller's ModifyTime is
            // replaced with the current time.
            if (data != null)
            {
                data.ModifyTime = DateTime.Now;
                session.Insert<OperationData>(data);                
            }

        }
        public void UpdateOperation(StepEnum stepEnum)
        {
            var session = Session;
            OperationData entity = session.GetFristEntityByWhere<OperationData>("renrafenUserName={0} order by ModifyTime desc", CurrentLoginUser.UserName);
            // A user with no step row yet gets a new row inserted instead of an update.
            if (entity == null)
            {
                entity = new OperationData();
                entity.RenrafenUserName = CurrentLoginUser.UserName;
                entity.Option = (int)stepEnum;
                entity.ModifyTime = DateTime.Now;
                session.Insert<OperationData>(entity);
            }
            else
            {
                // The old time must be saved before it is overwritten, because the update's where
                // clause finds the row by it. Example: a row stamped 10:00 with option 2, updated
                // at 10:05 to step 3, is matched by ModifyTime 10:00 and becomes option 3 at
                // 10:05.
                DateTime lastModifyTime = entity.ModifyTime;
                entity.ModifyTime = DateTime.Now;
                entity.Option = (int)stepEnum;
                // The update matches on user name and the row's previous time, so only the newest
                // step row of this user gets the new option and time.
                session.UpdateByWhere<OperationData>(entity, "renrafenUserName={0} and ModifyTime={1}", CurrentLoginUser.UserName, lastModifyTime);
            }
        }
    }
}
