/*
 * Matches an incoming property name, and the values seen for it, against scheme property rows held
 * in DataTables, and turns an input value into property value entities. The constructor stores the
 * tables, the include dictionary and two services, and the fields are not reassigned afterwards.
 * FindProperties and SearchProperties pick candidate rows with DataTable.Select filters and pass
 * them to FilterProperties. FilterProperties gathers candidates from best-row scoring, include
 * lists, extension names and value comparison, then orders them. GetPropertyValues uses the same
 * FindBestRow scoring to choose one scheme row for a value, and for rows flagged isvalue=1 it
 * refreshes defaults through the download service before reading one from the DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service.ToolServer;
using App.Matching;
using App.Property.Download;
using App.Products;
using StringTable = Resources2.StringTable;

namespace App.Properties
{
    /// <summary>
    /// 属性匹配转换
    /// </summary>
    class PropertyResolver
    {
        /// <summary>
        /// 系统属性表
        /// </summary>
        DataTable sysPropertyTable = null;
        /// <summary>
        /// 系统属性值表
        /// </summary>
        DataTable sysPropertyValueTable = null;
        /// <summary>
        /// 方案属性值表
        /// </summary>
        DataTable schemePropertyValueTable = null;
        /// <summary>
        /// 属性值转换表
        /// </summary>
        DataTable convertTable = null;
        /// <summary>
        /// Maps a property name to extra row names that GetIncludedRows accepts as matches for it;
        /// a name that is not a key gives no include-based match at all.
        /// </summary>
        private Dictionary<string, IList<string>> includeDictionary = null;
        /// <summary>
        /// 属性默认值下载服务
        /// </summary>
        private IPropertyDownloadService downloadService = null;
        /// <summary>
        /// 属性值匹配查询类
        /// </summary>
        private ISortPropertyDao sortPropertyDao = null;

        private string tag = string.Empty;
        /// <summary>
        /// Stores references only, with no null checks and no copies. The helpers GetExtNames,
        /// GetIncludeNames and GetExtNamesByName call Select on these tables directly, so callers
        /// that reach those paths must supply non-null tables.
        /// </summary>
        public PropertyResolver(DataTable sysPropertyValueTable, DataTable sysPropertyTable, DataTable schemePropertyValueTable, DataTable convertTable, Dictionary<string, IList<string>> includeDictionary, IPropertyDownloadService downloadService, ISortPropertyDao sortPropertyDao)
        {
            this.sysPropertyValueTable = sysPropertyValueTable;
            this.sysPropertyTable = sysPropertyTable;
            this.schemePropertyValueTable = schemePropertyValueTable;
            this.convertTable = convertTable;
            this.includeDictionary = includeDictionary;
            this.downloadService = downloadService;
            this.sortPropertyDao = sortPropertyDao;
        }

        /// <summary>
        /// 获取属性值对应关系（同时获取商家自定义属性值）
        /// </summary>
        /// <param name="inputValue">属性输入值（比如有可能是自定义属性输入值）</param>
        /// <param name="property">属性实体</param>
        /// <param name="convertValueTable">属性值转换表</param>
        /// <param name="schemeTable">方案属性值表</param>
        /// <param name="defaultValue">商家自定义属性值</param>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> GetPropertyValues(string inputValue, Sys_sysProperty property, DataTable convertValueTable, DataTable schemeTable, out Sys_productDefaultValue defaultValue)
        {
            defaultValue = null;
            if (property == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            //系统属性Id
            int propertyId = property.Id;
            // Value types 0 and 1 are resolved by matching against scheme rows. Any larger value
            // type takes the else branch, which passes the input text through unchanged.
            if (property.Valuetype <= 1)
            {
                //如果方案属性值为空，那么不存在属性值
                if (schemeTable == null || schemeTable.Rows.Count <= 0)
                {
                    return new List<Sys_sysPropertyValue>();
                }
                //通过系统属性id，获取方案属性表记录
                DataTable table = schemeTable;
                // Candidates are the scheme rows for this property id whose own valuetype is above
                // 1. The second Select argument is a sort expression taken from the string table,
                // so it fixes row order, and FindBestRow keeps the earlier row when similarity
                // scores tie.
                DataRow[] rows = table.Select("sysid=" + propertyId + " and valuetype>1", StringTable.GetText2(48892));
                //是否是属性匹配料
                bool isMatched = false;
                #region 属性毛重匹配?
                // Passed as bDefault. For a property that is not a selling property, FindBestRow
                // may fall back to a special-name row and set isMatched. For selling properties
                // that fallback is turned off, and isMatched stays false.
                bool notSellPro = !property.Issellpro;
                //获取属性值记录
                DataRow row = FindBestRow(rows, "name", inputValue, false, notSellPro, out isMatched);
                //如果找到对应属性值记录
                if (row != null)
                {
                    //如果这个属性值记录明确指出属性值为数量，那么获取默认值
                    if (DataConvert.ToInt(row["isvalue"]) == 1)
                    {
                        // Only rows with isvalue=1 trigger the lookup, and the row's rcid1 text is
                        // used as the code. GetDefaultValue returns null when the property id is
                        // not positive or the code is empty, so defaultValue can still be null
                        // here.
                        defaultValue = GetDefaultValue(property.Sortid, propertyId, DataConvert.ToString(row["rcid1"]));
                    }

                    // The single chosen row becomes the value list. In the matched-material case a
                    // price entry may be appended after the first value.
                    IList<Sys_sysPropertyValue> values = Sys_sysPropertyValue.TransDataRowToEntityList(table, row);
                    //如果是属性匹配料
                    if (isMatched && values.Count > 0)
                    {
                        //如果找到了是属性匹配料，获取料价属性
                        Sys_sysPropertyValue priceValue = CreatePriceValue(inputValue, values[0], convertValueTable);
                        // CreatePriceValue returns null when the convert table is missing or
                        // empty, or when no row has issell=1, the value's sortid and sysid 27. In
                        // that case the list keeps only the matched values.
                        if (priceValue != null)
                        {
                            values.Add(priceValue);
                        }
                    }
                    return values;
                }
                //没有找到对应属性记录，尝试通配
                else
                {
                    //扩展名相同的方案属性值记录
                    rows = GetRowsByExt(rows, property.Name, inputValue);
                    // This fallback runs only when FindBestRow found nothing. GetRowsByExt
                    // receives the property name and the raw input value as its type argument. It
                    // returns null rather than an empty array when nothing is found, which is why
                    // both checks are needed.
                    if (rows != null && rows.Length > 0)
                    {
                        return Sys_sysPropertyValue.TransDataRowsToEntityList(table, rows);
                    }
                }
                #endregion
                // Every path returns a list, possibly empty, and never null, so callers can
                // iterate the result without a null check.
                return new List<Sys_sysPropertyValue>();
            }
            else
            {
                #region 是否是数量,价格计算等等
                //例如:商家编码(BM)，数量，产地，外箱尺寸等等
                IList<Sys_sysPropertyValue> result = new List<Sys_sysPropertyValue>();
                // Value types above 1 do no lookup. One entity carries the input as both name and
                // value, and it copies the property id, Sysid and Sortid from the property.
                Sys_sysPropertyValue value = new Sys_sysPropertyValue();
                value.Name = inputValue;
                //不需要进行属性值匹配（输入类型属性，属性值就是原始输入值）
                value.Value = inputValue;
                //标题空格替换
                if (property.Sysid == 1 && !string.IsNullOrEmpty(inputValue) && inputValue.IndexOf("&nbsp;") >= 0)
                {
                    // Only Sysid 1 gets the "&nbsp;" entity replaced, so "A&nbsp;B" becomes "A B".
                    // Other system ids keep the text verbatim. The IsNullOrEmpty guard keeps a
                    // null input from reaching Replace.
                    value.Name = value.Name.Replace("&nbsp;", " ");
                    value.Value = value.Value.Replace("&nbsp;", " ");
                }
                value.Propertyid = property.Id;
                value.Sysid = property.Sysid;
                value.Sortid = property.Sortid;
                result.Add(value);
                return result;
                #endregion
            }
        }
        /// <summary>
        /// 尝试匹配属性数据
        /// </summary>
        public IList<Sys_sysProperty> FindProperties(Sys_sysProperty property, IList<string> values, int flag, int sortId, string type, DataTable schemeTable, DataTable valueTable)
        {
            // A null property yields an empty list. Direct properties (Levels 0 or 1) get one
            // strict pass over a filtered subset. Indirect ones try the sortId rows strictly, then
            // the other rows strictly, then the sortId rows again in loose mode.
            if (property == null)
            {
                return new List<Sys_sysProperty>();
            }
            IList<Sys_sysProperty> result = null;
            //----
            DataRow[] rows = null;
            // Unlike SearchProperties, schemeTable is not checked for null here, so callers must
            // pass a table even when it has no rows.
            if (!(property.Levels > 1))
            {
                #region 直接属性
                int firstSortId = 0;
                if (schemeTable.Rows.Count > 0)
                {
                    // Only the first scheme row's sortid is consulted. An empty table leaves it at
                    // 0, which is not one of 1, 2, 7 or 9, so isOther becomes true for every
                    // Sysid.
                    firstSortId = DataConvert.ToInt(schemeTable.Rows[0]["sortid"]);
                }
                bool isOther = false;
                //标准属性（标题，价格，数量，产地等等）
                if (property.Sysid == 1 || property.Sysid == 2 || property.Sysid == 7 || property.Sysid == 9)
                {
                    // isOther is false only when both property.Sysid and the first row's sortid
                    // are in {1, 2, 7, 9}. For example, Sysid 2 with a first sortid of 7 stays
                    // false, Sysid 2 with a first sortid of 5 becomes true, and any other Sysid is
                    // always true.
                    isOther = !(firstSortId == 1 || firstSortId == 2 || firstSortId == 7 || firstSortId == 9);
                }
                else
                {
                    isOther = true;
                }
                if (!isOther)
                {
                    int sellPro = property.Issellpro ? 1 : 0;
                    // The filter text from the string table is completed by appending the selling
                    // flag, 0 or 1, taken from the property.
                    rows = schemeTable.Select(StringTable.GetText2(49002) + sellPro);
                }
                else
                {
                    rows = schemeTable.Select(StringTable.GetText2(49076));
                }

                if (rows.Length > 0)
                {
                    result = FilterProperties(property, property.Name, values, flag, sortId, type, schemeTable, valueTable, rows, true);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
                #endregion
            }
            else
            {
                #region 间接属性
                //先匹配同一标准属性值类型（sortid）
                if (sortId > 0)
                {
                    // With a positive sortId, the filter combines the sortid equality with the
                    // type text placed between two string-table fragments. For zero or negative
                    // sortId only the equality is used, for example sortid=0.
                    rows = schemeTable.Select("sortid=" + sortId + StringTable.GetText2(49142) + type + StringTable.GetText2(4786));
                }
                else
                {
                    rows = schemeTable.Select("sortid=" + sortId);
                }
                //----
                if (rows.Length > 0)
                {
                    result = FilterProperties(property, property.Name, values, flag, sortId, type, schemeTable, valueTable, rows, true);
                    if (result != null && result.Count > 0)
                    {
                        return result; 
                    }
                }
                // The second attempt uses the same filter as the isOther branch above. It runs
                // whenever the sortId rows produced no result, whether or not there were any rows.
                DataRow[] otherRows = schemeTable.Select(StringTable.GetText2(49076));
                if (otherRows.Length > 0)
                {
                    result = FilterProperties(property, property.Name, values, flag, sortId, type, schemeTable, valueTable, otherRows, true);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
                //都没匹配到，放宽匹配
                if (rows.Length > 0)
                {
                    // The third attempt reuses the sortId rows with bChk false. This lets
                    // FindBestRow fall back to a special row, to part splitting, or to a
                    // similarity above 0.6. It runs only after both strict passes returned
                    // nothing.
                    result = FilterProperties(property, property.Name, values, flag, sortId, type, schemeTable, valueTable, rows, false);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
                #endregion
            }
            return new List<Sys_sysProperty>();
        }
        /// <summary>
        /// 尝试匹配属性数据
        /// </summary>
        public IList<Sys_sysProperty> SearchProperties(string name, IList<string> values, int flag, int sortId, string type, DataTable schemeTable, DataTable valueTable)
        {
            // An empty name, a flag of zero or less, or a missing or empty table gives an empty
            // list. The flag is also what enables MatchByValues inside FilterProperties.
            if (string.IsNullOrEmpty(name) || flag <= 0 || schemeTable == null || schemeTable.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            IList<Sys_sysProperty> result = null;
            //-----
            DataRow[] rows = null;
            //没有属性类型Sortid的值
            if (sortId <= 0)
            {
                rows = schemeTable.Select(StringTable.GetText2(49076));
                if (rows.Length > 0)
                {
                    // The property argument is null, so the Issellpro ordering block in
                    // FilterProperties is skipped. Order then depends only on how many values were
                    // supplied.
                    result = FilterProperties(null, name, values, flag, sortId, type, schemeTable, valueTable, rows, true);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
            }
            else
            {
                //属性类型Sortid的值
                DataTable table = schemeTable;
                rows = table.Select("sortid=" + sortId + StringTable.GetText2(49142) + type + StringTable.GetText2(4786));
                if (rows.Length > 0)
                {
                    // The order here differs from FindProperties: the sortId rows are tried
                    // loosely (bChk false) first, and the other rows are tried strictly
                    // afterwards.
                    result = FilterProperties(null, name, values, flag, sortId, type, schemeTable, valueTable, rows, false);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
                rows = schemeTable.Select(StringTable.GetText2(49076));
                if (rows.Length > 0)
                {
                    result = FilterProperties(null, name, values, flag, sortId, type, schemeTable, valueTable, rows, true);
                    if (result != null && result.Count > 0)
                    {
                        return result;
                    }
                }
            }
            return new List<Sys_sysProperty>();
        }

        /// <summary>
        /// 过滤数据筛选记录(跟同类型，组类型，属性的相似度有关) 
        /// </summary>
        private IList<Sys_sysProperty> FilterProperties(Sys_sysProperty property, string name, IList<string> values, int flag, int sortId, string type, DataTable schemeTable, DataTable valueTable, DataRow[] rows, bool bChk)
        {
            //完全匹配列表
            Dictionary<int, Sys_sysProperty> exactMatches = new Dictionary<int, Sys_sysProperty>();//完全相同
            //相同或类似属性匹配列表
            Dictionary<int, Sys_sysProperty> similarMatches = new Dictionary<int, Sys_sysProperty>();//类似
            // Candidates are gathered into two dictionaries keyed by property id. exactMatches is
            // filled from four sources in turn: best row, include list, included extension names,
            // and value comparison. similarMatches receives properties whose values failed even
            // the loose check inside FilterMatched. When an id enters exactMatches it is removed
            // from similarMatches at that moment. A later source never replaces an id that an
            // earlier source already placed in exactMatches.
            IList<Sys_sysProperty> matched = null;
            //属性匹配列表
            IList<Sys_sysProperty> result = new List<Sys_sysProperty>();

            #region 预先添加匹配

            //----
            //一定要优先匹配完全一致的属性 
            //第一组：最优先的匹配前提是属性值完全匹配
            bool isMatched = false;
            // Source one is the single best row by name. The caller's bChk is passed through and
            // bDefault is true, so in loose mode a special-name row may be returned.
            DataRow bestRow = FindBestRow(rows, "name", name, bChk, true, out isMatched);
            if (bestRow != null)
            {
                // FilterMatched keeps the properties whose values pass the strict check, or else
                // the loose check. Any that fail both are written into similarMatches as a side
                // effect.
                matched = FilterMatched(Sys_sysProperty.TransDataRowToEntityList(schemeTable, bestRow), valueTable, values, similarMatches);
                if (matched.Count > 0)
                {
                    int id = 0;
                    int i = 0;
                    for (; i < matched.Count; i++)
                    {
                        id = matched[i].Id;
                        if (!exactMatches.ContainsKey(id))
                        {
                            exactMatches[id] = matched[i];
                            if (similarMatches.ContainsKey(id))
                            {
                                similarMatches.Remove(id);
                            }
                        }
                    }
                }
            }

            //第二组：属性名包含匹配
            DataRow[] foundRows = GetIncludedRows(rows, name);
            // Source two takes rows whose name equals the name or appears in its include list. The
            // result is null when the name has no include entry.
            if (foundRows != null && foundRows.Length > 0)
            {
                matched = FilterMatched(Sys_sysProperty.TransDataRowsToEntityList(schemeTable, foundRows), valueTable, values, similarMatches);
                if (matched.Count > 0)
                {
                    int id = 0;
                    int i = 0;
                    for (; i < matched.Count; i++)
                    {
                        id = matched[i].Id;
                        if (!exactMatches.ContainsKey(id))
                        {
                            exactMatches[id] = matched[i];
                            if (similarMatches.ContainsKey(id))
                            {
                                similarMatches.Remove(id);
                            }
                        }
                    }
                }
            }

            //加模糊检索属性匹配
            foundRows = GetRowsByIncludedExt(rows, name);
            // Source three takes rows found through extension names of the name, using key lookup
            // first and a case-insensitive substring fallback (see GetRowsByIncludedExt).
            if (foundRows != null && foundRows.Length > 0)
            {
                matched = FilterMatched(Sys_sysProperty.TransDataRowsToEntityList(schemeTable, foundRows), valueTable, values, similarMatches);
                if (matched.Count > 0)
                {
                    int id = 0;
                    int i = 0;
                    for (; i < matched.Count; i++)
                    {
                        id = matched[i].Id;
                        if (!exactMatches.ContainsKey(id))
                        {
                            exactMatches[id] = matched[i];
                            if (similarMatches.ContainsKey(id))
                            {
                                similarMatches.Remove(id);
                            }
                        }
                    }
                }
            }

            //第三组：用属性值匹配
            matched = MatchByValues(flag, schemeTable, rows, valueTable, values);
            // Source four, MatchByValues, returns the property list of at most one row found by
            // comparing values. It does not go through FilterMatched, so it never adds anything to
            // similarMatches.
            if (matched.Count > 0)
            {
                int id = 0;
                int i = 0;
                for (; i < matched.Count; i++)
                {
                    id = matched[i].Id;
                    if (!exactMatches.ContainsKey(id))
                    {
                        exactMatches[id] = matched[i];
                        if (similarMatches.ContainsKey(id))
                        {
                            similarMatches.Remove(id);
                        }
                    }
                }
            }
            #endregion

            #region 交叉类型相似匹配
            // Ordering is applied only when values is not null. Selling candidates go first if the
            // property is a selling one. Then exactly one value favours Valuetype 0, and more than
            // one value favours Valuetype 1; an empty list adds neither. For example, a selling
            // property with values {"red"} yields: selling exact, selling similar, Valuetype 0
            // exact, Valuetype 0 similar, then the remaining exact and similar entries.
            if (values != null)
            {
                if (property != null)
                {
                    if (property.Issellpro)
                    {
                        foreach (KeyValuePair<int, Sys_sysProperty> pair in exactMatches)
                        {
                            if (pair.Value != null && pair.Value.Issellpro)
                            {
                                if (!result.Contains(pair.Value))
                                {
                                    result.Add(pair.Value);
                                }
                            }
                        }
                        foreach (KeyValuePair<int, Sys_sysProperty> pair in similarMatches)
                        {
                            if (pair.Value != null && pair.Value.Issellpro)
                            {
                                if (!result.Contains(pair.Value))
                                {
                                    result.Add(pair.Value);
                                }
                            }
                        }
                    }
                }
                if (values.Count == 1)
                {
                    foreach (KeyValuePair<int, Sys_sysProperty> pair in exactMatches)
                    {
                        if (pair.Value != null && pair.Value.Valuetype == 0)
                        {
                            if (!result.Contains(pair.Value))
                            {
                                result.Add(pair.Value);
                            }
                        }
                    }
                    foreach (KeyValuePair<int, Sys_sysProperty> pair in similarMatches)
                    {
                        if (pair.Value != null && pair.Value.Valuetype == 0)
                        {
                            if (!result.Contains(pair.Value))
                            {
                                result.Add(pair.Value);
                            }
                        }
                    }
                }
                else if (values.Count > 1)
                {
                    foreach (KeyValuePair<int, Sys_sysProperty> pair in exactMatches)
                    {
                        if (pair.Value != null && pair.Value.Valuetype == 1)
                        {
                            if (!result.Contains(pair.Value))
                            {
                                result.Add(pair.Value);
                            }
                        }
                    }
                    foreach (KeyValuePair<int, Sys_sysProperty> pair in similarMatches)
                    {
                        if (pair.Value != null && pair.Value.Valuetype == 1)
                        {
                            if (!result.Contains(pair.Value))
                            {
                                result.Add(pair.Value);
                            }
                        }
                    }
                }
            }
            #endregion

            // The remaining exact entries and then the similar entries are appended, so every
            // collected candidate appears in the result. The earlier blocks only pull some of them
            // forward, and the Contains checks keep the same object from being added twice.
            if (exactMatches.Count > 0)
            {
                foreach (KeyValuePair<int, Sys_sysProperty> pair in exactMatches)
                {
                    if (!result.Contains(pair.Value))
                    {
                        result.Add(pair.Value);
                    }
                }
            }
            if (similarMatches.Count > 0)
            {
                foreach (KeyValuePair<int, Sys_sysProperty> pair in similarMatches)
                {
                    if (!result.Contains(pair.Value))
                    {
                        result.Add(pair.Value);
                    }
                }
            }
            // The result is empty, never null, when no source produced a candidate.
            return result;
        }
        /// <summary>
        /// 查找属性List
        /// </summary>
        private IList<DataRow> FindRowsByExt(Dictionary<string, DataRow> nameRows, string name, string type)
        {
            // Each name from GetExtNames(name, type) is looked up in nameRows, which is keyed by
            // trimmed row name. Lookups are exact string comparisons, so a difference in case or
            // inner spacing misses. Rows are returned in the order of the ext names.
            IList<DataRow> result = new List<DataRow>();
            //----
            if (nameRows == null || nameRows.Count <= 0 || string.IsNullOrEmpty(name))
            {
                return result;
            }
            //----
            IList<string> extNames = GetExtNames(name, type);
            if (extNames != null && extNames.Count > 0)
            {
                int i = 0;
                for (; i < extNames.Count; i++)
                {
                    if (nameRows.ContainsKey(extNames[i]))
                    {
                        result.Add(nameRows[extNames[i]]);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取扩展名相同的属性记录
        /// </summary>
        private DataRow[] GetRowsByExt(DataRow[] rows, string name, string type)
        {
            // Returns null, never an empty array, for empty input or when no row is found.
            if (rows == null || rows.Length <= 0 || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(type))
            {
                return null;
            }
            // The ext names come from the system property table via system_name, with the fallback
            // cases handled in GetExtNamesByName.
            IList<string> extNames = GetExtNamesByName(name);
            if (!(extNames.Count > 0))
            {
                return null;
            }
            Dictionary<string, DataRow> nameRows = new Dictionary<string, DataRow>();
            string rowName = string.Empty;
            DataRow row = null;
            DataRow[] source = rows;
            int i = 0;
            for (; i < source.Length; i++)
            {
                row = source[i];
                rowName = DataConvert.ToString(row["name"]).Trim();
                // Rows with the same trimmed name overwrite earlier ones, so of duplicates only
                // the last row in the array can be returned.
                nameRows[rowName] = row;
            }
            IList<DataRow> result = new List<DataRow>();
            IList<DataRow> found = null;
            int j = 0;
            for (; j < extNames.Count; j++)
            {
                // Each ext name is expanded again through GetExtNames together with the type. The
                // hits are unioned in first-found order, and the Contains check prevents adding
                // the same row twice.
                found = FindRowsByExt(nameRows, extNames[j], type);
                int k = 0;
                for (; k < found.Count; k++)
                {
                    if (!result.Contains(found[k]))
                    {
                        result.Add(found[k]);
                    }
                }
            }
            if (result.Count > 0)
            {
                DataRow[] array = new DataRow[result.Count];
                result.CopyTo(array, 0);
                return array;
            }
            return null;
        }
        /// <summary>
        /// 获取扩展名相同的属性
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        private IList<string> GetExtNames(string name, string type)
        {
            // Finds the scheme row for this name and type, with a fallback through convert rows.
            // It then returns that row's ext value followed by the similar values of convert rows
            // whose sortid equals the scheme row id, with duplicates skipped.
            IList<string> result = new List<string>();
            //-----
            if (string.IsNullOrEmpty(name))
            {
                return result;
            }
            //----
            int schemeId = 0;
            string ext = string.Empty;
            DataTable convert = GetConvertTable();
            DataRow[] convertRows = null;
            DataTable scheme = GetSchemeTable();
            //-----
            DataTable table = scheme;
            DataRow[] schemeRows = table.Select(StringTable.GetText2(49198) + DbUtil.OerateSpecialChar(name) + "' and '" + DbUtil.OerateSpecialChar(type) + StringTable.GetText2(4786));
            if (schemeRows.Length > 0)
            {
                // Only the first scheme row selected is used, for both its id and its ext value.
                schemeId = DataConvert.ToInt(schemeRows[0]["id"]);
                ext = DataConvert.ToString(schemeRows[0]["ext"]).Trim();
            }
            else
            {
                // The fallback selects convert rows whose name matches a LIKE pattern beginning
                // with % and the escaped type.
                convertRows = convert.Select("name like '%" + DbUtil.OerateSpecialChar(type) + StringTable.GetText2(4786));
                if (convertRows.Length > 0)
                {
                    int i = 0;
                    for (; i < convertRows.Length; i++)
                    {
                        // For each such convert row, scheme rows are selected by its sortid, and
                        // the first one's column (named from the string table) is compared exactly
                        // with name. The first hit sets schemeId and ext and ends the loop.
                        schemeRows = scheme.Select(StringTable.GetText2(49334) + DataConvert.ToInt(convertRows[i]["sortid"]));
                        if (schemeRows.Length > 0)
                        {
                            if (DataConvert.ToString(schemeRows[0][StringTable.GetText2(49382)]) == name)
                            {
                                schemeId = DataConvert.ToInt(schemeRows[0]["id"]);
                                ext = DataConvert.ToString(schemeRows[0]["ext"]).Trim();
                                break;
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(ext))
            {
                result.Add(ext);
            }

            // A schemeId of 0 means no scheme row was found, so the result holds at most the ext
            // value. Otherwise, similar values from convert rows whose sortid equals the scheme id
            // are added once each.
            if (schemeId > 0)
            {
                string similar = string.Empty;
                convertRows = convert.Select("sortid=" + schemeId);
                int j = 0;
                for (; j < convertRows.Length; j++)
                {
                    similar = DataConvert.ToString(convertRows[j]["similar"]).Trim();
                    if (!result.Contains(similar))
                    {
                        result.Add(similar);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取属性值转换表
        /// </summary>
        private DataTable GetConvertTable()
        {
            return convertTable;
        }
        /// <summary>
        /// 获取方案属性值表
        /// </summary>
        /// <returns></returns>
        private DataTable GetSchemeTable()
        {
            return schemePropertyValueTable;
        }
        /// <summary>
        /// 料价属性标注
        /// </summary>
        private Sys_sysPropertyValue CreatePriceValue(string inputValue, Sys_sysPropertyValue value, DataTable table)
        {
            // Without a convert table there is no price entry, and the caller keeps only the
            // matched values.
            if (table == null || table.Rows.Count <= 0)
            {
                return null;
            }
            // A convert row must be a selling row in the value's sort and have sysid 27.
            DataRow[] rows = table.Select(" issell=1 and sortid=" + value.Sortid + " and sysid=27");
            //需要有料价属性
            if (rows.Length > 0)
            {
                // Only the first qualifying convert row is used. Its id becomes the property id,
                // sortid and sysid are copied from the matched value, the raw input becomes both
                // name and value, and Del is set to 0.
                Sys_sysPropertyValue priceValue = new Sys_sysPropertyValue();
                priceValue.Propertyid = DataConvert.ToInt(rows[0]["id"]);
                priceValue.Sortid = value.Sortid;
                priceValue.Name = inputValue;
                priceValue.Value = inputValue;
                priceValue.Sysid = value.Sysid;
                priceValue.Del = 0;
                return priceValue;
            }
            return null;
        }
        /// <summary>
        /// 获取属性默认值
        /// </summary>
        private Sys_productDefaultValue GetDefaultValue(int sortId, int propertyId, string code)
        {
            // The download runs only when both the id and the code are usable, and it runs before
            // the DAO read on every such call. Each default-value lookup therefore also triggers a
            // service call for the sort.
            Sys_productDefaultValue result = null;
            if (propertyId > 0 && !string.IsNullOrEmpty(code))
            {
                downloadService.DownloadOrUpdatePropertyDefaultValue(sortId);
                result = sortPropertyDao.GetProductDefaultValue(propertyId, code);
            }
            return result;
        }
        /// <summary>
        /// Returns the first property built from rows chosen by a string-table filter followed by
        /// sortId. It returns null for a missing or empty table, a sortId of zero or less, or when
        /// no rows match.
        /// </summary>
        private Sys_sysProperty GetPropertyBySortId(DataTable table, int sortId)
        {
            Sys_sysProperty result = null;
            if (table == null || table.Rows.Count <= 0 || sortId <= 0)
            {
                return result;
            }
            DataRow[] rows = table.Select(StringTable.GetText2(49334) + sortId);
            if (!(rows.Length > 0))
            {
                return result;
            }
            //系统属性实体
            IList<Sys_sysProperty> properties = Sys_sysProperty.TransDataRowsToEntityList(table, rows);
            if (properties == null || properties.Count <= 0)
            {
                return result;
            }
            return properties[0];
        }
        /// <summary>
        /// 尝试通过属性值，查询属性
        /// </summary>
        private IList<Sys_sysProperty> MatchByValues(int flag, DataTable schemeTable, DataRow[] rows, DataTable valueTable, IList<string> values)
        {
            // Walks the candidate rows in order and loads each row's values from valueTable by
            // sysid equal to the row id. Each value name that is not special, lowercased and
            // trimmed, is compared with every input value. The first hit returns that single row's
            // property list, so at most one property is ever found. A flag of zero or less
            // disables this search.
            IList<Sys_sysProperty> result = new List<Sys_sysProperty>();
            //-----
            if (flag <= 0 || rows == null || rows.Length <= 0 || values == null || values.Count <= 0 || valueTable == null || valueTable.Rows.Count <= 0)
            {
                return result;
            }
            //----
            DataRow[] valueRows = null;
            int id = 0;
            int i = 0;
            for (; i < rows.Length; i++)
            {
                id = DataConvert.ToInt(rows[i]["id"]);
                valueRows = valueTable.Select("sysid=" + id);
                if (valueRows.Length > 0)
                {
                    string valueName = string.Empty;
                    string baseName = string.Empty;
                    int j = 0;
                    for (; j < valueRows.Length; j++)
                    {
                        valueName = DataConvert.ToString(valueRows[j]["name"]).Trim().ToLower();
                        baseName = GetBaseText(valueName);
                        if (!IsSpecialName(valueName))
                        {
                            string current = string.Empty;
                            int k = 0;
                            for (; k < values.Count; k++)
                            {
                                current = values[k].Trim().ToLower();
                                //如果相同，那么该平台特定属性Id成为标准属性Id
                                if (current == valueName)
                                {
                                    return Sys_sysProperty.TransDataRowToEntityList(schemeTable, rows[i]);
                                }
                                //基属性名为空的属性，才继续判断包含匹配
                                if (baseName.Length <= 0 && valueName.Length > 1 && current.Length > 1)
                                {
                                    if (current.IndexOf(valueName) >= 0 || valueName.IndexOf(current) >= 0)
                                    {
                                        return Sys_sysProperty.TransDataRowToEntityList(schemeTable, rows[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 尝试通过属性包含字典，查询属性名称包含的属性
        /// </summary>
        private DataRow[] GetIncludedRows(DataRow[] drs, string name)
        {
            // Returns null when the name is not a dictionary key or nothing matches. Otherwise it
            // returns the rows whose untrimmed name equals name or appears in its include list, in
            // the order of the input rows.
            if (drs == null || drs.Length <= 0 || string.IsNullOrEmpty(name))
            {
                return null;
            }
            Dictionary<string, IList<string>> dictionary = GetIncludeDictionary();
            if (dictionary != null && dictionary.ContainsKey(name))
            {
                IList<string> includes = dictionary[name];
                IList<DataRow> found = new List<DataRow>();
                string rowName;

                foreach (DataRow dr in drs)
                {
                    rowName = DataConvert.ToString(dr["name"]);
                    if (rowName == name || includes.Contains(rowName))
                    {
                        found.Add(dr);
                    }
                }
                if (found.Count > 0)
                {
                    DataRow[] array = new DataRow[found.Count];
                    found.CopyTo(array, 0);
                    return array;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取属性包含属性list
        /// </summary>
        private Dictionary<string, IList<string>> GetIncludeDictionary()
        {
            return includeDictionary;
        }
        /// <summary>
        /// 属性包含的属性list
        /// </summary>
        private IList<string> GetIncludeNames(string name)
        {
            // Selects system property rows by a string-table filter around the escaped name, and
            // adds each row's include column as it is, empty strings included.
            IList<string> result = new List<string>();
            //-----
            if (string.IsNullOrEmpty(name))
            {
                return result;
            }
            //----
            DataTable table = GetSysPropertyTable();
            DataRow[] rows = table.Select(StringTable.GetText2(49198) + DbUtil.OerateSpecialChar(name) + StringTable.GetText2(4786));
            if (!(rows.Length > 0))
            {
                return result;
            }
            int i = 0;
            for (; i < rows.Length; i++)
            {
                result.Add(DataConvert.ToString(rows[i]["include"]));
            }
            return result;
        }
        /// <summary>
        /// 获取系统属性值表
        /// </summary>
        private DataTable GetSysValueTable()
        {
            return sysPropertyValueTable;
        }
        /// <summary>
        /// 获取系统属性表
        /// </summary>
        private DataTable GetSysPropertyTable()
        {
            return sysPropertyTable;
        }
        /// <summary>
        /// 获取扩展名称的属性，扩展属性可能不唯一
        /// </summary>
        private IList<string> GetExtNamesByName(string name)
        {
            // Handles three cases. Exactly one system_name row gives its trimmed
            // string-table-named column. Several rows list the values contained in name first and
            // the rest after, each group in row order. No rows gives every system value name that
            // occurs inside name.
            IList<string> result = new List<string>();
            //-----
            if (string.IsNullOrEmpty(name))
            {
                return result;
            }
            //----
            DataTable table = GetSysPropertyTable();
            DataRow[] rows = table.Select("system_name='" + DbUtil.OerateSpecialChar(name) + StringTable.GetText2(4786));
            if (rows.Length == 1)
            {
                result.Add(DataConvert.ToString(rows[0][StringTable.GetText2(49382)]).Trim());
                return result;
            }
            else
            {
                string ext;
                //有多个,不完全匹配
                if (rows.Length > 1)
                {
                    ext = string.Empty;
                    //名称包含的排在前面
                    IList<string> others = new List<string>();
                    int i = 0;
                    for (; i < rows.Length; i++)
                    {
                        ext = DataConvert.ToString(rows[i][StringTable.GetText2(49382)]).Trim();
                        // The comparison ignores case. An empty ext counts as contained, because
                        // IndexOf with an empty string returns 0, so it lands in the first group.
                        if (!(name.IndexOf(ext, StringComparison.OrdinalIgnoreCase) < 0))
                        {
                            result.Add(ext);
                            continue;
                        }
                        others.Add(ext);
                    }
                    i = 0;
                    for (; i < others.Count; i++)
                    {
                        result.Add(others[i]);
                    }
                    return result;
                }
                else
                {
                    //没有对应的记录
                    ext = string.Empty;
                    DataTable valueTable = GetSysValueTable();
                    int i = 0;
                    for (; i < valueTable.Rows.Count; i++)
                    {
                        ext = DataConvert.ToString(valueTable.Rows[i]["name"]).Trim();
                        // Every row of the value table is scanned, and duplicates are not removed.
                        // For example, name "net weight" with value names "weight" and "net" adds
                        // both, while an empty value name is always added.
                        if (!(name.IndexOf(ext, StringComparison.OrdinalIgnoreCase) < 0))
                        {
                            result.Add(ext);
                        }
                    }
                    return result;
                }
            }
        }
        /// <summary>
        /// 获取包含名称相同的属性记录
        /// </summary>
        /// <param name="nameRows">属性名记录</param>
        /// <param name="name">扩展名</param>
        /// <returns></returns>
        private IList<DataRow> FindIncludedRows(Dictionary<string, DataRow> nameRows, string name)
        {
            // First tries exact keys taken from the include column of rows matching name. If none
            // hit, it falls back to the first key, in dictionary enumeration order, that contains
            // name ignoring case, and adds at most that one row.
            IList<DataRow> result = new List<DataRow>();
            //----
            if (nameRows == null || nameRows.Count <= 0 || string.IsNullOrEmpty(name))
            {
                return result;
            }
            //----
            IList<string> includes = GetIncludeNames(name);
            if (includes != null && includes.Count > 0)
            {
                int i = 0;
                for (; i < includes.Count; i++)
                {
                    if (nameRows.ContainsKey(includes[i]))
                    {
                        result.Add(nameRows[includes[i]]);
                    }
                }
            }
            if (!(result.Count > 0))
            {
                //尝试包含
                string[] keys = new string[nameRows.Keys.Count];
                nameRows.Keys.CopyTo(keys, 0);
                string key;
                string[] source = keys;
                for (int i = 0; i < source.Length; i++)
                {
                    key = source[i];
                    if (!(key.IndexOf(name, StringComparison.OrdinalIgnoreCase) < 0))
                    {
                        result.Add(nameRows[key]);
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取扩展名包含的属性记录
        /// </summary>
        private DataRow[] GetRowsByIncludedExt(DataRow[] rows, string name)
        {
            // Works like GetRowsByExt, but each ext name is resolved through FindIncludedRows. It
            // returns null rather than an empty array when nothing is found.
            if (rows == null || rows.Length <= 0 || string.IsNullOrEmpty(name))
            {
                return null;
            }
            IList<string> extNames = GetExtNamesByName(name);
            if (!(extNames.Count > 0))
            {
                return null;
            }
            Dictionary<string, DataRow> nameRows = new Dictionary<string, DataRow>();
            string rowName = string.Empty;
            DataRow row = null;
            DataRow[] source = rows;
            int i = 0;
            for (; i < source.Length; i++)
            {
                row = source[i];
                rowName = DataConvert.ToString(row["name"]).Trim();
                nameRows[rowName] = row;
            }
            IList<DataRow> result = new List<DataRow>();
            IList<DataRow> found = null;
            int j = 0;
            for (; j < extNames.Count; j++)
            {
                found = FindIncludedRows(nameRows, extNames[j]);
                if (found != null && found.Count > 0)
                {
                    int k = 0;
                    for (; k < found.Count; k++)
                    {
                        if (!result.Contains(found[k]))
                        {
                            result.Add(found[k]);
                        }
                    }
                }
            }
            if (result.Count > 0)
            {
                DataRow[] array = new DataRow[result.Count];
                result.CopyTo(array, 0);
                return array;
            }
            return null;
        }
        /// <summary>
        /// 判断系统属性是否匹配
        /// </summary>
        private bool IsPropertyMatched(Sys_sysProperty property, DataTable valueTable, IList<string> values, bool chk)
        {
            // A null property never matches. A value type above 1, no input values, or an empty
            // value table counts as a match, because there is nothing to compare. Sysid 9 selling
            // properties always match. A property with no value rows fails.
            if (property == null)
            {
                return false;
            }
            else if (property.Valuetype > 1 || values == null || values.Count <= 0 || valueTable == null || valueTable.Rows.Count <= 0)
            {
                return true;
            }
            if (property.Sysid == 9 && property.Issellpro)
            {
                return true;
            }
            DataRow[] rows = valueTable.Select("sysid=" + property.Id);
            if (!(rows.Length > 0))
            {
                return false;
            }
            string valueName = string.Empty;

            DataRow row;
            for (int j = 0; j < rows.Length; j++)
            {
                row = rows[j];
                valueName = DataConvert.ToString(row["name"]).Trim();
                // Strict mode needs exact, case-sensitive equality after trimming. Loose mode
                // accepts containment in either direction, ignoring case. For example, "Red"
                // against "dark red" fails strict but passes loose, and an empty value name passes
                // loose against any input.
                if (chk)
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (values[i].Trim() == valueName)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (values[i].Trim().IndexOf(valueName, StringComparison.OrdinalIgnoreCase) >= 0 || valueName.IndexOf(values[i].Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 筛选属性值匹配的属性(先完全匹配，再包含匹配)
        /// </summary>
        private IList<Sys_sysProperty> FilterMatched(IList<Sys_sysProperty> properties, DataTable valueTable, IList<string> values, Dictionary<int, Sys_sysProperty> similarMatches)
        {
            // The strict pass runs first. If any property passes it, only those are returned and
            // similarMatches is untouched. Otherwise a loose pass returns the loose matches and
            // records every failure in similarMatches by id. For example, three properties with
            // none strict and one loose return that one, and the other two go to similarMatches.
            IList<Sys_sysProperty> result = new List<Sys_sysProperty>();
            //-----
            if (properties == null || properties.Count <= 0)
            {
                return result;
            }
            //----
            Sys_sysProperty property = null;
            int i = 0;
            for (; i < properties.Count; i++)
            {
                property = properties[i];
                if (IsPropertyMatched(property, valueTable, values, true))
                {
                    result.Add(property);
                }
            }
            if (result.Count > 0)
            {
                return result;
            }
            else
            {
                int j = 0;
                for (; j < properties.Count; j++)
                {
                    property = properties[j];
                    if (IsPropertyMatched(property, valueTable, values, false))
                    {
                        result.Add(property);
                    }
                    else
                    {
                        //在所有匹配到的方案属性值中都找不到，再加入相似组
                        similarMatches[property.Id] = property;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// 计算相似度
        /// </summary>
        private double GetSimilarity(string first, string second, bool ignoreCase)
        {
            // Averages the LCS score and the Damerau-Levenshtein score, both computed with the
            // same case setting. For example, scores of 0.8 and 1.0 average to 0.9, which does not
            // pass the strict check in FindBestRow because that needs a value above 0.9.
            double lcsScore = 0d;
            LcsSimilarity similarity = new LcsSimilarity();
            similarity.ComputeSimilarity(first, second, out lcsScore, ignoreCase);
            double distanceScore = 0;
            StringSimilar.DamerauLevenshteinDistance(first, second, out distanceScore, ignoreCase);
            return (lcsScore + distanceScore) / 2;
        }
        /// <summary>
        /// 获取最匹配的属性记录
        /// </summary>
        /// <param name="drs">属性记录</param>
        /// <param name="name">列名</param>
        /// <param name="val">属性值</param>
        /// <param name="chk">是否严格匹配</param>
        /// <param name="bDefault">是否允许返回特殊属性记录</param>
        /// <param name="bMatch">作属性匹配的</param>
        /// <returns></returns>
        private DataRow FindBestRow(DataRow[] drs, string name, string val, bool chk, bool bDefault, out bool bMatch)
        {
            // An empty value or no rows returns null with bMatch false.
            bMatch = false;
            if (string.IsNullOrEmpty(val))
            {
                return null;
            }
            else if (drs == null || drs.Length <= 0)
            {
                return null;
            }
            //----
            //先查询是否有特殊属性记录
            DataRow specialRow = null;
            // The first row whose trimmed text is a special name is remembered. Its presence
            // blocks the single-candidate shortcuts in the edge, containment and stripped stages,
            // which pushes the search to the later stages.
            string text = string.Empty;
            DataRow row;
            int i = 0;
            for (; i < drs.Length; i++)
            {
                row = drs[i];
                text = DataConvert.ToString(row[name]).Trim();
                if (IsSpecialName(text))
                {
                    specialRow = row;
                    break;
                }
            }
            // Both the value and the row texts are trimmed, stripped of every space and
            // lowercased, so "Net Weight" and "netweight" compare equal.
            val = val.Trim().Replace(" ", "").ToLower();
            //----
            Dictionary<string, DataRow> nameRows = new Dictionary<string, DataRow>();
            DataRow bestRow = null;
            double bestScore = 0d;
            double score = 0d;
            i = 0;
            for (; i < drs.Length; i++)
            {
                text = DataConvert.ToString(drs[i][name]).Trim().Replace(" ", "").ToLower();
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                // An exact normalized match returns at once, even when a special row exists, and
                // bMatch stays false.
                if (text == val)
                {
                    //如果完全匹配，直接返回
                    return drs[i];
                }
                // Keys are normalized texts, so rows with the same normalized text collapse to the
                // last one for the later stages. Similarity scoring still sees every row.
                nameRows[text] = drs[i];
                score = GetSimilarity(text, val, false);
                // Strictly greater keeps the earlier row on ties. If the new best row has a fixed
                // text in column 4 and 2 in column 7, it is returned at once and all later stages
                // are skipped. Both columns are read by position.
                if (score > bestScore)
                {
                    bestScore = score;
                    bestRow = drs[i];
                    if (DataConvert.ToString(bestRow[4]) == "输入框" && DataConvert.ToInt(bestRow[7]) == 2)
                    {
                        return bestRow;
                    }
                }
            }
            IList<DataRow> edgeRows = new List<DataRow>();
            string key = string.Empty;
            //前后匹配，例如标准属性值（毛重），Val（属性值4.25毛重）
            foreach (KeyValuePair<string, DataRow> pair in nameRows)
            {
                key = pair.Key;
                // Prefix or suffix in either direction; for example, key "netweight" and value
                // "netweight4.25" match. A row is accepted here only if it is the only edge hit
                // and there is no special row.
                if (val.StartsWith(key) || key.StartsWith(val) || val.EndsWith(key) || key.EndsWith(val))
                {
                    edgeRows.Add(pair.Value);
                }
            }

            if (edgeRows.Count == 1 && specialRow == null)
            {
                return edgeRows[0];
            }
            else
            {
                //2.尝试包含匹配的情况
                IList<DataRow> containRows = new List<DataRow>();
                foreach (KeyValuePair<string, DataRow> pair in nameRows)
                {
                    key = pair.Key;
                    // Substring containment anywhere, which covers every edge hit as well. The
                    // same single-hit, no-special-row rule applies.
                    if (val.IndexOf(key) >= 0 || key.IndexOf(val) >= 0)
                    {
                        containRows.Add(pair.Value);
                    }
                }
                if (containRows.Count == 1 && specialRow == null)
                {
                    return containRows[0];
                }
                else
                {
                    //3先去单位再匹配
                    string strippedVal = val.Replace("规格", "").Replace("属性", "").Replace("之", "").Replace("产品", "").Replace("号", "").Replace("型号", "").Replace("型", "").Replace(" ", "").Replace("=", "").Replace(":", "").Replace("：", "").Replace("下标", "").Replace(StringTable.GetText2(23694), "").Replace(StringTable.GetText2(23750), "");
                    string strippedKey = string.Empty;
                    Dictionary<string, DataRow> strippedRows = new Dictionary<string, DataRow>();
                    foreach (KeyValuePair<string, DataRow> pair in nameRows)
                    {
                        key = pair.Key;
                        strippedKey = key.Replace("规格", "").Replace("属性", "").Replace("之", "").Replace("产品", "").Replace("号", "").Replace("型号", "").Replace("型", "").Replace(" ", "").Replace("=", "").Replace(":", "").Replace("：", "").Replace("下标", "").Replace(StringTable.GetText2(23694), "").Replace(StringTable.GetText2(23750), "");
                        // Keys that become empty after stripping are skipped. A stripped key equal
                        // to the stripped value returns at once, even when a special row exists.
                        if (string.IsNullOrEmpty(strippedKey))
                        {
                            continue;
                        }
                        if (strippedVal == strippedKey)
                        {
                            return pair.Value;
                        }
                        strippedRows[strippedKey] = pair.Value;
                    }
                    IList<DataRow> strippedContainRows = new List<DataRow>();
                    key = string.Empty;
                    foreach (KeyValuePair<string, DataRow> pair in strippedRows)
                    {
                        key = pair.Key;
                        // Containment on the stripped texts, with the same rule that only a single
                        // hit is accepted and only without a special row.
                        if (strippedVal.IndexOf(key) >= 0 || key.IndexOf(strippedVal) >= 0)
                        {
                            strippedContainRows.Add(pair.Value);
                        }
                    }
                    if (strippedContainRows.Count == 1 && specialRow == null)
                    {
                        return strippedContainRows[0];
                    }
                    else
                    {
                        // valUnits concatenates every match of the string-table regex. valBase is
                        // the text with those matches and a few words removed. Keys are reduced
                        // the same way, so two texts that differ only in stripped words or in the
                        // order of base and pattern parts can still compare equal.
                        string valUnits = ExtractPattern(strippedVal);
                        string valBase = GetBaseText(strippedVal);
                        string valCombined = valBase + valUnits;
                        //-----
                        string combinedKey = string.Empty;
                        //--
                        Dictionary<string, DataRow> combinedRows = new Dictionary<string, DataRow>();
                        foreach (KeyValuePair<string, DataRow> pair in strippedRows)
                        {
                            key = pair.Key;
                            combinedKey = GetBaseText(key) + ExtractPattern(key);
                            if (string.IsNullOrEmpty(combinedKey))
                            {
                                continue;
                            }
                            // An equal combined key returns at once, regardless of the special
                            // row.
                            if (valCombined == combinedKey)
                            {
                                return pair.Value;
                            }
                            combinedRows[combinedKey] = pair.Value;
                        }
                        IList<DataRow> combinedContainRows = new List<DataRow>();
                        foreach (KeyValuePair<string, DataRow> pair in combinedRows)
                        {
                            key = pair.Key;
                            if (valCombined.IndexOf(key) >= 0 || key.IndexOf(valCombined) >= 0)
                            {
                                combinedContainRows.Add(pair.Value);
                            }
                        }
                        if (combinedContainRows.Count == 1 && specialRow == null)
                        {
                            return combinedContainRows[0];
                        }
                        //--
                        combinedContainRows.Clear();
                        // Compares only the pattern part extracted from each combined key with
                        // valUnits. The first equal one, in dictionary enumeration order, wins.
                        foreach (KeyValuePair<string, DataRow> pair in combinedRows)
                        {
                            key = pair.Key;
                            combinedKey = ExtractPattern(key);

                            if (string.IsNullOrEmpty(combinedKey))
                            {
                                continue;
                            }
                            else if (valUnits == combinedKey)
                            {
                                return pair.Value;
                            }
                        }
                        if (combinedContainRows.Count == 1)
                        {
                            return combinedContainRows[0];
                        }
                        else if (chk)
                        {
                            // 模糊匹配度门槛需要高
                            if (bestScore > 0.9)
                            {
                                // Strict mode never uses the special row or part splitting. A best
                                // similarity of 0.95 returns bestRow, while 0.9 or less returns
                                // null.
                                return bestRow;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else if (specialRow != null && bDefault)
                        {
                            //如果是属性值则强制匹配
                            bMatch = true;
                            // Loose mode with bDefault and a special row returns that row with
                            // bMatch true. GetPropertyValues treats this as the matched-material
                            // case and may add a price entry.
                            return specialRow;
                        }
                        else
                        {
                            // Splits the normalized value, not the stripped one, on the listed
                            // separators. With at least two parts, the first part that contains or
                            // is contained in any stripped key, ignoring case, returns that row.
                            // For example, "cotton/polyester" returns the row keyed "cotton".
                            string[] parts = val.Split(new char[] { ' ', '/', '\\', ':', '(', ')', '-', '（', '）', '：', '、', '【', '】', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts != null && parts.Length > 1)
                            {
                                i = 0;
                                for (; i < parts.Length; i++)
                                {
                                    foreach (KeyValuePair<string, DataRow> pair in strippedRows)
                                    {
                                        text = pair.Key;
                                        if (text.IndexOf(parts[i], StringComparison.OrdinalIgnoreCase) >= 0 || parts[i].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            return pair.Value;
                                        }
                                    }
                                }
                            }
                            if (combinedContainRows != null && combinedContainRows.Count >= 1)
                            {
                                return combinedContainRows[0];
                            }
                            // 模糊匹配度门槛需要降低
                            else if (bestScore > 0.6)
                            {
                                // This is the last fallback, with a lower threshold. An average
                                // similarity of 0.7 returns bestRow, and anything at or below 0.6
                                // returns null.
                                return bestRow;
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it removes regex matches
        /// first and then a fixed list of words and punctuation, so what remains is the non-pattern
        /// part of the text.
        /// </summary>
        private string GetBaseText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return RemovePattern(text).Replace("规格", "").Replace("号", "").Replace("型号", "").Replace("型", "").Replace(" ", "").Replace("=", "").Replace(":", "");
        }
        /// <summary>
        /// The regex is built from the string table on every call, both here and in ExtractPattern,
        /// so the two methods always use the same pattern.
        /// </summary>
        private string RemovePattern(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            Regex regex = new Regex(StringTable.GetText2(48050));
            return regex.Replace(text, "");
        }
        /// <summary>
        /// Concatenates the match values in the order they occur, with no separator; for example,
        /// matches "x" and "y" give "xy". No match gives an empty string.
        /// </summary>
        private string ExtractPattern(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            Regex regex = new Regex(StringTable.GetText2(48050));
            MatchCollection matches = regex.Matches(text, 0);
            if (!(matches.Count > 0))
            {
                return string.Empty;
            }
            string result = string.Empty;
            for (int i = 0; i < matches.Count; i++)
            {
                result += matches[i].Value;
            }
            return result;
        }
        /// <summary>
        /// Returns true when the text contains any of three string-table texts, and false for null
        /// or empty text.
        /// </summary>
        private bool IsSpecialName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            if (text.IndexOf(StringTable.GetText2(48836)) >= 0 || text.IndexOf(StringTable.GetText2(48844)) >= 0 || text.IndexOf(StringTable.GetText2(49648)) >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
