/*
 * Validates and applies a batch change of stock quantity for a set of items. CheckUserOpt screens
 * the quantity text, GetSourceViewEntityList loads each item's current quantity for display, and
 * SaveChange writes the new quantity through the injected DAO. Items that have sell properties get
 * the quantity on each property, and the item's own total becomes the quantity times the property
 * count.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class NumsPaipaiService : CommonBaseService, INumsPaipaiService
    {
        private INumsPaipaiDao _numsPaipaiDao = null;
        public NumsPaipaiService(INumsPaipaiDao numsPaipaiDao)
        {
            this._numsPaipaiDao = numsPaipaiDao;
            this.RegisterDao(this._numsPaipaiDao);
        }

        public string CheckUserOpt(string nums)
        {
            // An empty string means the quantity is accepted; any other value is the message to
            // show.
            string result = string.Empty;
            if (string.IsNullOrEmpty(nums))
            {
                result = "请输入商品数量";
            }
            else if (!this.IsNum(nums))
            {
                result = "输入商品数量错误，数量必须为1至1,000,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
            }
            else if (!this.IsPositiveInteger(nums))
            {
                result = "输入商品数量错误，数量必须为1至1,000,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
            }
            else
            {
                // At this point the text is digits only with a first digit from 1 to 9, so "0",
                // "007" and "1.5" are already rejected; the long conversion then catches text like
                // "1000000001", which passes the pattern but exceeds the limit.
                long numsLong = DataConvert.ToLong(nums);
                if (numsLong > 1000000000)
                {
                    result = "输入商品数量错误，数量必须为1至1,000,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
                }
            }
            return result;
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<BatchItemViewEntity> bivesList = new List<BatchItemViewEntity>();
            // A null or empty id list returns an empty list without querying.
            if (itemIdList == null || itemIdList.Count <= 0) return bivesList;
            IList<Sp_item> items = this._numsPaipaiDao.GetSpItemList(itemIdList);
            if (items == null || items.Count <= 0) return bivesList;
            BatchItemViewEntity bive = null;
            foreach (Sp_item si in items)
            {
                bive = new BatchItemViewEntity();
                bive.ItemId = si.Id;
                bive.ItemName = si.Name;
                bive.CurrentValue = DataConvert.ToString(si.Nums);
                bivesList.Add(bive);
            }
            return bivesList;
        }

        public int GetSellProCount(int itemId)
        {
            return this._numsPaipaiDao.GetSellProCount(itemId);
        }

        public void SaveChange(NumsPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0) return;
            IList<Sp_item> sp_itemList = new List<Sp_item>();
            Sp_item SpItem = null;
            // Every selected item receives the same quantity, converted once here.
            int num = DataConvert.ToInt(viewEntity.Nums);
            IList<Sp_sellProperty> updateSellProList = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> tmpSellProList = null;
            foreach (BatchItemViewEntity bivesItem in viewEntity.SourceViewEntityList)
            {
                SpItem = new Sp_item();

                SpItem.Id = bivesItem.ItemId;
                tmpSellProList = this._numsPaipaiDao.GetSellProList(bivesItem.ItemId);
                if (tmpSellProList == null || tmpSellProList.Count <= 0)
                {
                    SpItem.Nums = num;
                }
                else
                {
                    // Each sell property gets the full quantity, so the item total is the quantity
                    // times the variant count: 500 across 3 properties makes the item 1500.
                    foreach (Sp_sellProperty sp in tmpSellProList)
                    {
                        sp.Nums = num;
                        updateSellProList.Add(sp);
                    }
                    // The product is computed as long and capped at the int range so a large
                    // quantity across many variants cannot wrap around.
                    SpItem.Nums = (int)Math.Min((long)num * tmpSellProList.Count, int.MaxValue);
                }
                sp_itemList.Add(SpItem);
            }
            // Items and sell properties go to the DAO in one call after the loop, so nothing is
            // written until every item has been processed.
            this._numsPaipaiDao.SaveChange(sp_itemList, updateSellProList);
        }

        public bool IsNum(string value)
        {
            // The pattern allows an optional minus, digits and one optional dot, so "-3", "1.5"
            // and even an empty string match; CheckUserOpt relies on IsPositiveInteger to narrow
            // this further.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        public bool IsPositiveInteger(string value)
        {
            if (value.StartsWith("-")) //排除是负数
            {
                return false;
            }
            // The pattern needs a first digit from 1 to 9 followed by any digits: "10" matches,
            // while "0" and "05" do not.
            string pattern = @"^[1-9]*[1-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }
    }
}
