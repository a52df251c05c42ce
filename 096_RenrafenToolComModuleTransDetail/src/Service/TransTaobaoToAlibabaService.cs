/*
 * Turns the first transfer record of a batch into an Alibaba (1688) item and records an integrity
 * check on that item. When the record has no target item yet, the service reads the source item,
 * its description, pictures and food-security data through the DAO. It builds new rows from them,
 * saves everything in one call and puts the returned ID on the record. Either way it then checks
 * the target item, writes the check text and integrity flag back, and saves the record. Any
 * exception is logged and swallowed, and the record is then not saved.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 淘宝转阿里巴巴转件服务：把源商品存成一件阿里巴巴(1688)商品，再检测它
    /// </summary>
    internal class TransTaobaoToAlibabaService : TransBaseService, ICommonTransDetailService
    {
        /// <summary>
        /// 阿里巴巴平台的SysId，也是阿里巴巴检测服务的名字
        /// </summary>
        private const int AlibabaSysId = 7;

        /// <summary>
        /// 转件Dao
        /// </summary>
        private ICommonTransDetailDao _transDetailDao;

        /// <summary>
        /// Backing field for ItemCheckService; it stays null unless a caller sets the property.
        /// </summary>
        private IItemCheckService _itemCheckService;

        /// <summary>
        /// 检测服务（没有设置时按阿里巴巴平台取）
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            get
            {
                // While no service has been set, every read resolves a service by the name "7"
                // (from AlibabaSysId) and stamps the current ToolCode on it; the resolved instance
                // is returned but not kept in _itemCheckService.
                if (_itemCheckService == null)
                {
                    IItemCheckService currentService = ObjectGetter.GetServiceByName<IItemCheckService>(AlibabaSysId.ToString());
                    currentService.ToolCode = ToolCode;
                    return currentService;
                }
                return _itemCheckService;
            }
            set
            {
                _itemCheckService = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="transDetailDao">转件Dao</param>
        public TransTaobaoToAlibabaService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            // Keeps its own reference to the DAO for the calls in TransDetail, besides handing it
            // to the base class and to RegisterDao.
            _transDetailDao = transDetailDao;
            RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// 一条转件记录转件
        /// </summary>
        /// <param name="transDetailInfo"></param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            try
            {
                // A null info, a null list or an empty list ends the call with nothing saved or
                // updated.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }
                // Only the first record is handled; any further records in TransferRecordList are
                // left alone by this method.
                Sp_transferRecord transRecord = transDetailInfo.TransferRecordList[0];
                if (transRecord == null)
                {
                    return;
                }

                int itemId = 0;
                // Targetitemid 0 means no target item exists yet, so one is created; a nonzero ID
                // skips creation and goes straight to the check, so running the same record again
                // reuses the item made before.
                if (transRecord.Targetitemid == 0)
                {
                    //没有目标类目时不转
                    if (transRecord.Targetsortid == 0)
                    {
                        return;
                    }
                    // All reads below (item, content, pictures, food security) use the source ID;
                    // a missing source item stops the transfer without touching the record.
                    int fromItemId = transRecord.Sourceitemid;
                    Sp_item product = _transDetailDao.GetItem(fromItemId);
                    if (product == null)
                    {
                        return;
                    }

                    //基本信息（SaveTargetItemInfoOfAlibaba 按源商品ID复制销售属性）
                    Sp_item item = product.Clone();
                    // The clone starts as a new, not-yet-uploaded item: online key cleared, state
                    // NotUpload, sync state Edit, photos flagged as modified and both dates set to
                    // now.
                    item.Onlinekey = string.Empty;
                    item.State = (int)ItemState.NotUpload;
                    item.Synchstate = (int)SynchStateEnum.Edit;
                    item.Photomodified = 1;
                    item.Crtdate = DateTime.Now;
                    item.Modifydate = DateTime.Now;

                    //1688商品信息
                    Sp_alibabaItem alibabaItem = new Sp_alibabaItem();
                    // Title, stock and price come from the source item; total amount and amount on
                    // sale both get Nums.
                    alibabaItem.Subject = product.Name;
                    alibabaItem.Amount = product.Nums;
                    alibabaItem.Amountonsale = product.Nums;
                    alibabaItem.Unitprice = product.Price;

                    //描述
                    Sp_itemContent fromContent = _transDetailDao.GetItemContent(fromItemId);
                    // A missing source description goes in as an empty string, and a null result
                    // from TransContentFunction is stored as empty, so the content row never holds
                    // null text.
                    string content = TransContent.TransContentFunction(fromContent == null ? string.Empty : fromContent.Content);
                    Sp_itemContent itemContent = new Sp_itemContent();
                    itemContent.Content = content ?? string.Empty;
                    itemContent.Uploadfailmsg = string.Empty;
                    itemContent.Faultreason = string.Empty;

                    //图片
                    IList<Sp_pictures> pictureList = new List<Sp_pictures>();
                    IList<Sp_pictures> fromPictureList = _transDetailDao.GetItemPictures(fromItemId);
                    if (fromPictureList != null)
                    {
                        foreach (Sp_pictures fromPicture in fromPictureList)
                        {
                            // Each picture is a new object with only local path, index and URL
                            // copied, so the source rows are not reused.
                            pictureList.Add(new Sp_pictures() { Localpath = fromPicture.Localpath, Picindex = fromPicture.Picindex, Url = fromPicture.Url });
                        }
                    }

                    //系统类目
                    Sp_sysSort sysSort = null;
                    // If the target sort is not found, sysSort stays null and Postcategryid is
                    // left unset; otherwise the sort's Keys, converted to int, becomes the 1688
                    // category ID.
                    Sys_sysSort toSort = ToolServer.ProductData.GetSortById(transRecord.Targetsortid);
                    if (toSort != null)
                    {
                        sysSort = new Sp_sysSort() { Sysid = AlibabaSysId, Syssortid = toSort.Id, Syssortname = toSort.Name, Syssortpath = toSort.Path };
                        alibabaItem.Postcategryid = DataConvert.ToInt(toSort.Keys);
                    }

                    // Saves item, 1688 info, content, pictures, sort and the source's
                    // food-security data in one call; null is passed as the sixth argument.
                    itemId = _transDetailDao.SaveTargetItemInfoOfAlibaba(item, alibabaItem, itemContent, pictureList, sysSort, null, _transDetailDao.GetSpFoodSecurity(fromItemId));
                    // A non-positive ID means the save did not produce an item; the record is not
                    // updated and still has Targetitemid 0.
                    if (itemId <= 0)
                    {
                        return;
                    }
                    // This is set on the in-memory record only; it reaches storage through
                    // UpdateTransforeRecord at the end.
                    transRecord.Targetitemid = itemId;
                }
                else
                {
                    itemId = transRecord.Targetitemid;
                }

                //完整性检测
                string checkResult = transRecord.Integrity == 0 ? ItemCheckService.CheckItem(itemId) : string.Empty;
                // Integrity 1 skips the check with an empty result, so the record keeps Integrity
                // 1. With Integrity 0 the check text decides: empty after trimming gives 1, and
                // any message gives 0 and is kept in Modifyinfo.
                checkResult = checkResult.Trim();
                transRecord.Modifyinfo = checkResult;
                transRecord.Integrity = string.IsNullOrEmpty(checkResult) ? 1 : 0;
                _transDetailDao.UpdateTransforeRecord(transRecord);
            }
            catch (Exception ex)
            {
                // Errors from the DAO or the check service are only logged, and the record update
                // is skipped.
                Log.WriteLog(ex);
            }
        }
    }
}
