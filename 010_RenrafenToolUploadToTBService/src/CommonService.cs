/*
 * Converts a leftover step record from the older step-info table into a new OperationData row,
 * then deletes the old record. Nothing happens when no old step info exists, or when a last step
 * is already stored. If reading the last step throws, the tool database schema is repaired first
 * and the conversion still goes ahead. Any other exception is logged and rethrown to the caller.
 */
using System;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadToTB.DbEntity;

namespace Renrafen.Tool.UploadToTB.Service
{
    public class CommonService : ICommonService
    {
        private ICommonDao _commonDao;
        public CommonService(ICommonDao commonDao)
        {
            _commonDao = commonDao;
        }

        /// <summary>
        /// dbConnString and updateXmlSql are used only on the schema-repair path, so they can go
        /// unused on most calls.
        /// </summary>
        public void CompatibleVersion(string dbConnString, string updateXmlSql)
        {
            try
            {
                Self_StepInfo stepInfo = _commonDao.GetStepInfo();
                if (stepInfo == null)
                {
                    return;
                }

                OperationData operationData = null;
                try
                {
                    operationData = _commonDao.GetLastStep();
                    if (operationData != null)
                    {
                        return;
                    }
                }
                catch
                {
                    // Any exception from GetLastStep is treated as a schema mismatch. The schema
                    // is repaired in place, and the conversion continues with operationData still
                    // null.
                    ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(dbConnString, updateXmlSql);
                }

                operationData = new OperationData();
                // Steps up to 2 keep their number and later steps move up by one: ProgressStep 2
                // gives Option 2, and ProgressStep 3 gives Option 4.
                operationData.Option = stepInfo.ProgressStep <= 2 ? stepInfo.ProgressStep : (stepInfo.ProgressStep + 1);
                operationData.FilePath = stepInfo.Exportfilename;

                operationData.PhotoPath = stepInfo.Exportphotopath;
                operationData.ShopId = stepInfo.ShopId;
                operationData.ShopName = stepInfo.ShopName;
                operationData.RenrafenUserName = stepInfo.Curusername;

                operationData.SysId = stepInfo.Exportsys;
                operationData.ExportSuccessCnt = stepInfo.Exportsuccesscnt;
                // The source record count is success plus failure, for example 8 + 2 = 10.
                operationData.SourceFileRecordCnt = stepInfo.Exportsuccesscnt + stepInfo.ExportFailureCnt;

                // Exportsys 1 maps to action 2 without a shop (ShopId 0) or 4 with one. Exportsys
                // 2 maps to 1 or 3 the same way. Any other value leaves action at 0.
                int action = 0;
                if (stepInfo.Exportsys == 1)
                {
                    if (stepInfo.ShopId == 0)
                    {
                        action = 2;
                    }
                    else
                    {
                        action = 4;
                    }
                }
                else if (stepInfo.Exportsys == 2)
                {
                    if (stepInfo.ShopId == 0)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 3;
                    }
                }

                operationData.Action = action;

                operationData.ModifyTime = DateTime.Now;

                // With action 0, nothing is written and the old step info is kept, so every later
                // call reaches this point again.
                if (action > 0)
                {
                    _commonDao.AddStep(operationData);
                    _commonDao.DeleteStepInfo();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }
        }
    }
}
