/*
 * Migrates a legacy step-info record into the operation log, so that tool state saved as
 * Self_StepInfo is carried into an OperationData entry. CompatibleVersion reads the step info
 * through the DAO and stops if there is none or if an operation record already exists. If reading
 * the operation log fails, it repairs the schema and goes on. It then builds an operation from the
 * step fields. The record is added and the step info deleted only when the export system maps to a
 * nonzero action, so unmatched step info stays in place.
 */
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.TransPackage.DbEntity;


namespace Renrafen.Tool.TransPackage.Service
{
    /// <summary>
    /// 公共业务实现
    /// </summary>
    public class CommonService : ICommonService
    {
        private ICommonDao _commonDao;

        public CommonService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }

        #region 兼容版本升级
        /// <summary>
        /// 兼容版本升级
        /// </summary>
        public void CompatibleVersion(string dbConnString, string updateXmlSql)
        {
            try
            {
                // A null result means there is no step-info record, so there is nothing to
                // migrate.
                Self_StepInfo stepInfo = _commonDao.GetStepInfo();
                //1、无记录表时，跳过
                if (stepInfo == null)
                {
                    return;
                }

                //2、有记录表，没有操作记录时才兼容版本
                Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData lastOperation = null;

                try
                {
                    // Any existing operation means the operation log is already in use, so
                    // returning here keeps the migration from running twice.
                    lastOperation = _commonDao.GetLastStep();
                    if (lastOperation != null)
                    {
                        return;
                    }
                }
                catch //读取操作记录失败时，修复数据库结构
                {
                    // A failure reading the operation log is treated as an outdated schema. The
                    // schema is rebuilt from updateXmlSql and migration continues.
                    ToolServer.UpgradeToolDb.RepaireToolDbSchema(dbConnString, updateXmlSql);
                }

                lastOperation = new Renrafen.Tool.ComModule.CommOperate.DbEntity.OperationData();

                // Step numbers above 2 shift up by one: a ProgressStep of 2 stays 2, and a
                // ProgressStep of 3 becomes an Option of 4.
                lastOperation.Option = stepInfo.ProgressStep <= 2 ? stepInfo.ProgressStep : stepInfo.ProgressStep + 1;
                lastOperation.FilePath = stepInfo.Exportfilename;
                lastOperation.PhotoPath = stepInfo.Exportphotopath;
                lastOperation.ShopId = stepInfo.ShopId;
                lastOperation.ShopName = stepInfo.ShopName;
                lastOperation.RenrafenUserName = stepInfo.Curusername;
                lastOperation.SysId = stepInfo.Exportsys;
                lastOperation.ExportSuccessCnt = stepInfo.Exportsuccesscnt;
                // The source count is rebuilt as successes plus failures, so 8 exported and 2
                // failed gives 10.
                lastOperation.SourceFileRecordCnt = stepInfo.Exportsuccesscnt + stepInfo.ExportFailureCnt;

                // The action code comes from Exportsys and from whether ShopId is 0. System 1
                // gives 2 (no shop) or 4, system 2 gives 1 or 3, and any other system leaves 0, so
                // nothing is written.
                int optionStatus = 0;

                if (stepInfo.Exportsys == 1)
                {
                    if (stepInfo.ShopId == 0)
                    {
                        optionStatus = 2;
                    }
                    else
                    {
                        optionStatus = 4;
                    }
                }
                else if (stepInfo.Exportsys == 2)
                {
                    if (stepInfo.ShopId == 0)
                    {
                        optionStatus = 1;
                    }
                    else
                    {
                        optionStatus = 3;
                    }
                }

                lastOperation.Action = optionStatus;

                lastOperation.ModifyTime = System.DateTime.Now;

                //更新上一步操作
                if (optionStatus > 0)
                {
                    // The operation is added before the step info is deleted, so if AddStep
                    // throws, the step info is still there for the next attempt.
                    _commonDao.AddStep(lastOperation);
                    _commonDao.DeleteStepInfo();
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged and then passed on to the caller.
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion
    }
}
