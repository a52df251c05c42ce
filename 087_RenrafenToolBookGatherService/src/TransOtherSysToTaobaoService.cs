/*
 * Converts downloaded book detail items into items for platform SysId 1 on the calling thread and
 * saves each result through the trans DAO. TransDetail raises progressChangedInitialization once
 * with the total. It then raises progressChangedEventHander after every source item, successful or
 * not. CommonData.isTransTaobaoSuccess stays false for the whole run and is set back to true in a
 * finally block, even when the run ends by exception.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 把下载到的图书转换成淘宝的商品（sysId=1），在调用的线程中进行；进行中 CommonData.isTransTaobaoSuccess 为 false
    /// </summary>
    public class TransOtherSysToTaobaoService : ITransOtherSysToTaobaoService, IServiceBase
    {
        /// <summary>
        /// Platform id used for both the default-value lookup and TransDetailHelper.Convert; it
        /// must stay equal to the sysId 1 given in the class summary.
        /// </summary>
        private const int SysId = 1;

        private ITransOtherSysToTaobaoDao _transDao;

        private IExportDefaultValueDao _exportDefaultValueDao;

        public event ProgressChangedEventHandler progressChangedEventHander;

        public event ProgressChangedInitialization progressChangedInitialization;

        public TransOtherSysToTaobaoService(ITransOtherSysToTaobaoDao transDao, IExportDefaultValueDao exportDefaultValueDao)
        {
            _transDao = transDao;
            _exportDefaultValueDao = exportDefaultValueDao;
            // Assigned before any GetList call, so ISBN lookups run under the CommonData.ToolCode
            // value current at construction.
            _exportDefaultValueDao.ToolCode = CommonData.ToolCode;
        }

        public void TransDetail(IList<TransDetailItemEntity> transDetailList)
        {
            // Set outside the try so the flag reads false from the very start of the run until the
            // finally block resets it.
            CommonData.isTransTaobaoSuccess = false;
            try
            {
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                // The maximum is the full input count, failed and null conversions included; an
                // empty list yields 0 and no per-item events.
                viewEntity.MaxValue = transDetailList.Count;
                viewEntity.TaskInfo = "正在转换淘宝商品详情";
                viewEntity.ProgressInfo = string.Empty;
                if (progressChangedInitialization != null)
                {
                    progressChangedInitialization(viewEntity);
                }
                // Fetched once before the loop; every item is converted with the same default
                // values.
                Sp_exportDefaultValueItem defaultValue = _transDao.GetSpexportDefaultValueItem(SysId);
                int successCount = 0;
                foreach (TransDetailItemEntity source in transDetailList)
                {
                    try
                    {
                        Sp_importDefaultValueItem importValue = null;
                        // Without an SpItem or with an empty ISBN there is no lookup, and the item
                        // is converted with importValue left null.
                        if (source.SpItem != null && !string.IsNullOrEmpty(source.SpItem.ISBN))
                        {
                            IList<Sp_importDefaultValueItem> importList = _exportDefaultValueDao.GetList(source.SpItem.ISBN);
                            // Takes only the first import row found for the ISBN; any others are
                            // ignored.
                            importValue = importList.Count > 0 ? importList[0] : null;
                        }
                        TransDetailItemEntity target = TransDetailHelper.Convert(source, SysId, defaultValue, importValue);
                        // A null conversion is skipped without saving, and successCount stays
                        // unchanged.
                        if (target != null)
                        {
                            _transDao.SaveDetailItem(target);
                            successCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged per item and the loop continues, so later items still
                        // get converted.
                        Log.WriteLog("转换淘宝商品出错", ex);
                    }
                    // Counts every processed item; e.g. 4 items with 1 failure finish at CurValue
                    // 4 and report 3 converted.
                    viewEntity.CurValue++;
                    viewEntity.ProgressInfo = "共" + viewEntity.MaxValue + "个商品，已转换" + successCount + "个";
                    if (progressChangedEventHander != null)
                    {
                        progressChangedEventHander(viewEntity);
                    }
                }
            }
            finally
            {
                // Runs even if the default-value lookup or an event handler throws, so true only
                // marks the end of the run.
                CommonData.isTransTaobaoSuccess = true;
            }
        }
    }
}
