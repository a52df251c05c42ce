/*
 * Builds the item-to-target-category grid from the current user's transfer records and applies
 * category choices back to them through ITransSortDao. For rows with no target category yet, it
 * gets candidate categories from ToolServer.ProductData.ConvertSortToOtherSys. For Targetsysid 8,
 * those candidates are kept only when they appear in the QQ precedence rows of one shop. Candidate
 * lists and precedence rows are cached in instance dictionaries that are added to or overwritten
 * but never cleared. Both result builders therefore share state across calls on the same instance.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    class TransSortResultService : CommonBaseService, ITransSortResultService
    {
        private ITransSortDao _transSortDao;
        /// <summary>
        /// Candidate category lists keyed by source category id; a list is reused only when
        /// _dicSysSortListTarget holds the same target key for that id.
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _dicSysSysSortList = new Dictionary<int, IList<Sys_sysSort>>();
        /// <summary>
        /// Target system and shop that each cached candidate list was built for, keyed by source category id.
        /// </summary>
        private Dictionary<int, string> _dicSysSortListTarget = new Dictionary<int, string>();
        /// <summary>
        /// Precedence rows keyed by Syssortid; an id is allowed as a Targetsysid 8 candidate only
        /// if it appears here.
        /// </summary>
        private Dictionary<int, Qq_precedence> _dicQQPrecedence = new Dictionary<int, Qq_precedence>();

        public TransSortResultService(ITransSortDao transSortDao)
        {
            _transSortDao = transSortDao;
            RegisterDao(_transSortDao);
        }

        #region ITransSortResultService 成员

        public Sys_sysSort AssignedItemsSort(IList<int> itemIds, int sysSortId)
        {
            // sysSortId must resolve to a category, because its Id and Name are read for every
            // matching record.
            var sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            Sp_transferRecord transferRecord;
            foreach (int itemId in itemIds)
            {
               
                // Item ids with no transfer record are skipped silently.
                transferRecord = _transSortDao.GetTransferResortd(itemId);
                if (transferRecord != null)
                {
                    transferRecord.Targetsortid = sysSort.Id;
                    transferRecord.Targetsortname = sysSort.Name;
                    _transSortDao.UpdateTransDetail(transferRecord);
                    
                }
            }
            return sysSort;
        }

        public int GetSysIdFromItem(int itemId)
        {
            // Assumes a transfer record exists for the item, because Targetsysid is read from the
            // lookup result without a null check.
            return _transSortDao.GetTransferResortd(itemId).Targetsysid;
        }

        public bool DeleteItem(int itemId)
        {
            try
            {
                // Any exception from the DAO delete, which has already been rolled back, is logged
                // here and turned into a false result.
                _transSortDao.DeleteTransferRecordAndItems(itemId);
                return true;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        public IList<AssignSortItemViewEntity> GetItemSortTransResult()
        {
             IList<Sp_transferRecord> transferRecordList
                 = _transSortDao.GetAllTranferRecord();
            //先得到店铺编号和mc类目对象

            int shopId;
            IList<Qq_precedence> precedenceList;
            // Only the first record with Targetsysid 8 supplies the shop id, so every such record
            // is filtered against that one shop's precedence rows.
            foreach (var precedentce in transferRecordList)
            {
                if (precedentce.Targetsysid == 8)
                {
                    shopId = precedentce.Targetshopid;
                    precedenceList = new List<Qq_precedence>();
                    precedenceList = _transSortDao.GetQQPrecedenceList(shopId);
                    foreach (var preceden in precedenceList)
                    {
                        // Rows with a Syssortid of zero or less are not added, so they can never
                        // enable a candidate.
                        if(preceden.Syssortid>0)
                            _dicQQPrecedence[preceden.Syssortid] = preceden;
                    }
                    break;
                }
            }
            
            IList<AssignSortItemViewEntity> itemSortTransResult
                = new  List<AssignSortItemViewEntity>();
            AssignSortItemViewEntity itemSortTransResultEntity;
            Sp_transferRecord transferRecord = null;
            //判断是否第二次执行刷新操作
            int insertIndex = 0;
            for (int i = 0; i < transferRecordList.Count;i++ )
            {
                transferRecord = transferRecordList[i];
                itemSortTransResultEntity = new AssignSortItemViewEntity();
                itemSortTransResultEntity.ItemId = transferRecord.Sourceitemid;
                itemSortTransResultEntity.ItemName = transferRecord.Sourceitemname;
                itemSortTransResultEntity.BeforeSortName = transferRecord.Sourcesortname;
                itemSortTransResultEntity.AfterSortName = transferRecord.Targetsortname;

                itemSortTransResultEntity.SourceItemShowUrl = transferRecord.Sourceitemshowurl;

                int sourceSortId = transferRecord.Sourcesortid;
                int targetSysId = transferRecord.Targetsysid;

                IList<Bean> optionalSorts = new List<Bean>();
                Bean optionalSortItem = null;

                // Rows with no target category get a list of candidates; rows that already have
                // one get a single entry showing the current choice.
                if (transferRecord.Targetsortid == 0)
                {
                    IList<Sys_sysSort> sysSortList = new List<Sys_sysSort>();
                    // Example: Targetsysid 8 with Targetshopid 5 gives the key "8_5"; a cached
                    // list for the same source id built under "3_0" is rebuilt.
                    string targetKey = targetSysId + "_" + transferRecord.Targetshopid;
                    if (_dicSysSysSortList.ContainsKey(sourceSortId) && _dicSysSortListTarget.ContainsKey(sourceSortId) && _dicSysSortListTarget[sourceSortId] == targetKey)
                    {
                        sysSortList = _dicSysSysSortList[sourceSortId];
                    }
                    else
                    {
                        sysSortList = ToolServer.ProductData.ConvertSortToOtherSys(sourceSortId, targetSysId);
                        //qq系统判断类目是否为层级类目
                        if (transferRecord.Targetsysid == 8)
                        {
                            IList<Sys_sysSort> sysSortListNoAutio = new List<Sys_sysSort>();
                            foreach (var sortListSys in sysSortList)
                            {
                                // Keeps a candidate only if its id is positive and present in the
                                // precedence rows; every other candidate is dropped.
                                if (sortListSys.Id > 0 && _dicQQPrecedence.ContainsKey(sortListSys.Id))
                                {
                                    sysSortListNoAutio.Add(sortListSys);
                                }
                            }
                            sysSortList = sysSortListNoAutio;
                        }
                        // The cache is keyed by source category and is only reused when the
                        // cached list was built for the same target system and shop.
                        _dicSysSysSortList[sourceSortId] = sysSortList;
                        // Recording the target key next to the list lets the same source category
                        // be reused only for the same system and shop.
                        _dicSysSortListTarget[sourceSortId] = targetKey;
                    }
                    foreach (Sys_sysSort sysSort in sysSortList)
                    {
                        optionalSortItem = new Bean();
                        optionalSortItem.Name = sysSort.Name;
                        // The category id is stored as text in the option value.
                        optionalSortItem.Value = DataConvert.ToString(sysSort.Id);
                        optionalSorts.Add(optionalSortItem);
                    }
                }
                else
                {
                    //编辑弹出条目类目设置框
                    optionalSortItem = new Bean();
                    optionalSortItem.Name = transferRecord.Targetsortname;
                    optionalSortItem.Value =transferRecord.Targetsortid.ToString();
                    optionalSorts.Add(optionalSortItem);
                }
                itemSortTransResultEntity.OptionalSorts = optionalSorts;
                itemSortTransResultEntity.Delete = "删除";
                itemSortTransResultEntity.OperateName = "设置类目";
                // Ordering is decided by the stored target name, not the target id. Rows without a
                // name go to a front block. Rows with more than one option go to index 0, and the
                // rest go to the block's end. Rows that have a name are appended after the block.
                if (string.IsNullOrEmpty(itemSortTransResultEntity.AfterSortName))
                {
                    if (itemSortTransResultEntity.OptionalSorts.Count > 1)
                    {
                        // Example: A (unassigned, 3 options), B (unassigned, 1 option), C (named),
                        // D (unassigned, 2 options) gives [A], then [A,B], then [A,B,C], then
                        // [D,A,B,C].
                        itemSortTransResult.Insert(0, itemSortTransResultEntity);
                        insertIndex++;
                    }
                    else
                    {
                        itemSortTransResult.Insert(insertIndex, itemSortTransResultEntity);
                        insertIndex++;
                    }
                }
                else
                {
                    itemSortTransResult.Add(itemSortTransResultEntity);
                }
            }
            return itemSortTransResult;
        }

        /// <summary>
        /// Same build as GetItemSortTransResult, except that records whose Targetsortid is non-zero
        /// produce no row at all.
        /// </summary>
        public IList<AssignSortItemViewEntity> GetItemSortTransResultByIsNoTransEnd()
        {
            IList<Sp_transferRecord> transferRecordList
                = _transSortDao.GetAllTranferRecord();
            //先得到店铺编号和mc类目对象

            int shopId;
            IList<Qq_precedence> precedenceList;
            foreach (var precedentce in transferRecordList)
            {
                if (precedentce.Targetsysid == 8)
                {
                    shopId = precedentce.Targetshopid;
                    precedenceList = new List<Qq_precedence>();
                    precedenceList = _transSortDao.GetQQPrecedenceList(shopId);
                    foreach (var preceden in precedenceList)
                    {
                        if (preceden.Syssortid > 0)
                            _dicQQPrecedence[preceden.Syssortid] = preceden;
                    }
                    break;
                }
            }

            IList<AssignSortItemViewEntity> itemSortTransResult
                = new List<AssignSortItemViewEntity>();
            AssignSortItemViewEntity itemSortTransResultEntity;
            Sp_transferRecord transferRecord = null;
            //判断是否第二次执行刷新操作
            int insertIndex = 0;
            for (int i = 0; i < transferRecordList.Count; i++)
            {
                transferRecord = transferRecordList[i];
                itemSortTransResultEntity = new AssignSortItemViewEntity();
                itemSortTransResultEntity.ItemId = transferRecord.Sourceitemid;
                itemSortTransResultEntity.ItemName = transferRecord.Sourceitemname;
                itemSortTransResultEntity.BeforeSortName = transferRecord.Sourcesortname;
                itemSortTransResultEntity.AfterSortName = transferRecord.Targetsortname;

                itemSortTransResultEntity.SourceItemShowUrl = transferRecord.Sourceitemshowurl;

                int sourceSortId = transferRecord.Sourcesortid;
                int targetSysId = transferRecord.Targetsysid;

                IList<Bean> optionalSorts = new List<Bean>();
                Bean optionalSortItem = null;

                if (transferRecord.Targetsortid == 0)
                {
                    IList<Sys_sysSort> sysSortList = new List<Sys_sysSort>();
                    // Same cache key as in GetItemSortTransResult; both methods read and write the
                    // same dictionaries, so lists cached by one are reused by the other.
                    string targetKey = targetSysId + "_" + transferRecord.Targetshopid;
                    if (_dicSysSysSortList.ContainsKey(sourceSortId) && _dicSysSortListTarget.ContainsKey(sourceSortId) && _dicSysSortListTarget[sourceSortId] == targetKey)
                    {
                        sysSortList = _dicSysSysSortList[sourceSortId];
                    }
                    else
                    {
                        IList<Sys_sysSort> sysSortListNoAutio = new List<Sys_sysSort>();
                        sysSortList = ToolServer.ProductData.ConvertSortToOtherSys(sourceSortId, targetSysId);
                        //qq系统判断类目是否为层级类目
                        if (transferRecord.Targetsysid == 8)
                        {
                            foreach (var sortListSys in sysSortList)
                            {
                                if (sortListSys.Id > 0 && _dicQQPrecedence.ContainsKey(sortListSys.Id))
                                {
                                    sysSortListNoAutio.Add(sortListSys);
                                }
                            }
                            sysSortList = sysSortListNoAutio;
                        }
                        _dicSysSysSortList[sourceSortId] = sysSortList;
                        _dicSysSortListTarget[sourceSortId] = targetKey;
                    }
                    foreach (Sys_sysSort sysSort in sysSortList)
                    {
                        optionalSortItem = new Bean();
                        optionalSortItem.Name = sysSort.Name;
                        optionalSortItem.Value = DataConvert.ToString(sysSort.Id);
                        optionalSorts.Add(optionalSortItem);
                    }
                    itemSortTransResultEntity.OptionalSorts = optionalSorts;
                    itemSortTransResultEntity.Delete = "删除";
                    itemSortTransResultEntity.OperateName = "设置类目";
                    // The stored target name can be set even when Targetsortid is 0; such a row is
                    // appended after the front block.
                    if (string.IsNullOrEmpty(itemSortTransResultEntity.AfterSortName))
                    {
                        if (itemSortTransResultEntity.OptionalSorts.Count > 1)
                        {
                            itemSortTransResult.Insert(0, itemSortTransResultEntity);
                            insertIndex++;
                        }
                        else
                        {
                            itemSortTransResult.Insert(insertIndex, itemSortTransResultEntity);
                            insertIndex++;
                        }
                    }
                    else
                    {
                        itemSortTransResult.Add(itemSortTransResultEntity);
                    }
                }
            }

            return itemSortTransResult;
        }

        public int GetShopIdFromItem(int itemId)
        {
            // Like GetSysIdFromItem, this expects a transfer record for the item and reads
            // Targetshopid from it directly.
            return _transSortDao.GetTransferResortd(itemId).Targetshopid;
        }

        #endregion
    }
}
