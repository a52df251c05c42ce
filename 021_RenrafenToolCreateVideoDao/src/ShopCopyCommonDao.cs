/*
 * Keeps a per-user log of OperationData step rows under renrafenUserName, where the row with the
 * latest ModifyTime is the user's current step. Steps are appended with the current time, read
 * back newest first, rewritten in place for the latest row, or cleared in one transaction.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Dao
{
    public class ShopCopyCommonDao : CommonBaseDao, IShopCopyCommonDao
    {
        public OperationData GetLastStep()
        {
            // The descending order makes the first match the latest step.
            return Session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", CurrentLoginUser.UserName);
        }

        public void ClearAllStep()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Logs, rolls back the delete, then rethrows so callers still see the failure.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        public void AddStep(OperationData data)
        {
            var session = this.Session;
            if (data != null)
            {
                // A null argument is ignored; otherwise ModifyTime is set to now, which makes the
                // new row the newest for GetLastStep.
                data.ModifyTime = DateTime.Now;
                session.Insert<OperationData>(data);
            }
        }
        public void UpdateOperation(CreateStepEnum stepEnum)
        {
            var session = this.Session;
            var operationData = session.GetFristEntityByWhere<OperationData>("renrafenUserName={0} order by ModifyTime desc", CurrentLoginUser.UserName);
            // A user with no step yet gets a first row instead of an update.
            if (operationData == null)
            {
                var data = new OperationData
                {
                    RenrafenUserName = CurrentLoginUser.UserName,
                    Option = (int)stepEnum,
                    ModifyTime = DateTime.Now
                };
                operationData = data;
                session.Insert<OperationData>(operationData);
                return;
            }
            // Saved before ModifyTime changes, because the update condition needs the old value.
            DateTime lastModifyTime = operationData.ModifyTime;
            operationData.ModifyTime = DateTime.Now;
            operationData.Option = (int)stepEnum;
            // The update matches on user name and the row's previous time, so only the newest
            // step row of this user gets the new step and time.
            session.UpdateByWhere<OperationData>(operationData, "renrafenUserName={0} and ModifyTime={1}", CurrentLoginUser.UserName, lastModifyTime);
        }
    }
}
