/*
 * Checks Sp_item records for completeness and writes the resulting error text back through the
 * data-access layer. Each public entry point runs the same four private checks in a fixed order,
 * and they all append Chinese messages to one shared errInfo string passed by ref. The combined
 * text is stored in the item's SellPoint field and saved with UpdateSpitem. The batch overload
 * also sets the item's transfer record Integrity flag to 1 or 0. Category and property definitions
 * come from the static ToolServer.ProductData, while item values come from ICommonCheckDao.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 共用完整性校验实现
    /// </summary>
    public class CommonCheckService : ICommonCheckService, IServiceBase
    {
        /// <summary>
        /// Every item read and write in the checks goes through this dao, including the
        /// transfer-record update in the batch overload.
        /// </summary>
        private ICommonCheckDao _commonCheckDao;
        private ITransToMogujieDao _transToMogujieDao;

        /// <summary>
        /// 构造器，注入数据访问接口。
        /// 也可以在IOC里实现
        /// </summary>
        public CommonCheckService(ICommonCheckDao commonCheckDao,
            ITransToMogujieDao transToMogujieDao
            )
        {
            _commonCheckDao = commonCheckDao;
            _transToMogujieDao=transToMogujieDao;
        }
        public void CheckIntegrity(IList<Sp_item> viewEntityList )
        {
            // A null or empty list does nothing, so no item or transfer record is touched.
            if (viewEntityList != null && viewEntityList.Count > 0)
            {
                string errInfo = string.Empty;
                bool integrity = true;
                foreach (Sp_item spItem in viewEntityList)
                {
                    // Both values are reset for each item so that messages and failures from one
                    // item never carry over to the next.
                    errInfo = string.Empty;
                    integrity = true;
                    // The checks are not short-circuited: every check runs even after one fails,
                    // so errInfo collects the messages from all of them.
                    if (!CheckBaseInfo(spItem, ref errInfo))
                    {
                        integrity = false;
                    }
                    if (!CheckPicture(spItem, ref errInfo))
                    {
                        integrity = false;
                    }

                    if (!CheckContent(spItem, ref errInfo))
                    {
                        integrity = false;
                    }
                    //非空属性和销售属性
                    if (!CheckBaseProperty(spItem, ref errInfo))
                    {
                        integrity = false;
                    }
                    // SellPoint is overwritten even when errInfo is empty, which clears messages
                    // left by an earlier run once the item passes.
                    spItem.SellPoint = errInfo;
                    _commonCheckDao.UpdateSpitem(spItem);

                    //更新传输记录
                    Sp_transferRecord spTransferRecord = _commonCheckDao.GetSptransferRecord(spItem.Id);
                    if (spTransferRecord != null)
                    {
                        // Integrity becomes 0 if any check failed. An item with no transfer record
                        // is still checked and saved, but no flag is written.
                        spTransferRecord.Integrity = integrity ? 1 : 0;
                        _commonCheckDao.UpdateSptransferRecord(spTransferRecord);
                    }
                }
            }
        }
        /// <summary>
        /// The check results are discarded here, and only the concatenated message text is
        /// returned. An unknown itemId returns an empty string, which cannot be told apart from a
        /// passing item. The transfer record is not updated.
        /// </summary>
        public string CheckIntegrity(int itemId)
        {
            string errInfo = string.Empty;
            Sp_item spItem = _commonCheckDao.GetItem(itemId);
            if (spItem != null)
            {
                CheckBaseInfo(spItem, ref errInfo);
                CheckPicture(spItem, ref errInfo);
                CheckContent(spItem, ref errInfo);
                CheckBaseProperty(spItem, ref errInfo);
                spItem.SellPoint = errInfo;
                _commonCheckDao.UpdateSpitem(spItem);
            }
            return errInfo;
            
        }

        /// <summary>
        /// 验证基本信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        private bool CheckBaseInfo(Sp_item spItem, ref string errInfo)
        {
            bool integrity = true;
            if (spItem != null)
            {
                // This is an else-if chain, so only the first failing rule is reported. For
                // example, an empty Name with Nums 0 yields only the title message, and the count
                // error shows up on a later run.
                if (string.IsNullOrEmpty(spItem.Name))
                {
                    integrity = false;
                    errInfo += "商品标题不能为空；";
                }
                else if (spItem.Name.Length > 45)
                {
                    integrity = false;
                    errInfo += "商品标题不能超过45字；";
                }
                else if (spItem.Nums <= 0)
                {
                    integrity = false;
                    errInfo += "商品总数必须为大于0的整数；";
                }
                else if (string.IsNullOrEmpty(spItem.Kcitemname))
                {
                    integrity = false;
                    errInfo += "商品简述不能为空；";
                }
                else if (spItem.Kcitemname.Length>256)
                {
                    integrity = false;
                    errInfo += "商品简述不能超过256字；";
                }
            }
            return integrity;
        }

        private bool CheckPicture(Sp_item spItem, ref string errInfo)
        {
            bool integrity = true;
            if (spItem != null)
            {
                // Only the picture list returned for the second argument 0 is checked, and any
                // non-empty list passes.
                IList<Sp_pictures> spPictures = _commonCheckDao.GetItemPictures(spItem.Id, 0);
                if (spPictures == null || spPictures.Count <= 0)
                {
                    integrity = false;
                    errInfo += "商品图片不能为空；";
                }
            }
            return integrity;
        }

        private bool CheckContent(Sp_item spItem, ref string errInfo)
        {
            return true;
        }
        /// <summary>
        /// 其他参数填写检查
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        private bool CheckBaseProperty(Sp_item spItem, ref string errInfo)
        {
            bool integrity = true;
            if (spItem != null)
            {
                Sp_sysSort spSysSort = _commonCheckDao.GetItemSysSort(spItem.Id);
                Renrafen.ToolBox.DbEntity.Sys_sysSort sysSort = new Renrafen.ToolBox.DbEntity.Sys_sysSort();
                // A missing Sp_sysSort link and an id that GetSortById cannot resolve both end up
                // as null here.
                sysSort = spSysSort == null ? null : Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                if (sysSort == null)
                {
                    integrity = false;
                    errInfo += "请选择有效的商品类目；";
                    // The early return skips all property and price checks, so an item with no
                    // valid category gets only the category message from this method.
                    return integrity;
                }
              
                IList<Renrafen.ToolBox.DbEntity.Sys_sysProperty> sysPropertyList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(sysSort.Id);
                if (sysPropertyList != null && sysPropertyList.Count > 0)
                {
                    foreach (Renrafen.ToolBox.DbEntity.Sys_sysProperty sysProperty in sysPropertyList)
                    {
                        //非空属性检查
                        if (sysProperty.Allownull)
                        {
                            IList<Sp_property> spPropertyList = _commonCheckDao.GetItemProperties(spItem.Id, sysProperty.Id);
                            if (spPropertyList == null || spPropertyList.Count <= 0)
                            {
                                if (!sysProperty.Issellpro)
                                {
                                    integrity = false;
                                    errInfo += "请填写属性【" + sysProperty.Name + "】；";
                                }
                                else
                                {
                                    integrity = false;
                                    errInfo += "请填写销售属性【" + sysProperty.Name + "】；";
                                }
                            }
                        }
                        //多值检查
                        if (!sysProperty.Issellpro)
                        {
                            // Cssselection is read as a count before the first underscore. For
                            // example, "3_x" limits the item to 3 values. A value of "0_x" or one
                            // with no underscore skips the limit check.
                            string[] selection = sysProperty.Cssselection.Split('_');
                            if (selection != null && selection.Length > 1 && selection[0] != "0")
                            {
                                IList<Sp_property> spPropertyList = _commonCheckDao.GetItemProperties(spItem.Id, sysProperty.Id);
                                // With selection[0] = "2" and three stored values for the
                                // property, the count 3 exceeds 2, so "…的选项不能超过2个；" is appended.
                                if (spPropertyList != null && spPropertyList.Count > Renrafen.CommonUtil.DataConvert.ToInt(selection[0]))
                                {
                                    integrity = false;
                                    errInfo += "属性【" + sysProperty.Name + "】的选项不能超过" + selection[0] + "个；";
                                }
                            }
                        }

                    }
                }

                // Sales properties of the category get a second required-value pass with the
                // sales-property wording, regardless of Issellpro.
                IList<Renrafen.ToolBox.DbEntity.Sys_sysProperty> sellPropertyList = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSellPropertyBySortId(sysSort.Id);
                foreach (Renrafen.ToolBox.DbEntity.Sys_sysProperty sellProperty in sellPropertyList)
                {
                    if (sellProperty.Allownull)
                    {
                        IList<Sp_property> spPropertyList = _commonCheckDao.GetItemProperties(spItem.Id, sellProperty.Id);
                        if (spPropertyList == null || spPropertyList.Count <= 0)
                        {
                            integrity = false;
                            errInfo += "请填写销售属性【" + sellProperty.Name + "】；";
                        }
                    }
                }
                // When this returns null, the price check is skipped and the item is not marked
                // incomplete for prices.
                IList<Sp_sellProperty> spSellProperties = _commonCheckDao.GetItemSellProperties(spItem.Id);
                if (spSellProperties != null)
                {
                    foreach (Sp_sellProperty tempSellProperty in spSellProperties)
                    {
                        // A zero price adds a message and marks the item incomplete. The loop
                        // breaks after the first match, so
                        // the message appears only once however many prices are zero. It has no
                        // trailing ；.
                        if (tempSellProperty.Price == 0)
                        {
                            integrity = false;
                            errInfo += "销售属性价格不能为0";
                            break;
                        }
                    }
                }
            }
            // The result is false if any message was added in this method, and true otherwise.
            return integrity;
        }


    }
}
