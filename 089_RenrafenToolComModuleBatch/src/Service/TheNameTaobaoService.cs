/*
 * Builds proposed new titles for a batch of items without saving them. OptimizationName loads the
 * items, their sort records and their base properties through the injected DAO and indexes each
 * set by item id. Each item that has a sort record then goes through Optimization, which returns
 * the same Sp_item object with its Name rewritten. The result is a list of old/new name pairs.
 * Optimization breaks title words around sort and property terms with GetTempStr, shuffles the
 * unique fragments, tops the title up to about 60 bytes, cuts it at 60, and forces a change when
 * the result matches the original. The SaveChange overloads pass edited lists straight to the DAO.
 */
using System;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Text;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class TheNameTaobaoService : CommonBaseService, ITheNameTaobaoService
    {
        /// <summary>
        /// Supplied by the constructor and used for every load and save; it also receives the base
        /// service's ToolCode before each batch is loaded.
        /// </summary>
        private ITheNameTaobaoDao _theNameTaobaoDao;

        public TheNameTaobaoService(ITheNameTaobaoDao theNameTaobaoDao)
        {
            _theNameTaobaoDao = theNameTaobaoDao;
        } 
        /// <summary>
        /// 优化名称
        /// </summary>
        public IList<BatchItemViewEntity> OptimizationName(List<int> itemIdList)
        {
            // The tool code is copied onto the DAO before any query, so the three loads below run
            // with this service's code.
            _theNameTaobaoDao.ToolCode = ToolCode;
            IList<BatchItemViewEntity> batchItemViewEntityList = null;
            // A null or empty id list yields null, not an empty list, so callers must check for
            // null.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return batchItemViewEntityList;
            }
            batchItemViewEntityList = new List<BatchItemViewEntity>();
            IList<Sp_item> itemList = null;
            Dictionary<int, Sp_item> optimizationAfterItemDic = new Dictionary<int, Sp_item>();
            IList<Sp_sysSort> sysSortList = null;
            Dictionary<int, Sp_sysSort> sysSortDic = new Dictionary<int, Sp_sysSort>();
            IList<Sp_property> spPropertyList = null;
            Dictionary<int, IList<Sp_property>> spPropertyDic = new Dictionary<int, IList<Sp_property>>();

            itemList = _theNameTaobaoDao.GetItemByItemIdList(itemIdList);
            if (itemList != null && itemList.Count > 0)
            {
                foreach (var item in itemList)
                {
                    // Keyed by Id, so if the DAO returns an id twice, the last row wins and the
                    // item is optimized only once.
                    optimizationAfterItemDic[item.Id] = item;
                }
            }

            sysSortList = _theNameTaobaoDao.GetItemSysSortByItemIdList(itemIdList);
            if (sysSortList != null && sysSortList.Count > 0)
            {
                foreach (var sysSort in sysSortList)
                {
                    // Sort rows with an Itemid of zero or less are dropped, and a later row for
                    // the same item replaces an earlier one.
                    if (sysSort.Itemid > 0)
                    {
                        sysSortDic[sysSort.Itemid] = sysSort;
                    }
                }
            }

            spPropertyList = _theNameTaobaoDao.GetItemBasePropertiesByItemIdList(itemIdList);
            IList<Sp_property> tempSpPropertyList = null;
            if (spPropertyList != null && spPropertyList.Count > 0)
            {
                // Properties are grouped per requested id by scanning the whole property list for
                // each id. Every requested id gets a list, possibly empty, but only when at least
                // one property was loaded at all.
                foreach (var itemIdTemp in itemIdList)
                {
                    tempSpPropertyList = new List<Sp_property>();
                    foreach (var spPropertyTemp in spPropertyList)
                    {
                        if (spPropertyTemp.Itemid == itemIdTemp)
                        {
                            tempSpPropertyList.Add(spPropertyTemp);
                        }
                    }
                    spPropertyDic[itemIdTemp] = tempSpPropertyList;
                }
            }

            Sp_item optimizationSpItem = null;
            if (optimizationAfterItemDic != null && optimizationAfterItemDic.Count > 0)
            {
                Sp_item tempSpItem = null;
                Sp_sysSort sysSortInfo = null;
                IList<Sp_property> singelSpPropertyList = null;
                BatchItemViewEntity singeBatchItemViewEntity = null;
                foreach (var optimizationAfterItemKalue in optimizationAfterItemDic)
                {
                    // A failure on one item is logged and only that item is left out; its view
                    // entity is added only after Optimization succeeds.
                    try
                    {
                        singeBatchItemViewEntity = new BatchItemViewEntity();
                        tempSpItem = optimizationAfterItemKalue.Value;
                        if (sysSortDic.ContainsKey(optimizationAfterItemKalue.Key))
                        {
                            sysSortInfo = sysSortDic[optimizationAfterItemKalue.Key];
                        }
                        else
                        {
                            // Items without a sort record produce no view entity and do not appear
                            // in the returned list.
                            continue;
                        }
                        if (spPropertyDic.ContainsKey(optimizationAfterItemKalue.Key))
                        {
                            singelSpPropertyList = spPropertyDic[optimizationAfterItemKalue.Key];
                        }
                        else
                        {
                            singelSpPropertyList = null;
                        }

                        // The current name is captured before Optimization, because that call
                        // overwrites tempSpItem.Name on the loaded item itself.
                        singeBatchItemViewEntity.CurrentValue = tempSpItem.Name;
                        singeBatchItemViewEntity.ItemId = tempSpItem.Id;
                        singeBatchItemViewEntity.ItemName = tempSpItem.Name;
                        optimizationSpItem = Optimization(tempSpItem, sysSortInfo, singelSpPropertyList);
                        singeBatchItemViewEntity.EditedValue = optimizationSpItem.Name;
                        batchItemViewEntityList.Add(singeBatchItemViewEntity);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
            }
            return batchItemViewEntityList;
        }

        /// <summary>
        /// 优化名称
        /// </summary>
        /// <param name="spItem">待优化的名称</param>
        private Sp_item Optimization(Sp_item spItem, Sp_sysSort spSysSort, IList<Sp_property> singelSpPropertyList)
        {
            List<string> singelNameList = new List<string>();
            List<string> sourceStrList = new List<string>();
            List<string> targetStrList = new List<string>();
            // A null item or empty name is returned unchanged.
            if (spItem == null || string.IsNullOrEmpty(spItem.Name))
            {
                return spItem;
            }

            string spItemName = spItem.Name;
            //待优化的名称
            string[] itemNameSplitArr = spItemName.Split(
                new char[] { '\u00A0', ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
           
            //装修分类
            if (spSysSort != null && !string.IsNullOrEmpty(spSysSort.Syssortname))
            {
                // Sort names are treated as a list of terms separated by '/' or space. Terms are
                // used only when the first term is longer than one character.
                string[] sysSortNameArr = spSysSort.Syssortname.Split(
                    new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                //如果装修分类对应的词比较少而标题中没有相关的词，先把这些词找出来放到尾部
                if (sysSortNameArr.Length > 0 && sysSortNameArr[0].Length > 1)
                {
                    for (int i = 0; i < sysSortNameArr.Length; i++)
                    {
                        bool contains = false;
                        string sysSortSingelName = sysSortNameArr[i];
                        for (int j = 0; j < itemNameSplitArr.Length; j++)
                        {
                            // Every title word containing the term is split by GetTempStr, and a
                            // word already split can be split again. Example: "a,bc,de" split on
                            // "d" becomes "a,bc,,d,e". The doubled comma disappears later when
                            // empty entries are removed.
                            if (itemNameSplitArr[j].IndexOf(sysSortSingelName) >= 0)
                            {
                                string tempStr = GetTempStr(
                                    itemNameSplitArr[j], sysSortSingelName);
                                itemNameSplitArr[j] = tempStr;
                                contains = true;  
                            }
                        }

                        // Only terms found in no title word are kept for padding the title later.
                        if (!contains && !singelNameList.Contains(sysSortSingelName))
                        {
                            singelNameList.Add(sysSortSingelName);
                        } 
                    }
                }
            }
         
            //属性词处理
            if (singelSpPropertyList != null && singelSpPropertyList.Count > 0)
            {
                foreach (var singelSpProperty in singelSpPropertyList)
                {
                    if (!string.IsNullOrEmpty(singelSpProperty.Name))
                    {
                        bool contains = false;
                        // A trailing "型", "款" or "色" is cut off the property name, which changes
                        // the Sp_property object in place. Example: "修身型" becomes "修身". A name
                        // that is only the suffix character is left as it is, because the IndexOf
                        // > 0 test fails for it.
                        string[] counstAs = new string[] { "型", "款", "色" };
                        foreach (var counstA in counstAs)
                        {
                            if (singelSpProperty.Name.IndexOf(counstA) > 0
                                && singelSpProperty.Name.IndexOf(counstA) == singelSpProperty.Name.Length - counstA.Length)
                            {
                                singelSpProperty.Name = singelSpProperty.Name.Substring(0, singelSpProperty.Name.Length - 1);
                            }
                        }

                        // Property names are split on '/', space or '|'. A match of any piece sets
                        // contains for the whole property.
                        string[] singelSpPropertyNameSplitArr = singelSpProperty.Name.Split(
                            new char[] { '/', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < singelSpPropertyNameSplitArr.Length; i++)
                        {
                            for (int j = 0; j < itemNameSplitArr.Length; j++)
                            {
                                if (itemNameSplitArr[j].IndexOf(singelSpPropertyNameSplitArr[i]) >= 0)
                                {
                                    string tempStr = GetTempStr(
                                    itemNameSplitArr[j], singelSpPropertyNameSplitArr[i]);
                                    itemNameSplitArr[j] = tempStr;
                                    contains = true;
                                }
                            }
                        }
                        // When no piece matched, the whole trimmed property name is queued as a
                        // padding term, not the individual pieces.
                        if (!contains && !singelNameList.Contains(singelSpProperty.Name))
                        {
                            singelNameList.Add(singelSpProperty.Name);
                        }  
                    }
                }
            }

            //处理产品名称中有,号的
            List<string> completeList = new List<string>();

            for (int i = 0; i < itemNameSplitArr.Length; i++)
            {
                // Words holding commas, whether from GetTempStr or from the title itself, are
                // broken into fragments. completeList keeps one copy of each fragment or word, in
                // first-seen order.
                if (itemNameSplitArr[i].IndexOf(',') >= 0)
                {
                    string[] tempNameArr = itemNameSplitArr[i].Split(
                        new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var a in tempNameArr)
                    {
                        if (!string.IsNullOrEmpty(a) && !completeList.Contains(a))
                        {
                            completeList.Add(a);
                        }
                    }
                    sourceStrList.Add(itemNameSplitArr[i]);
                }
                else
                {
                    targetStrList.Add(itemNameSplitArr[i]);
                    if (!completeList.Contains(itemNameSplitArr[i]))
                    {
                        completeList.Add(itemNameSplitArr[i]);
                    }
                }
            }

            //乱序组合标题
            List<int> sortIndexList = new List<int>();
            // Random indices are drawn until every index of completeList has appeared once, which
            // gives a random ordering. An empty list skips the loop.
            int totalTimes = completeList.Count;
            while (totalTimes > 0)
            {
                Guid tempGuid = Guid.NewGuid();
                Random rTemp = new Random(tempGuid.GetHashCode());
                int tempSortTo = rTemp.Next(0, completeList.Count);
                if (!sortIndexList.Contains(tempSortTo))
                {
                    sortIndexList.Add(tempSortTo);
                    totalTimes--;
                }
            }

            string resultStr = string.Empty;
            int resultStrBytes = 0;
            foreach (var i in sortIndexList)
            {
                // A fragment that already occurs inside the growing result is skipped. After the
                // added bytes pass 20, a space is appended and the counter restarts, so spaces
                // break the title into groups.
                if (resultStr.IndexOf(completeList[i]) == -1)
                {
                    resultStr += completeList[i].Trim();
                    resultStrBytes += Encoding.Default.GetByteCount(completeList[i]);
                    if (resultStrBytes > 20)
                    {
                        resultStrBytes = 0;
                        resultStr += " ";
                    }
                }
            }
            //少于60个字节的话，尽量补齐
            if (Encoding.Default.GetByteCount(resultStr) < 60)
            {
                // Padding terms are appended in queue order until the byte count reaches 60,
                // skipping any term already present.
                for (int i = 0; i < singelNameList.Count; i++)
                {
                    if (resultStr.IndexOf(singelNameList[i]) == -1)
                    {
                        resultStr += singelNameList[i].Trim();
                        if (Encoding.Default.GetByteCount(resultStr) >= 60)
                        {
                            break;
                        }
                    }
                }
            }
            if (Encoding.Default.GetByteCount(resultStr) > 60)
            {
                // The title is cut to its first 60 bytes in the default encoding. TrimEnd then
                // drops trailing '?' characters, such as one left where the cut splits a
                // multi-byte character.
                byte[] tempNewStrBytes = Encoding.Default.GetBytes(resultStr.ToCharArray());
                string tempNewStr = Encoding.Default.GetString(tempNewStrBytes, 0, 60);
                resultStr = tempNewStr.TrimEnd('?');
            }
            //如果和原来一样的话就换一个随机词，先看看是否重复
            while (spItemName == resultStr)
            {
                string[] sysSortNameArr = spSysSort.Syssortname.Split(
                    new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // When every term equals the whole title, no replacement can change it.
                if (sysSortNameArr.Length > 0 && sysSortNameArr.All(s => s == resultStr))
                {
                    // Example: title "abc" with sort name "abc". Replacing and reinserting "abc"
                    // always gives back "abc", so the loop stops here.
                    break;
                }
                string randomSortName = sysSortNameArr[0];
                if (sysSortNameArr.Length > 1)
                {
                    Random rTemp = new Random();
                    int sort1 = rTemp.Next(0, sysSortNameArr.Length);
                    randomSortName = sysSortNameArr[sort1];
                }
                Random rTemp2 = new Random();
                int randomSortNameIndex = rTemp2.Next(0, resultStr.Length + 1);
                if (resultStr.Contains(randomSortName))
                {
                    // Every occurrence of the chosen term is removed first. The insert position is
                    // then drawn again within the shorter string, so the index stays in range.
                    resultStr = resultStr.Replace(randomSortName, "");
                    randomSortNameIndex = rTemp2.Next(0, resultStr.Length + 1);
                }
                resultStr = resultStr.Insert(randomSortNameIndex, randomSortName);

                if (Encoding.Default.GetByteCount(resultStr) > 60)
                {
                    byte[] tempNewStrBytes = Encoding.Default.GetBytes(resultStr.ToCharArray());
                    string tempNewStr = Encoding.Default.GetString(tempNewStrBytes, 0, 60);
                    resultStr = tempNewStr.TrimEnd('?');
                }
            }
            // The item passed in is changed and returned, not a copy, so the caller's item object
            // carries the new name.
            spItem.Name = resultStr;
            return spItem;
        }

        private string GetTempStr(string sourceStr, string splitStr)
        {
            string tempStr = string.Empty;
            // Splits sourceStr around the first occurrence of splitStr into prefix, match and
            // suffix, joined by commas with empty parts left out. Example: "abcde" split on "bc"
            // gives "a,bc,de", and "bcde" gives "bc,de". The caller must ensure splitStr occurs in
            // sourceStr, because IndexOf would return -1 otherwise.
            if (!string.IsNullOrEmpty(sourceStr.Substring(0, sourceStr.IndexOf(splitStr))))
            {
                tempStr += sourceStr.Substring(0, sourceStr.IndexOf(splitStr)) + ",";
            }
            if (!string.IsNullOrEmpty(sourceStr.Substring(sourceStr.IndexOf(splitStr), splitStr.Length)))
            {
                tempStr += sourceStr.Substring(sourceStr.IndexOf(splitStr), splitStr.Length) + ",";
            }
            if (!string.IsNullOrEmpty(sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length)))
            {
                tempStr += sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length);
            }
            return tempStr;
        }
        /// <summary>
        /// 更新数据库，Sp_item
        /// </summary>
        /// <param name="itemList">需要更新的产品信息</param>
        public void SaveChange(IList<Sp_item> itemList)
        {
            // Passes only the item list to the DAO.
            _theNameTaobaoDao.SaveChange(itemList);
        }
        /// <summary>
        /// 更新数据库，Sp_item，Sp_alibabaItem
        /// </summary>
        /// <param name="itemList">需要更新的产品信息</param>
        /// <param name="alibabaItemList">需要更新的阿里巴巴信息</param>
        public void SaveChange(IList<Sp_item> itemList, IList<Sp_alibabaItem> alibabaItemList, int sysId)
        {
            // A sysId of 1 saves only the items. Any other value also passes the Alibaba item list
            // to the DAO's two-list SaveChange.
            if (sysId == 1)
            {
                _theNameTaobaoDao.SaveChange(itemList);
            }
            else
            {
                _theNameTaobaoDao.SaveChange(itemList, alibabaItemList);
            }
        }
    } 
}
