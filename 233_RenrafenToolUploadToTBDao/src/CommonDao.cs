/*
 * Reads and writes the current user's flow state in the tool database: an older saved step record
 * and the latest operation step. Every method opens its own Session, so CommonData.ToolCode must
 * be set before any call. Rows are always filtered by the logged-in user's name.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.Tool.UploadToTB.DbEntity;
using Renrafen.Tool.UploadToTB.IDao;

namespace Renrafen.Tool.UploadToTB.Dao
{
    /// <summary>
    /// 流程信息的数据访问：当前用户在工具数据库中的旧版本流程信息(self_StepInfo)和操作步骤(operationData)
    /// </summary>
    public class CommonDao : ICommonDao
    {
        #region property

        /// <summary>
        /// 工具数据库的会话；工具编码由ToolPresenter初始化
        /// </summary>
        protected Session Session
        {
            get
            {
                // Fails fast when no tool code is set, since the connection string is looked up by
                // that code.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // A new Session is built on every access of this property; no instance is kept
                // between calls.
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(CommonData.ToolCode));
            }
        }

        #endregion

        #region method

        /// <summary>
        /// 获取旧版本保存的流程信息；没有时为null
        /// </summary>
        public Self_StepInfo GetStepInfo()
        {
            return Session.GetFristEntityByWhere<Self_StepInfo>("curUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 删除旧版本保存的流程信息
        /// </summary>
        public void DeleteStepInfo()
        {
            Session.DeleteByWhere<Self_StepInfo>("curUserName={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 获取最后一次操作步骤
        /// </summary>
        public OperationData GetLastStep()
        {
            // The ordering clause rides inside the where text, so the newest row by ModifyTime is
            // the one returned when several exist.
            return Session.GetFristEntityByWhere<OperationData>("renrafenUserName={0} order by ModifyTime desc", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 保存操作步骤：每个用户只留一条，删除旧的和插入新的在一个事务中
        /// </summary>
        public void AddStep(OperationData oparate)
        {
            if (oparate == null)
            {
                return;
            }
            // Read once into a local because each Session access makes a new one; the begin,
            // delete, insert, commit and rollback must all run on the same session.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
                oparate.ModifyTime = DateTime.Now;
                session.Insert(oparate);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw;
            }
        }

        #endregion
    }
}
