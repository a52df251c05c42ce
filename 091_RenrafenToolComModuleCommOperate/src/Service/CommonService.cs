/*
 * Coordinates item-transfer bookkeeping on top of a single ICommonDao: it rewrites stored item
 * content, records transfers, reports migrated item counts and per-action statistics to remote
 * services, and archives transfer records into history. Most public methods forward straight to
 * the DAO. The real logic lives in UpdateContent, which transforms stored descriptions, and in
 * InserntHistoryDataAndSendMsg, which reads the current transfer records, attempts one usage
 * report and then copies the records to history. UpdateDataNum is only reached from that report
 * step. ToolCode, UserService, CurrentLoginUser and Log are not declared here; they select
 * behaviour or supply identity and logging for those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class CommonService : BaseService, ICommonService
    {
        private ICommonDao _commonDao;
        /// <summary>
        /// Also hands the same DAO instance to RegisterDao from BaseService.
        /// </summary>
        public CommonService(ICommonDao commonDao)
        {
            this._commonDao = commonDao;
            this.RegisterDao(_commonDao);
        }

        public void AddTransferRecord(int sysId, int shopId, out bool sameSysIdWithTarget, out List<int> itemIdList)
        {
             _commonDao.AddTransferRecord(sysId, shopId, out  sameSysIdWithTarget, out  itemIdList);
        }

        public bool AllItemIsSameSys()
        {
            return _commonDao.AllItemIsSameSys();
        }

        /// <summary>
        /// A null or empty list returns before the DAO is touched. For each fetched row with
        /// non-empty text, the text is rewritten and saved back by item id, while null rows and
        /// rows with empty content are left as they are. ToolCode picks the rewrite and is compared
        /// through ToUpper, so both "TransPackage" and "TRANSPACKAGE" choose the package variant.
        /// </summary>
        public void UpdateContent(List<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            { return; }
            IList<Sp_itemContent> spitemContentLst = _commonDao.GetContentByItemIdList(itemIdList);
            // Reassigned before every use, so a value from an earlier row never reaches a later
            // save.
            string newContent = string.Empty;
            foreach (Sp_itemContent spitemContent in spitemContentLst)
            {
                if (spitemContent != null && !string.IsNullOrEmpty(spitemContent.Content))
                {
                    if (ToolCode.ToUpper() == "TRANSPACKAGE")
                    {
                        newContent = TransContent.TransPackageContentFunction(spitemContent.Content);
                    }
                    else
                    {
                        newContent = TransContent.TransContentFunction(spitemContent.Content);
                    }
                    _commonDao.UpdateContentByItemId(spitemContent.Itemid, newContent);
                }
            }
        }

        /// <summary>
        /// Guards the same way as UpdateContent: a null or empty list skips the DAO call entirely.
        /// </summary>
        public void UpdateSpItemCode(List<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            { return; }
            _commonDao.UpdateSpItemCode(itemIdList);
        }

        public List<LinkInfo> GetLinkInfos(string renrafenUserName)
        {
            return _commonDao.GetLinkInfos(renrafenUserName);
        }

        public List<string> GetAllItemWirelessInfo()
        {
            return _commonDao.GetAllItemWirelessdesc();
        }
        /// <summary>
        /// Runs in two independent stages: first a usage report built from the transfer records,
        /// then archiving of those same records into history. Each stage has its own try/catch that
        /// only logs, so a failed report never blocks archiving and neither stage throws to the
        /// caller. A null lastStep does nothing.
        /// </summary>
        public void InserntHistoryDataAndSendMsg(OperationData lastStep)
        {
            if (lastStep != null)
            {
                int toOperation = 0;
                // lastStep.Action is sent as the operation code, and UpdateDataNum later also
                // casts it to ChooseActionEnum.
                toOperation = lastStep.Action;
                var sp_transferRecordList = _commonDao.GetAllSpTransferRecordList();
                if (sp_transferRecordList == null || sp_transferRecordList.Count <= 0)//如果是发布失败或者保存到淘江湖，是没有记录信息的
                { return; }

                #region 发送任务消息

                try
                {
                    // Looks for the first record with a positive Targetsysid. If no record has
                    // one, no report is sent, but archiving below still runs.
                    for (int i = 0; i < sp_transferRecordList.Count; i++)
                    {
                        var transferRecord = sp_transferRecordList[i];

                        if (transferRecord.Targetsysid > 0)//说明该记录是真实的迁移数据，不是执行批量发布后用来计算有redo操作的剩余商品数
                        {
                            // Stays 0 when the source item is missing, when its Sysid is not
                            // positive, or when the pair of versions is not in the table below.
                            int user2ShopVer = 0;//用户行为对应的商铺版本
                            var sourceItemId = transferRecord.Sourceitemid;
                            //商品数使用当前记录的条数
                            //user2shop_ver根据spitem的sysid来计算
                            var spitem = _commonDao.GetSpItemById(sourceItemId);

                            int sourceShopVer, targetShopVer;

                            if (spitem!=null && spitem.Sysid > 0)
                            {
                                sourceShopVer = spitem.Sysid;
                                targetShopVer = transferRecord.Targetsysid;

                                #region 来源店铺与目标店铺版本组合

                                // Maps each (source, target) version pair to a code: (1,1) gives
                                // 0, (1,2) gives 1, (2,2) gives 2, (2,1) gives 3, (7,1) gives 4
                                // and (7,2) gives 5. For example, a source item with Sysid 2 moved
                                // to target 1 gives 3, while (7,7) or (1,7) falls through and
                                // keeps 0.
                                if (sourceShopVer == 1 && targetShopVer == 1)
                                {
                                    user2ShopVer = 0;
                                }
                                else if (sourceShopVer == 1 && targetShopVer == 2)
                                {
                                    user2ShopVer = 1;
                                }
                                else if (sourceShopVer == 2 && targetShopVer == 2)
                                {
                                    user2ShopVer = 2;
                                }
                                else if (sourceShopVer == 2 && targetShopVer == 1)
                                {
                                    user2ShopVer = 3;
                                }
                                else if (sourceShopVer == 7 && targetShopVer == 1)
                                {
                                    user2ShopVer = 4;
                                }
                                else if (sourceShopVer == 7 && targetShopVer == 2)
                                {
                                    user2ShopVer = 5;
                                }
                                
                                #endregion
                            }
                            bool isSend = false;
                            // Tries the report up to three times and stops at the first success.
                            // The count sent is the size of the whole record list, including
                            // records whose Targetsysid is not positive, and the version code
                            // comes only from this first qualifying record. UpdateDataNum runs on
                            // every attempt, so two failed sends followed by a success produce
                            // three statistics uploads.
                            for (int j = 0; j < 3; j++)
                            {
                                isSend = UserService.UploadUserItemNum(CurrentLoginUser.Sequence, ToolCode, sp_transferRecordList.Count, user2ShopVer, toOperation);
                                this.UpdateDataNum(lastStep, sp_transferRecordList.Count);
                                if (isSend)
                                { break; }
                            }
                            break;//发送一条记录就推出循环，因为之所以循环是为了第一条消息出现异常继续向后发送
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                }

                #endregion

                #region 导入历史库

                try
                {
                    // Archives the full record list, including the records that the report loop
                    // skipped.
                    _commonDao.InsertHistoryDataByTransferList(sp_transferRecordList);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                }

                #endregion
            }
        }

        /// <summary>
        /// 记录数据，用于统计工具的各个流程数据的相关统计
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="allCount"></param>
        private void UpdateDataNum(OperationData operation,int allCount)
        {
            if (operation == null)
                return;
            // The action decides the function key: each listed action gives ToolCode plus a fixed
            // suffix, so ToolCode "X" with ExportTaobao gives "X_ExportTaobao", and the name sent
            // is that same string. Any other action leaves both strings empty, yet the upload
            // below still happens.
            var ac = (ChooseActionEnum)operation.Action;

            string funtion = string.Empty;
            string funtionName = string.Empty;
            switch (ac)
            {
                #region 添加小通用店铺数据记录功能

                case ChooseActionEnum.ExportTaobao:
                    funtion = ToolCode.ToString() + "_ExportTaobao";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.UploadTaobao:
                    funtion = ToolCode.ToString() + "_UploadTaobao";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.ExportPaipai:
                    funtion = ToolCode.ToString() + "_ExportPaipai";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.UploadPaipai:
                    funtion = ToolCode.ToString() + "_UploadPaipai";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.ToRenrafenTaobao:
                    funtion = ToolCode.ToString() + "_ToRenrafenTaobao";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.ToRenrafenPaipai:
                    funtion = ToolCode.ToString() + "_ToRenrafenPaipai";
                    funtionName = funtion;
                    break;
                //增加阿里巴巴导出上传和导入通用。功能
                case ChooseActionEnum.ExportAlibaba:
                    funtion = ToolCode.ToString() + "_ExportAlibaba";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.ToLorraroTaobao:
                    funtion = ToolCode.ToString() + "_ToLorraroTaobao";
                    funtionName = funtion;
                    break;
                case ChooseActionEnum.ToLorraroPaipai:
                    funtion = ToolCode.ToString() + "_ToLorraroPaipai";
                    funtionName = funtion;
                    break;
                    
                    #endregion
                default:
                    break;
            }
            // Failures are counted from upload task details in the Failure state for the
            // operation's shop, and a null list counts as zero. Successes are allCount minus
            // failures, so 10 records with 3 failed details report 7 succeeded and 3 failed. If
            // failures exceed allCount, the success count sent is negative.
            int failCount = 0;
            var failList = _commonDao.GetUploadTaskDetailsByUploadState(operation.ShopId,
                Sp_uploadTaskDetail.UploadStateEnum.Failure,
                string.Empty);
            //说明最后一个步骤都进行完成记录了
            if (failList != null)
            {
                failCount = failList.Count;
            }
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum(funtion, funtionName,
                allCount,
                (allCount - failCount),
                failCount,
                DateTime.Now);
        }
        
        public IList<Historydata> GetAllHistoryData()
        {
            return _commonDao.GetAllHistoryData();
        }
        public void ClearHistoryData()
        {
            _commonDao.ClearHistoryData();
        }
        public void InsertSpTransferRecordList(List<Sp_transferRecord> list)
        {
            _commonDao.InsertSpTransferRecordList(list);
        }
        public void ClearSpTransferRecordListBySysId(int sysId)
        {
            _commonDao.ClearSpTransferRecordListBySysId(sysId);
        }

        /// <summary>
        /// An id of zero or below returns null without a DAO query, so callers must handle null as
        /// well as whatever the DAO returns for unknown ids.
        /// </summary>
        public string GetItemPropertyNameList(int itemId)
        {
            if (itemId <= 0)
                return null;
            return _commonDao.GetSpPropertyNameList(itemId);
        }

        public IList<Sp_pictures> GetAllSppictures()
        {
            return _commonDao.GetAllSppictures();
        }

        public void UpdateSppictures(Sp_pictures sppictures)
        {
            _commonDao.UpdateSppictures(sppictures);
        }

        public IList<Sp_item> GetAllSpitem()
        {
            return _commonDao.GetAllSpitem();
        }

        public void DeleteAllSppictures()
        {
            _commonDao.DeleteAllSppictures();
        }

        public void InsertAllSppictures(IList<Sp_pictures> sppicturesList)
        {
            _commonDao.InsertAllSppictures(sppicturesList);
        }

        public IList<Sp_pictures> GetSpPicLstById(int itemId)
        {
            return _commonDao.GetSpPicturesByItemId(itemId);
        }

        public void UpdateSpPicturesBySpPicLst(IList<Sp_pictures> spPicLst)
        {
            _commonDao.UpdateBySpPicLst(spPicLst);
        }

        public IList<Sp_property> GetSpProLstById(int itemId)
        {
            return _commonDao.GetSpPropertyLstByItemid(itemId);
        }

        public void UpdateSpProBySpPropertyLst(IList<Sp_property> spProLst)
        {
            _commonDao.UpdateBySpPropLst(spProLst);
        }

        public Sp_itemContent GetSpItemContentById(int itemId)
        {
            return _commonDao.GetSpItemContentByItemId(itemId);
        }

        public void UpdateSpItemContent(Sp_itemContent spItemContent)
        {
            _commonDao.UpdateBySpItemContent(spItemContent);
        }

        public Sp_sysSort GetSpSyssortByItemId(int itemId)
        {
            return _commonDao.GetSpsysSortById(itemId);
        }
    }
}
