/*
 * Maps product property names and values from one category's attribute set onto another category's
 * attribute set, working on in-memory DataTables of target properties and target property values.
 * ConvertPropertyToOtherSort and the public name-based overload choose candidate target property
 * rows by level and parent, then hand them to a private matcher. That matcher merges four sources
 * into one ordered list: fuzzy name matching, a user-supplied name-relation dictionary, keyword
 * tables and matching on the product's value list. ConvertPropertyValueToOtherProperty maps one
 * value onto one target property, either by matching a selectable value row or by building a
 * free-text value. GetMatchRow is the shared fuzzy matcher that every path relies on. The keyword
 * tables and the relation dictionary are supplied once through the constructor and are only read
 * by this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 属性转换
    /// </summary>
    class PropertyConvert
    {
        #region 变量

        /// <summary>
        /// Rows with proKeyName and childName columns. GetPropertyChildName reads the child names
        /// of a key name, and GetPropertyKeyName reads the key names of a child name.
        /// </summary>
        private DataTable _propertyChildNameDt = null;
        /// <summary>
        /// Keyword list that GetPropertyKeyName scans through its keyName column when a property
        /// name has no childName row.
        /// </summary>
        private DataTable _propertyKeyNameDt = null;
        /// <summary>
        /// Value key rows (id, proKeyName, valueKeyName). GetPropertyValueChildName uses them to
        /// find the key value that a value name belongs to.
        /// </summary>
        private DataTable _propertyValueKeyNameDt = null;
        /// <summary>
        /// Value child rows (proValueKeyNameId, valueChildName) that link child value names to a
        /// row of the value key table by its id.
        /// </summary>
        private DataTable _propertyValueChildNameDt = null;
        /// <summary>
        /// Maps a source property name to extra target property names.
        /// GetPropRowsFromUserPropertyNameRel treats a name with no key as having no relation.
        /// </summary>
        private Dictionary<string, System.Collections.Generic.IList<string>> _userPropertyNameRelDic = null;
        /// <summary>
        /// Used only by GetProductDefaultValue, together with the DAO below.
        /// </summary>
        private IDownloadOrUpdatePropertyService _downloadOrUpdatePropertyService = null;
        private IProductDataDao _productDataDao = null;
        private string _lastSizeGroup = string.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// Stores the given references unchanged and checks none of them for null. Every table must
        /// therefore be set before a path that calls Select on it.
        /// </summary>
        public PropertyConvert(DataTable propertyKeyNameDt,DataTable propertyChildNameDt,DataTable propertyValueKeyNameDt, DataTable propertyValueChildNameDt,
            Dictionary<string,System.Collections.Generic.IList<string>> userPropertyNameRelDic,IDownloadOrUpdatePropertyService downloadOrUpdatePropertyService,IProductDataDao productDataDao)
        {
            _propertyKeyNameDt = propertyKeyNameDt;
            _propertyChildNameDt = propertyChildNameDt;
            _propertyValueKeyNameDt = propertyValueKeyNameDt;
            _propertyValueChildNameDt = propertyValueChildNameDt;
            _userPropertyNameRelDic = userPropertyNameRelDic;
            _downloadOrUpdatePropertyService = downloadOrUpdatePropertyService;
            _productDataDao = productDataDao;
        }
        #endregion

        #region 属性值转换，向某属性转换
        /// <summary>
        /// 属性值转换，{其他}
        /// </summary>
        /// <param name="curPropertyValueName"></param>
        /// <param name="otherProperty"></param>
        /// <param name="otherSortPropDt"></param>
        /// <param name="otherSortProValueDt"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName,
               Sys_sysProperty otherProperty, DataTable otherSortPropDt, DataTable otherSortProValueDt, out Sys_productDefaultValue defaultValueEntity)
        {
            // The out value stays null on every path except a matched row flagged as a standard
            // product.
            defaultValueEntity = null;
            if (otherProperty == null) return new System.Collections.Generic.List<Sys_sysPropertyValue>();
            int otherProId = otherProperty.Id;
            // Valuetype 0 and 1 must match a row of otherSortProValueDt. Any larger Valuetype goes
            // to the else branch, which copies the text unchanged.
            if (otherProperty.Valuetype <= 1)
            {
                // With no value rows there is nothing to match, so an empty list is returned and
                // no keyword search is tried.
                if (otherSortProValueDt == null || otherSortProValueDt.Rows.Count <= 0) return new System.Collections.Generic.List<Sys_sysPropertyValue>();
                System.Collections.Generic.IList<Sys_sysPropertyValue> proValueList2 = null;
                System.Collections.Generic.IList<Sys_sysPropertyValue> proValueList3 = null;
                DataTable table = otherSortProValueDt;
                // Takes only the non-deleted values of this property, with rows that have child
                // properties first. Earlier rows win GetMatchRow's exact check and its best-score
                // tie, so those rows are preferred.
                DataRow[] rows = table.Select("propertyId=" + otherProId + " and del=0", "hasChildProperty desc");//按有子属性的优先排序
                // Passed as allowReturnOther. A catch-all row ("其他", "其它" or "自定义") can be the
                // fallback only when the target property is not a sales property.
                bool isSellPro = !(otherProperty.Issellpro);
                bool hasOther;
                //优先精确匹配
                DataRow otherMatchRow = GetMatchRow(rows, "name", curPropertyValueName, false, isSellPro, out hasOther);
                if(otherMatchRow != null)
                {
                    // Only a row with isStandardProduct equal to 1 triggers the default-value
                    // lookup. The lookup is keyed by the target sort id, the property id and the
                    // matched row's value column.
                    if (DataConvert.ToInt(otherMatchRow["isStandardProduct"]) == 1) defaultValueEntity = GetProductDefaultValue(otherProperty.Sortid, otherProId, DataConvert.ToString(otherMatchRow["value"]));

                    proValueList2 = Sys_sysPropertyValue.TransDataRowToEntityList(table, otherMatchRow);
                    // hasOther is set only when GetMatchRow fell back to the catch-all row. The
                    // original text is then kept by appending a free-text child value of that row,
                    // if the target table defines one.
                    if (hasOther && proValueList2.Count > 0)//有其他模糊匹配
                    {
                        Sys_sysPropertyValue matchOtherValue = ConvertPropertyValueToOther(curPropertyValueName, proValueList2[0], otherSortPropDt);
                        if (matchOtherValue != null) proValueList2.Add(matchOtherValue);
                    }
                    return proValueList2;
                }
                else
                {
                    //字符串存在关系匹配
                    rows = GetPropValueRowsByProKeySearch(rows, otherProperty.Name, curPropertyValueName);
                    if (rows != null && rows.Length > 0)
                    {
                        proValueList3 = Sys_sysPropertyValue.TransDataRowsToEntityList(table, rows);
                        return proValueList3;
                    }
                }
                return new System.Collections.Generic.List<Sys_sysPropertyValue>();
            }
            else
            {
                // For free-text types a single value is built from the input text and bound to the
                // target property's id, system id and sort id, with no table lookup.
                System.Collections.Generic.IList<Sys_sysPropertyValue> proValueList = new System.Collections.Generic.List<Sys_sysPropertyValue>();
                //输入框类型直接赋值
                Sys_sysPropertyValue proValue = new Sys_sysPropertyValue();
                proValue.Name = curPropertyValueName;
                proValue.Value = curPropertyValueName;
                //衣帽鞋包，其他改为棋
                if(otherProperty.Sysid == 1)
                {
                    if(!string.IsNullOrEmpty(curPropertyValueName) && curPropertyValueName.IndexOf("其") >= 0)
                    {
                        proValue.Name = proValue.Name.Replace("其", "棋");
                        proValue.Value = proValue.Value.Replace("其", "棋");
                    }
                }
                proValue.Propertyid = otherProperty.Id;
                proValue.Sysid = otherProperty.Sysid;
                proValue.Sortid = otherProperty.Sortid;
                proValueList.Add(proValue);
                return proValueList;
            }
        }
        #endregion

        #region 属性转换，向某类目转换

        /// <summary>
        /// 属性转换，向某类目的属性转换
        /// </summary>
        /// <param name="proName"></param>
        /// <param name="otherSortPropDt"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyToOtherSort(Sys_sysProperty curProperty,System.Collections.Generic.IList<string> proValueList,
            int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // A null source property yields an empty list. All other exits also return a list,
            // never null.
            if (curProperty == null) return new System.Collections.Generic.List<Sys_sysProperty>();
            System.Collections.Generic.IList<Sys_sysProperty> otherMatchProList = null;
            DataRow[] otherSortPropRows = null;
            // Levels 0 or 1 search only top-level target properties. Deeper levels try the
            // parent's children first and then fall back.
            if (curProperty.Levels <= 1)//一级类目下的属性
            {
                int srcSortId = 0;
                // The system id is read from the first target row and treated as holding for the
                // whole table. An empty table leaves it 0, which turns onlyMatchLevel1 off.
                if (otherSortPropDt.Rows.Count > 0) srcSortId = DataConvert.ToInt(otherSortPropDt.Rows[0]["sysId"]);
                bool onlyMatchLevel1 = false;//是否只匹配一级类目是主体属性
                // When both the source property and the target table have one of the listed system
                // ids, top-level candidates are also restricted to the same sales-property flag.
                // Example: a sales property with Sysid 2 mapped into a table whose first row has
                // sysId 7 sees only rows with isSellPro=1.
                if (curProperty.Sysid == 1 || curProperty.Sysid == 2 || curProperty.Sysid == 7 || curProperty.Sysid == 9)
                {
                    if (srcSortId == 1 || srcSortId == 2 || srcSortId == 7 || srcSortId == 9) onlyMatchLevel1 = true;
                }
                if (onlyMatchLevel1)
                {
                    int isSellPro = curProperty.Issellpro ? 1 : 0;
                    // The bool is written as 0 or 1 because the DataTable filter compares the
                    // isSellPro column with a number.
                    otherSortPropRows = otherSortPropDt.Select("parentid=0 and del=0 and isSellPro=" + isSellPro);
                }
                else
                {
                    otherSortPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                }
                if (otherSortPropRows.Length > 0)
                {
                    // Strict mode (onlyEqual true). The first non-empty result is returned at
                    // once, and an empty result falls through to the final empty list.
                    otherMatchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, true);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
            }
            else
            {
                // Single quotes in the parent value are doubled so the DataTable filter literal
                // stays valid; for example a'b becomes a''b inside the quotes.
                if (otherProParentId > 0)
                {
                    otherSortPropRows = otherSortPropDt.Select("parentid=" + otherProParentId + " and parentPropertyValue='"
                        + (otherProParentValue ?? string.Empty).Replace("'", "''") + "'");
                }
                else
                {
                    // Without a positive parent id the filter has neither the parent value
                    // condition nor del=0.
                    otherSortPropRows = otherSortPropDt.Select("parentid=" + otherProParentId);
                }
                if (otherSortPropRows.Length > 0)
                {
                    // First attempt: the parent's children in strict mode. Here GetMatchRow
                    // accepts only its structured matches, or a similarity above 0.9.
                    otherMatchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, true);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
                //子属性，先匹配一级类目
                DataRow[] topSortPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (topSortPropRows.Length > 0)
                {
                    otherMatchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                       otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, topSortPropRows, true);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
                // Last attempt: the same child rows in loose mode, so GetMatchRow may also return
                // a catch-all row, a token match or a row scoring above 0.6.
                if (otherSortPropRows.Length > 0)
                {
                    otherMatchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                          otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, false);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
            }
            // Reached only when every attempt above produced an empty result.
            return new System.Collections.Generic.List<Sys_sysProperty>();
        }
        /// <summary>
        /// 属性转换，按属性名称转换
        /// </summary>
        /// <param name="proName"></param>
        /// <param name="otherSortPropDt"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, System.Collections.Generic.IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // An empty name, a non-positive sort id or an empty table returns an empty list at
            // once.
            if (string.IsNullOrEmpty(curPropertyName) || otherSortId <= 0 || otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0) return new System.Collections.Generic.List<Sys_sysProperty>();
            System.Collections.Generic.IList<Sys_sysProperty> otherMatchProList = null;
            DataRow[] otherSortPropRows = null;
            // A non-positive parent id searches only top-level properties, in strict mode.
            if (otherProParentId <= 0)//一级类目下的属性
            {
                otherSortPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (otherSortPropRows.Length > 0)
                {
                    // Passing null as the source property skips the sales-property ordering step
                    // in the private overload.
                    otherMatchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, true);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
            }
            else
            {
                // Unlike ConvertPropertyToOtherSort, this path searches the parent's children in
                // loose mode first and then the top-level properties in strict mode. It has no
                // final loose retry.
                otherSortPropRows = otherSortPropDt.Select("parentid=" + otherProParentId + " and parentPropertyValue='"
                    + (otherProParentValue ?? string.Empty).Replace("'", "''") + "'");
                if (otherSortPropRows.Length > 0)
                {
                    otherMatchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, false);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
                //子属性，先匹配一级类目
                otherSortPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (otherSortPropRows.Length > 0)
                {
                    otherMatchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt, otherSortPropRows, true);
                    if (otherMatchProList != null && otherMatchProList.Count > 0) return otherMatchProList;
                }
            }
            return new System.Collections.Generic.List<Sys_sysProperty>();
        }
        /// <summary>
        /// 属性转换，按属性名称转换
        /// </summary>
        /// <param name="curPropertyName"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <param name="otherSortPropDt"></param>
        /// <param name="otherSortProValueDt"></param>
        /// <param name="otherSortPropRows"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(Sys_sysProperty curSysPro, string curPropertyName, System.Collections.Generic.IList<string> proValueList,
            int otherSortId, int otherProParentId, string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt, DataRow[] otherSortPropRows,bool onlyEqual)
        {
            // Collects accepted properties by id. The first stage to add an id keeps its entity,
            // so the order of the stages decides which object is kept.
            System.Collections.Generic.Dictionary<int, Sys_sysProperty> dic = new System.Collections.Generic.Dictionary<int, Sys_sysProperty>();
            // Holds properties whose names matched but whose values did not, as a lower-priority
            // tail. An id is removed from it as soon as any stage accepts that property.
            System.Collections.Generic.Dictionary<int, Sys_sysProperty> dicNotMatchValuePro = new System.Collections.Generic.Dictionary<int, Sys_sysProperty>();
            System.Collections.Generic.IList<Sys_sysProperty> matchProList = null;

            //属性名称精确匹配
            bool hasOtherPro = false;
            // Stage 1: fuzzy name match. allowReturnOther is true, so in loose mode a catch-all
            // row can be returned here.
            DataRow otherMatchRow = GetMatchRow(otherSortPropRows, "name", curPropertyName, onlyEqual, true, out hasOtherPro);
            if (otherMatchRow != null)
            {
                matchProList = Sys_sysProperty.TransDataRowToEntityList(otherSortPropDt, otherMatchRow);
                // FilterPropertys keeps the properties whose value list fits proValueList and
                // records the misfits in dicNotMatchValuePro.
                matchProList = FilterPropertys(matchProList, otherSortProValueDt, proValueList, dicNotMatchValuePro);
                if (matchProList.Count > 0)
                {
                    int proId = 0;
                    for (int i = 0; i < matchProList.Count; i++)
                    {
                        proId = matchProList[i].Id;
                        if (!dic.ContainsKey(proId))
                        {
                            dic[proId] = matchProList[i];
                            if (dicNotMatchValuePro.ContainsKey(proId)) dicNotMatchValuePro.Remove(proId);//删除已匹配的属性
                        }
                    }
                }
            }
            //属性名称关系匹配
            DataRow[] matchPropRows = GetPropRowsFromUserPropertyNameRel(otherSortPropRows, curPropertyName);
            if (matchPropRows != null && matchPropRows.Length > 0)
            {
                matchProList = Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, matchPropRows);
                matchProList = FilterPropertys(matchProList, otherSortProValueDt, proValueList, dicNotMatchValuePro);
                if (matchProList.Count > 0)
                {
                    int proId = 0;
                    for (int i = 0; i < matchProList.Count; i++)
                    {
                        proId = matchProList[i].Id;
                        if (!dic.ContainsKey(proId))
                        {
                            dic[proId] = matchProList[i];
                            if (dicNotMatchValuePro.ContainsKey(proId)) dicNotMatchValuePro.Remove(proId);//删除已匹配的属性
                        }
                    }
                }
            }
            //属性名称Key关系匹配
            matchPropRows = GetPropRowsByProKeySearch(otherSortPropRows, curPropertyName);
            if (matchPropRows != null && matchPropRows.Length > 0)
            {
                matchProList = Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, matchPropRows);
                matchProList = FilterPropertys(matchProList, otherSortProValueDt, proValueList, dicNotMatchValuePro);
                if (matchProList.Count > 0)
                {
                    int proId = 0;
                    for (int i = 0; i < matchProList.Count; i++)
                    {
                        proId = matchProList[i].Id;
                        if (!dic.ContainsKey(proId))
                        {
                            dic[proId] = matchProList[i];
                            if (dicNotMatchValuePro.ContainsKey(proId)) dicNotMatchValuePro.Remove(proId);//删除已匹配的属性
                        }
                    }
                }
            }

            //商品属性值精确匹配
            matchProList = ConvertPropertyFromProValueList(otherSortId, otherSortPropDt, otherSortPropRows, otherSortProValueDt, proValueList);

            if (matchProList.Count > 0)
            {
                int proId = 0;
                for (int i = 0; i < matchProList.Count; i++)
                {
                    proId = matchProList[i].Id;
                    if (!dic.ContainsKey(proId))
                    {
                        dic[proId] = matchProList[i];
                        if (dicNotMatchValuePro.ContainsKey(proId)) dicNotMatchValuePro.Remove(proId);//删除已匹配的属性
                    }
                }
            }

            // The output is rebuilt from the two dictionaries. Each step below appends only
            // properties not already in the list, so earlier steps fix the order.
            matchProList = new System.Collections.Generic.List<Sys_sysProperty>();
            if (proValueList != null)
            {
                #region 特殊情况卖家属性优先
                // When the source is a sales property, target sales properties come first:
                // accepted ones, then unmatched ones.
                if (curSysPro != null)
                {
                    if (curSysPro.Issellpro)
                    {
                        foreach (KeyValuePair<int, Sys_sysProperty> kp in dic)
                        {
                            if (kp.Value != null && kp.Value.Issellpro)
                            {
                                if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                            }
                        }
                        foreach (KeyValuePair<int, Sys_sysProperty> kp in dicNotMatchValuePro)
                        {
                            if (kp.Value != null && kp.Value.Issellpro)
                            {
                                if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                            }
                        }
                    }
                }
                #endregion

                #region 优先文本类型的属性
                // One input value brings Valuetype 0 properties forward next; several values bring
                // Valuetype 1 properties forward. Example: proValueList ["红色","蓝色"] with accepted
                // properties of Valuetype 0 and 1 puts the Valuetype 1 property before the
                // Valuetype 0 one.
                if (proValueList.Count == 1)
                {
                    foreach (KeyValuePair<int, Sys_sysProperty> kp in dic)
                    {
                        if (kp.Value != null && kp.Value.Valuetype == 0)
                        {
                            if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                        }
                    }
                    foreach (KeyValuePair<int, Sys_sysProperty> kp in dicNotMatchValuePro)
                    {
                        if (kp.Value != null && kp.Value.Valuetype == 0)
                        {
                            if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                        }
                    }
                }
                else if (proValueList.Count > 1)
                {
                    foreach (KeyValuePair<int, Sys_sysProperty> kp in dic)
                    {
                        if (kp.Value != null && kp.Value.Valuetype == 1)
                        {
                            if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                        }
                    }
                    foreach (KeyValuePair<int, Sys_sysProperty> kp in dicNotMatchValuePro)
                    {
                        if (kp.Value != null && kp.Value.Valuetype == 1)
                        {
                            if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                        }
                    }
                }
                #endregion
            }
            // The remaining accepted properties come next, then the remaining unmatched ones, each
            // group in dictionary enumeration order. With a null proValueList only these two steps
            // run.
            if (dic.Count > 0)
            {
                foreach (KeyValuePair<int, Sys_sysProperty> kp in dic)
                {
                    if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                }
            }
            if (dicNotMatchValuePro.Count > 0)
            {
                foreach (KeyValuePair<int, Sys_sysProperty> kp in dicNotMatchValuePro)
                {
                    if (!matchProList.Contains(kp.Value)) matchProList.Add(kp.Value);
                }
            }

            return matchProList;
        }
        /// <summary>
        /// 按关键字获取属性值行
        /// </summary>
        /// <param name="dicProValueNameToRow"></param>
        /// <param name="proKeyName"></param>
        /// <param name="fromProValueName"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<DataRow> GetPropValueRowsByOneProKey(System.Collections.Generic.Dictionary<string, DataRow> dicProValueNameToRow, string proKeyName, string fromProValueName)
        {
            System.Collections.Generic.IList<DataRow> propValueRowList = new System.Collections.Generic.List<DataRow>();
            // An empty list, never null, is returned for missing input, so callers can loop over
            // the result directly.
            if (dicProValueNameToRow == null || dicProValueNameToRow.Count <= 0 || string.IsNullOrEmpty(proKeyName)) return propValueRowList;
            //关系匹配
            System.Collections.Generic.IList<string> proValueNameList = GetPropertyValueChildName(proKeyName, fromProValueName);
            if (proValueNameList != null && proValueNameList.Count > 0)
            {
                for (int i = 0; i < proValueNameList.Count; i++)
                {
                    if (dicProValueNameToRow.ContainsKey(proValueNameList[i]))
                    {
                        propValueRowList.Add(dicProValueNameToRow[proValueNameList[i]]);
                    }
                }
            }
            return propValueRowList;
        }
        /// <summary>
        /// 属性值行查找
        /// </summary>
        /// <param name="sourcePropRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <returns></returns>
        private DataRow[] GetPropValueRowsByProKeySearch(DataRow[] sourcePropValueRows, string fromPropertyName, string fromProValueName)
        {
            // Returns null rather than an empty array when nothing matches or an input is empty;
            // the caller checks for both.
            if (sourcePropValueRows == null || sourcePropValueRows.Length <= 0
                 || string.IsNullOrEmpty(fromPropertyName) || string.IsNullOrEmpty(fromProValueName)) return null;
            //关键字查找
            System.Collections.Generic.IList<string> proKeyNameList = GetPropertyKeyName(fromPropertyName);
            if (proKeyNameList.Count <= 0) return null;
            System.Collections.Generic.Dictionary<string, DataRow> dicProValueNameToRow = new System.Collections.Generic.Dictionary<string, DataRow>();
            string proName = string.Empty;
            // Rows are indexed by trimmed name. When two rows share a name, the later row replaces
            // the earlier one.
            foreach (DataRow row in sourcePropValueRows)
            {
                proName = DataConvert.ToString(row["name"]).Trim();
                dicProValueNameToRow[proName] = row;
            }
            System.Collections.Generic.IList<DataRow> matchProRowList = new System.Collections.Generic.List<DataRow>();
            System.Collections.Generic.IList<DataRow> oneMatchProRowList = null;
            // Rows are gathered key by key and de-duplicated, so the result follows key order
            // first and relation order second.
            for (int i = 0; i < proKeyNameList.Count; i++)
            {
                oneMatchProRowList = GetPropValueRowsByOneProKey(dicProValueNameToRow, proKeyNameList[i], fromProValueName);
                for (int j = 0; j < oneMatchProRowList.Count; j++)
                {
                    if (!matchProRowList.Contains(oneMatchProRowList[j]))
                    {
                        matchProRowList.Add(oneMatchProRowList[j]);
                    }
                }
            }
            if (matchProRowList.Count > 0)
            {
                DataRow[] matchProRows = new DataRow[matchProRowList.Count];
                matchProRowList.CopyTo(matchProRows, 0);
                return matchProRows;
            }

            return null;
        }
        /// <summary>
        /// 获取属性值关系名称
        /// </summary>
        /// <param name="proKeyName"></param>
        /// <param name="fromProValueName"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<string> GetPropertyValueChildName(string proKeyName,string fromProValueName)
        {
            System.Collections.Generic.IList<string> keyNameList = new System.Collections.Generic.List<string>();
            // An empty key name yields an empty list without touching the tables.
            if (string.IsNullOrEmpty(proKeyName)) return keyNameList;
            int proValueKeyId = 0;
            string proValueKeyName = string.Empty;
            DataTable propertyValueChildNameDt = GetPropertyValueChildNameDt();
            DataRow[] rows = null;

            // First try: the value itself is a key value, meaning a row where both the key name
            // and the value key name equal the inputs. Both strings pass through
            // DataUtil.DbUtil.OerateSpecialChar before they are quoted.
            DataTable propertyValueKeyNameDt = GetPropertyValueKeyNameDt();
            DataRow[] proValueKeyNameRows = propertyValueKeyNameDt.Select("proKeyName='" + DataUtil.DbUtil.OerateSpecialChar(proKeyName) + "' and valueKeyName='" + DataUtil.DbUtil.OerateSpecialChar(fromProValueName) + "'");
            if (proValueKeyNameRows.Length > 0)
            {
                proValueKeyId = DataConvert.ToInt(proValueKeyNameRows[0]["id"]);
                proValueKeyName = DataConvert.ToString(proValueKeyNameRows[0]["valueKeyName"]).Trim();
            }
            else
            {
                // Otherwise the value is looked up as a child name. Among its linked key rows, the
                // first whose proKeyName equals proKeyName exactly (untrimmed and case-sensitive)
                // is taken.
                rows = propertyValueChildNameDt.Select("valueChildName='" + DataUtil.DbUtil.OerateSpecialChar(fromProValueName) + "'");
                if (rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        proValueKeyNameRows = propertyValueKeyNameDt.Select("id=" + DataConvert.ToInt(rows[i]["proValueKeyNameId"]));
                        if (proValueKeyNameRows.Length > 0)
                        {
                            if (DataConvert.ToString(proValueKeyNameRows[0]["proKeyName"]) == proKeyName)
                            {
                                proValueKeyId = DataConvert.ToInt(proValueKeyNameRows[0]["id"]);
                                proValueKeyName = DataConvert.ToString(proValueKeyNameRows[0]["valueKeyName"]).Trim();
                                break;
                            }
                        }
                    }
                }
            }
            // Builds the result from the key value name followed by every distinct child name
            // under that key id. Example: key row 5 with valueKeyName "A" and children "A1" and
            // "A2", looked up by "A2", gives ["A","A1","A2"].
            if (!string.IsNullOrEmpty(proValueKeyName)) keyNameList.Add(proValueKeyName);
            if (proValueKeyId > 0)
            {
                string propValueChildName = string.Empty;
                rows = propertyValueChildNameDt.Select("proValueKeyNameId=" + proValueKeyId);
                for (int i = 0; i < rows.Length; i++)
                {
                    propValueChildName = DataConvert.ToString(rows[i]["valueChildName"]).Trim();
                    if (!keyNameList.Contains(propValueChildName)) keyNameList.Add(propValueChildName);
                }
            }
            return keyNameList;

        }

        /// <summary>
        /// Each Get...Dt and Get...Dic accessor returns the object given to the constructor; none
        /// of them load or copy data.
        /// </summary>
        private DataTable GetPropertyValueChildNameDt()
        {
            return _propertyValueChildNameDt;
        }
        private DataTable GetPropertyValueKeyNameDt()
        {
            return _propertyValueKeyNameDt;
        }

        /// <summary>
        /// Builds the free-text companion for a catch-all value. The first target property whose
        /// parentProValueId is the matched value's id and whose valueType is 2 receives the
        /// original text as both name and value. desParentPro is used without a null check; its
        /// caller passes the first element of a non-empty list.
        /// </summary>
        private Sys_sysPropertyValue ConvertPropertyValueToOther(string ordiProValueName, Sys_sysPropertyValue desParentPro, DataTable otherSortPropDt)
        {
            if (otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0) return null;
            DataRow[] otherSortPropRows = otherSortPropDt.Select("parentProValueId=" + desParentPro.Id + " and valueType=2");
            if (otherSortPropRows.Length > 0)
            {
                return new Sys_sysPropertyValue()
                {
                    Propertyid = DataConvert.ToInt(otherSortPropRows[0]["id"]),
                    Sortid = desParentPro.Sortid,
                    Name = ordiProValueName,
                    Value = ordiProValueName,
                    Sysid = desParentPro.Sysid,
                    Del = 0
                };
            }
            return null;
        }

        /// <summary>
        /// Nothing is looked up unless the property id is positive and the value is non-empty. The
        /// service call for the sort runs before the DAO reads the default by property id and
        /// value.
        /// </summary>
        private Sys_productDefaultValue GetProductDefaultValue(int sortId, int proId, string proValue)
        {
            Sys_productDefaultValue defaultValueEntity = null;
            if (proId > 0 && !string.IsNullOrEmpty(proValue))
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdatePropertyDefaultValue(sortId);
                defaultValueEntity = _productDataDao.GetProductDefaultValue(proId, proValue);
            }
            return defaultValueEntity;
        }
        /// <summary>
        /// 属性标识获取属性
        /// </summary>
        /// <param name="otherSortPropDt"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        private Sys_sysProperty GetPropertyById(DataTable otherSortPropDt, int propertyId)
        {
            // Returns the first entity built from the rows with this id. It returns null for an
            // empty table, a non-positive id or no matching row.
            Sys_sysProperty sysPro = null;
            if (otherSortPropDt == null || otherSortPropDt.Rows.Count <= 0 || propertyId <= 0) return sysPro;
            DataRow[] rows = otherSortPropDt.Select("id=" + propertyId);
            if (rows.Length <= 0) return sysPro;
            System.Collections.Generic.IList<Sys_sysProperty> proList = Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, rows);
            if (proList == null || proList.Count <= 0) return sysPro;
            return proList[0];
        }
        /// <summary>
        /// 属性值对应匹配属性
        /// </summary>
        /// <param name="proDt">属性</param>
        /// <param name="proValueDt">属性值</param>
        /// <param name="proValue">属性值</param>
        /// <returns></returns>
        private System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyFromProValueList(int toSortId, DataTable proDt, DataRow[] toSortPropRows, DataTable proValueDt, System.Collections.Generic.IList<string> proValueList)
        {
            System.Collections.Generic.IList<Sys_sysProperty> proList = new System.Collections.Generic.List<Sys_sysProperty>();
            // Any missing input returns an empty list. On every other path at most one property is
            // returned.
            if (toSortId <= 0 || toSortPropRows == null || toSortPropRows.Length <= 0 || proValueList == null || proValueList.Count <= 0
                || proValueDt == null || proValueDt.Rows.Count <= 0) return proList;
            DataRow[] proValueRows = null;
            int proId = 0;
            // Properties are scanned in the given row order, so the first property with a matching
            // value wins.
            for (int i = 0; i < toSortPropRows.Length; i++)
            {
                proId = DataConvert.ToInt(toSortPropRows[i]["id"]);
                // Takes every value row of the property; no del condition is applied here.
                proValueRows = proValueDt.Select("propertyId=" + proId);
                if (proValueRows.Length > 0)
                {
                    string proValueName = string.Empty;
                    string proValueNameEN = string.Empty;
                    for (int j = 0; j < proValueRows.Length; j++)
                    {
                        // Both sides are trimmed and lower-cased before they are compared.
                        proValueName = DataConvert.ToString(proValueRows[j]["name"]).Trim().ToLower();
                        // An empty result means the name has nothing left once the Chinese
                        // characters and the separators that GetEnglishStr strips are removed.
                        proValueNameEN = GetEnglishStr(proValueName);

                        // Catch-all values are skipped, so a 其他 or 自定义 value never pulls its
                        // property in.
                        if (IsOtherValue(proValueName)) continue;
                        string proVal = string.Empty;
                        for (int k = 0; k < proValueList.Count; k++)
                        {

                            proVal = proValueList[k].Trim().ToLower();
                            if (proVal == proValueName)//值完全相等才匹配
                            {
                                return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                            }
                            //少部分属性值转换，英文属性值不圆滑匹配
                            //如果值符合英文需要圆滑匹配的，不要删除，如人群年龄段
                            if (proValueNameEN.Length <= 0 && proValueName.Length > 1 && proVal.Length > 1)
                            {
                                if (proVal.IndexOf(proValueName) >= 0 || proValueName.IndexOf(proVal) >= 0)
                                {
                                    return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                                }
                            }
                        }
                    }
                }
            }
            return proList;
        }
        /// <summary>
        /// 从用户添加的属性关系中获取属性
        /// </summary>
        /// <param name="sourcePropRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <returns></returns>
        private DataRow[] GetPropRowsFromUserPropertyNameRel(DataRow[] sourcePropRows, string fromPropertyName)
        {
            // Null is returned for empty input and for no hits; the caller checks for both.
            if (sourcePropRows == null || sourcePropRows.Length <= 0 || string.IsNullOrEmpty(fromPropertyName)) return null;
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> dicUserPropertyNameRel = GetUserPropertyNameRelDic();
            // A name missing from the dictionary means no relation, even when a row has the very
            // same name.
            if (dicUserPropertyNameRel != null && dicUserPropertyNameRel.ContainsKey(fromPropertyName))
            {
                System.Collections.Generic.IList<string> userPropNameList = dicUserPropertyNameRel[fromPropertyName];
                System.Collections.Generic.IList<DataRow> userPropRowList = new System.Collections.Generic.List<DataRow>();
                string propertyName = string.Empty;
                foreach (DataRow row in sourcePropRows)
                {
                    propertyName = DataConvert.ToString(row["name"]);
                    // Names are compared here without trimming, unlike the keyword paths, which
                    // trim row names first.
                    if (propertyName == fromPropertyName || userPropNameList.Contains(propertyName))
                    {
                        userPropRowList.Add(row);
                    }
                }
                if (userPropRowList.Count > 0)
                {
                    DataRow[] propRows = new DataRow[userPropRowList.Count];
                    userPropRowList.CopyTo(propRows, 0);
                    return propRows;
                }
            }
            return null;
        }
        private Dictionary<string,System.Collections.Generic.IList<string>> GetUserPropertyNameRelDic()
        {
            return _userPropertyNameRelDic;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 属性名称关系名称
        /// </summary>
        /// <param name="proKeyName"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<string> GetPropertyChildName(string proKeyName)
        {
            System.Collections.Generic.IList<string> keyNameList = new System.Collections.Generic.List<string>();
            if (string.IsNullOrEmpty(proKeyName)) return keyNameList;
            DataTable dt = GetPropertyChildNameDt();
            // Returns every child name for the key, untrimmed and in table order, or an empty list
            // when the key has none.
            DataRow[] rows = dt.Select("proKeyName='" + DataUtil.DbUtil.OerateSpecialChar(proKeyName) + "'");
            if (rows.Length <= 0) return keyNameList;
            for (int i = 0; i < rows.Length; i++)
            {
                keyNameList.Add(DataConvert.ToString(rows[i]["childName"]));
            }
            return keyNameList;
        }
        private DataTable GetPropertyKeyNameDt()
        {
            return _propertyKeyNameDt;
        }

        private DataTable GetPropertyChildNameDt()
        {
            return _propertyChildNameDt;
        }

        /// <summary>
        /// 属性名关键字转换
        /// </summary>
        /// <param name="fromSysPropertyName"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<string> GetPropertyKeyName(string fromSysPropertyName)
        {
            System.Collections.Generic.IList<string> propKeyNameList = new System.Collections.Generic.List<string>();
            if (string.IsNullOrEmpty(fromSysPropertyName)) return propKeyNameList;
            DataTable dt = GetPropertyChildNameDt();
            // An exact childName lookup decides which of the three cases below applies.
            DataRow[] rows = dt.Select("childName='" + DataUtil.DbUtil.OerateSpecialChar(fromSysPropertyName) + "'");
            // Exactly one row: its trimmed key name is the only result.
            if (rows.Length == 1)//完全一致
            {
                propKeyNameList.Add(DataConvert.ToString(rows[0]["proKeyName"]).Trim());
                return propKeyNameList;
            }
            else if (rows.Length > 1)
            {
                // Several rows: keys that occur in the name (ignoring case) come first and the
                // rest follow, both in table order. Example: name "鞋码" with keys "码" and "尺码"
                // gives ["码","尺码"].
                string propKeyName = string.Empty;
                System.Collections.Generic.IList<string> propKeyNameList2 = new System.Collections.Generic.List<string>();
                for (int i = 0; i < rows.Length; i++)
                {
                    propKeyName = DataConvert.ToString(rows[i]["proKeyName"]).Trim();
                    if (fromSysPropertyName.IndexOf(propKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        propKeyNameList.Add(propKeyName);//优先匹配
                    }
                    else
                    {
                        propKeyNameList2.Add(propKeyName);
                    }
                }
                for (int i = 0; i < propKeyNameList2.Count; i++)
                {
                    propKeyNameList.Add(propKeyNameList2[i]);
                }
                return propKeyNameList;
            }
            else//查找关键词
            {
                // No row: every keyword from the keyword table that occurs in the name, ignoring
                // case, in table order. The result may be empty.
                string proKeyName = string.Empty;
                DataTable propertyKeyNameDt = GetPropertyKeyNameDt();
                for (int i = 0; i < propertyKeyNameDt.Rows.Count; i++)
                {
                    proKeyName = DataConvert.ToString(propertyKeyNameDt.Rows[i]["keyName"]).Trim();
                    if (fromSysPropertyName.IndexOf(proKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        propKeyNameList.Add(proKeyName);
                    }
                }
                return propKeyNameList;
            }
        }
        /// <summary>
        /// 按关键字获取属性行
        /// </summary>
        /// <param name="dicProNameToRow"></param>
        /// <param name="proKeyName"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<DataRow> GetPropRowsByOneProKey(System.Collections.Generic.Dictionary<string, DataRow> dicProNameToRow, string proKeyName)
        {
            System.Collections.Generic.IList<DataRow> propRowList = new System.Collections.Generic.List<DataRow>();

            // An empty list, never null, is returned for missing input.
            if (dicProNameToRow == null || dicProNameToRow.Count <= 0 || string.IsNullOrEmpty(proKeyName)) return propRowList;

            //子属性关系匹配
            System.Collections.Generic.IList<string> propChildNameList = GetPropertyChildName(proKeyName);
            if (propChildNameList != null && propChildNameList.Count > 0)
            {
                for (int i = 0; i < propChildNameList.Count; i++)
                {
                    if (dicProNameToRow.ContainsKey(propChildNameList[i]))
                    {
                        propRowList.Add(dicProNameToRow[propChildNameList[i]]);
                    }
                }
            }
            // Only when no child name hit: the first row name that contains the key, ignoring
            // case. The break limits this to a single row, and which row depends on dictionary
            // enumeration order.
            if (propRowList.Count <= 0)
            {
                //关键字搜索匹配
                string[] sourceProNames = new string[dicProNameToRow.Keys.Count];
                dicProNameToRow.Keys.CopyTo(sourceProNames, 0);
                foreach (string proName in sourceProNames)
                {
                    if (proName.IndexOf(proKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        propRowList.Add(dicProNameToRow[proName]);
                        break;
                    }
                }
            }

            return propRowList;
        }
        /// <summary>
        /// 属性行查找
        /// </summary>
        /// <param name="sourcePropRows"></param>
        /// <param name="fromPropertyName"></param>
        /// <returns></returns>
        private DataRow[] GetPropRowsByProKeySearch(DataRow[] sourcePropRows, string fromPropertyName)
        {
            // Mirrors GetPropValueRowsByProKeySearch but works on property rows, returning null on
            // empty input or no hits.
            if (sourcePropRows == null || sourcePropRows.Length <= 0 || string.IsNullOrEmpty(fromPropertyName)) return null;
            //关键字查找
            System.Collections.Generic.IList<string> proKeyNameList = GetPropertyKeyName(fromPropertyName);
            if (proKeyNameList.Count <= 0) return null;
            System.Collections.Generic.Dictionary<string, DataRow> dicProNameToRow = new System.Collections.Generic.Dictionary<string, DataRow>();
            string proName = string.Empty;
            // Indexed by trimmed name; a later row with the same name replaces the earlier one.
            foreach (DataRow row in sourcePropRows)
            {
                proName = DataConvert.ToString(row["name"]).Trim();
                dicProNameToRow[proName] = row;
            }
            System.Collections.Generic.IList<DataRow> matchProRowList = new System.Collections.Generic.List<DataRow>();
            System.Collections.Generic.IList<DataRow> oneMatchProRowList = null;
            for (int i = 0; i < proKeyNameList.Count; i++)
            {
                oneMatchProRowList = GetPropRowsByOneProKey(dicProNameToRow, proKeyNameList[i]);
                if (oneMatchProRowList != null && oneMatchProRowList.Count > 0)
                {
                    for (int j = 0; j < oneMatchProRowList.Count; j++)
                    {
                        if (!matchProRowList.Contains(oneMatchProRowList[j]))
                        {
                            matchProRowList.Add(oneMatchProRowList[j]);
                        }
                    }
                }
            }
            if (matchProRowList.Count > 0)
            {
                DataRow[] matchProRows = new DataRow[matchProRowList.Count];
                matchProRowList.CopyTo(matchProRows, 0);
                return matchProRows;
            }
            return null;
        }
        /// <summary>
        /// 属性对应正常的属性值，符合返回True
        /// </summary>
        /// <param name="sysPro"></param>
        /// <param name="proValueDt"></param>
        /// <param name="proValueList"></param>
        /// <param name="onlyEqual">是否精确匹配</param>
        /// <returns></returns>
        private bool IsRightProperty(Sys_sysProperty sysPro, DataTable proValueDt, System.Collections.Generic.IList<string> proValueList,bool onlyEqual)
        {
            // A null property is never accepted.
            if (sysPro == null) return false;
            //下拉类型，检查属性值是否正确
            if (sysPro.Valuetype > 1 || proValueList == null || proValueList.Count <= 0 || proValueDt == null || proValueDt.Rows.Count <= 0)
            {
                return true;
            }
            //特殊情况，销售属性不需要检查属性值
            if (sysPro.Sysid == 9 && sysPro.Issellpro) return true;
            DataRow[] rows = proValueDt.Select("propertyId=" + sysPro.Id);
            // A list-type property with no value rows at all is rejected.
            if (rows.Length <= 0) return false;
            string proValue = string.Empty;
            for (int i = 0; i < rows.Length; i++)
            {
                proValue = DataConvert.ToString(rows[i]["name"]).Trim();
                // Strict mode compares trimmed strings exactly and case-sensitively. Loose mode
                // accepts containment in either direction, ignoring case. Example: input "红色"
                // fails strict against "酒红色" but passes loose.
                if(onlyEqual)//完全匹配模式
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        if (proValueList[j].Trim() == proValue) return true;
                    }
                }
                else
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        if(proValueList[j].Trim().IndexOf(proValue, StringComparison.OrdinalIgnoreCase) >= 0 || proValue.IndexOf(proValueList[j].Trim(), StringComparison.OrdinalIgnoreCase) >= 0) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 过滤属性
        /// </summary>
        /// <param name="sysProList"></param>
        /// <param name="proValueDt"></param>
        /// <param name="proValueList"></param>
        /// <returns></returns>
        private System.Collections.Generic.IList<Sys_sysProperty> FilterPropertys(System.Collections.Generic.IList<Sys_sysProperty> sysProList, DataTable proValueDt, System.Collections.Generic.IList<string> proValueList, System.Collections.Generic.Dictionary<int, Sys_sysProperty> dicNotMatchValuePro)
        {
            System.Collections.Generic.IList<Sys_sysProperty> proList = new System.Collections.Generic.List<Sys_sysProperty>();
            // An empty list, never null, is returned when there is nothing to filter.
            if (sysProList == null || sysProList.Count <= 0) return proList;
            Sys_sysProperty proItem = null;

            //优先只匹配正确的属性值
            for (int i = 0; i < sysProList.Count; i++)
            {
                proItem = sysProList[i];
                if (IsRightProperty(proItem, proValueDt, proValueList,true))
                {
                    proList.Add(proItem);
                }
            }
            if (proList.Count > 0) return proList;

            //匹配属性名称和属性值
            for (int i = 0; i < sysProList.Count; i++)
            {
                proItem = sysProList[i];
                if (IsRightProperty(proItem, proValueDt, proValueList,false))
                {
                    proList.Add(proItem);
                }
                else
                {
                    //属性值不能匹配的列表，保存备用
                    dicNotMatchValuePro[proItem.Id] = proItem;
                }
            }

            return proList;
        }
        /// <summary>
        /// Averages the length value from LCS.GetLCS with the score from
        /// DamerauLevenshteinDistance, both case-insensitive as called here. GetMatchRow compares
        /// this average with 0.9 in strict mode and 0.6 in loose mode.
        /// </summary>
        private double GetSimilarScore(string str1, string str2, bool isCaseSensitive)
        {
            double maxlen = 0;
            LCS lcs = new LCS();
            lcs.GetLCS(str1, str2, out maxlen, isCaseSensitive);
            double similarScore = 0;
            StringSimilar.DamerauLevenshteinDistance(str1, str2, out similarScore, isCaseSensitive);
            return (maxlen + similarScore) / 2;
        }
        /// <summary>
        /// Each stage narrows the candidates further. The single-candidate shortcuts apply only
        /// when no catch-all row exists, while the exact-equality checks return regardless. isOther
        /// becomes true only when the catch-all row itself is the fallback.
        /// </summary>
        private DataRow GetMatchRow(DataRow[] dtRows, string columnName, string inputStr,bool onlyEqual,bool allowReturnOther, out bool isOther)
        {
            isOther = false;
            // Empty input or no rows returns null with isOther false.
            if (string.IsNullOrEmpty(inputStr)) return null;
            if (dtRows == null || dtRows.Length <= 0) return null;
            DataRow otherRow = null;//其他
            string tempStr = string.Empty;
            for (int i = 0; i < dtRows.Length; i++)
            {
                tempStr = DataConvert.ToString(dtRows[i][columnName]).Trim();
                if (IsOtherValue(tempStr))
                {
                    otherRow = dtRows[i];
                    break;
                }
            }
            // Both sides are normalised the same way: trimmed, all spaces removed, lower-cased.
            // For example " Dark Red " becomes "darkred".
            inputStr = inputStr.Trim().Replace(" ", "").ToLower();
            System.Collections.Generic.Dictionary<string, DataRow> dicAccurateMatch = new System.Collections.Generic.Dictionary<string, DataRow>();
            DataRow scoreMatchRow = null;
            double curMaxSimilarScore = 0;
            double curSimilarScore = 0;
            for (int i = 0; i < dtRows.Length; i++)
            {
                tempStr = DataConvert.ToString(dtRows[i][columnName]).Trim().Replace(" ", "").ToLower();

                if (string.IsNullOrEmpty(tempStr)) continue;

                // An exact normalised match returns immediately, before any scoring, so the
                // earliest identical row wins.
                if (tempStr == inputStr) return dtRows[i];//精确匹配

                // Rows with the same normalised text collapse into the last one here, and all
                // later stages use this dictionary.
                dicAccurateMatch[tempStr] = dtRows[i];
                curSimilarScore = GetSimilarScore(tempStr, inputStr, false);
                // The strict comparison keeps the earliest row among equal scores.
                if (curSimilarScore > curMaxSimilarScore)
                {
                    curMaxSimilarScore = curSimilarScore;
                    scoreMatchRow = dtRows[i];
                    // A row whose columns at indexes 4 and 7 hold 颜色分类 and 2 is returned as soon
                    // as it becomes the best score so far.
                    if (DataConvert.ToString(scoreMatchRow[4]) == "颜色分类" && DataConvert.ToInt(scoreMatchRow[7]) == 2) return scoreMatchRow;//保障颜色分类正确匹配自定义
                }
            }
            System.Collections.Generic.IList<DataRow> matchRowList = new System.Collections.Generic.List<DataRow>();

            //按开头匹配或者结尾匹配优先
            string tempKey = string.Empty;
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch)
            {
                tempKey = kp.Key;
                // Prefix/suffix stage: a candidate is kept when either string starts or ends with
                // the other. Example: input "红色" with candidates "红色系" and "蓝色" keeps only "红色系",
                // which is returned if no catch-all row exists.
                if (inputStr.StartsWith(tempKey) || tempKey.StartsWith(inputStr) || inputStr.EndsWith(tempKey) || tempKey.EndsWith(inputStr))
                {
                    matchRowList.Add(kp.Value);
                }
            }
            if (matchRowList.Count == 1 && otherRow == null) return matchRowList[0];
            System.Collections.Generic.IList<DataRow> matchRowList2 = new System.Collections.Generic.List<DataRow>();
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch)
            {
                tempKey = kp.Key;
                // Substring stage. It is broader than the prefix/suffix stage and is reached when
                // that stage produced zero or several candidates.
                if (inputStr.IndexOf(tempKey) >= 0 || tempKey.IndexOf(inputStr) >= 0)
                {
                    matchRowList2.Add(kp.Value);
                }
            }
            if (matchRowList2.Count == 1 && otherRow == null) return matchRowList2[0];

            // Removes slashes, backslashes, ASCII and full-width colons, pipes, brackets of both
            // widths and spaces. Equal results on both sides return at once; for example "s(小码)"
            // and "s小码" match.
            string afterClearStr = inputStr.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "").Replace("|", "").Replace("(", "").Replace(")", "")
              .Replace(" ", "").Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", "");
            string afterClearStr2 = string.Empty;
            System.Collections.Generic.Dictionary<string, DataRow> dicAccurateMatch2 = new System.Collections.Generic.Dictionary<string, DataRow>();
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch)
            {
                tempKey = kp.Key;
                afterClearStr2 = tempKey.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "").Replace("|", "").Replace("(", "").Replace(")", "")
                 .Replace(" ", "").Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", "");

                // Candidates that become empty after stripping take no part in the later stages.
                if (string.IsNullOrEmpty(afterClearStr2)) continue;
                if (afterClearStr == afterClearStr2) return kp.Value;//符号清除后精确匹配

                dicAccurateMatch2[afterClearStr2] = kp.Value;
            }

            System.Collections.Generic.IList<DataRow> matchRowList3 = new System.Collections.Generic.List<DataRow>();
            tempKey = string.Empty;
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch2)
            {
                tempKey = kp.Key;
                // The substring test is repeated on the stripped strings, with the same
                // single-candidate rule.
                if (afterClearStr.IndexOf(tempKey) >= 0 || tempKey.IndexOf(afterClearStr) >= 0)
                {
                    matchRowList3.Add(kp.Value);
                }
            }
            if (matchRowList3.Count == 1 && otherRow == null) return matchRowList3[0];

            /*
                 * 英文和中文分开匹配
                 * */
            string afterClearStr_EN = GetEnglishStr(afterClearStr);
            string afterClearStr_CN = GetChineseStr(afterClearStr);
            string afterClearStr2_EN = string.Empty;
            string afterClearStr2_CN = string.Empty;

            string afterClearStr3 = afterClearStr_EN + afterClearStr_CN;
            string afterClearStr4 = string.Empty;
            System.Collections.Generic.Dictionary<string, DataRow> dicAccurateMatch3 = new System.Collections.Generic.Dictionary<string, DataRow>();
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch2)
            {
                tempKey = kp.Key;
                afterClearStr2_EN = GetEnglishStr(tempKey);
                afterClearStr2_CN = GetChineseStr(tempKey);
                afterClearStr4 = afterClearStr2_EN + afterClearStr2_CN;

                if (string.IsNullOrEmpty(afterClearStr2)) continue;
                if (afterClearStr3 == afterClearStr4) return kp.Value;//拆分英文和中文后精确匹配

                dicAccurateMatch3[afterClearStr4] = kp.Value;
            }

            System.Collections.Generic.IList<DataRow> matchRowList4 = new System.Collections.Generic.List<DataRow>();
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch3)
            {
                tempKey = kp.Key;
                // The substring test on the rebuilt strings, with the same single-candidate rule.
                if (afterClearStr3.IndexOf(tempKey) >= 0 || tempKey.IndexOf(afterClearStr3) >= 0)
                {
                    matchRowList4.Add(kp.Value);
                }
            }
            if (matchRowList4.Count == 1 && otherRow == null) return matchRowList4[0];

            //按中文匹配优先
            matchRowList4.Clear();
            // Chinese-only equality: returns the first candidate whose joined Chinese characters
            // equal the input's, ignoring everything else. For example "酒红色wine" and "酒红色burgundy"
            // both reduce to "酒红色". Candidates with no Chinese are skipped.
            foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch3)
            {
                tempKey = kp.Key;
                afterClearStr2_CN = GetChineseStr(tempKey);
                if (string.IsNullOrEmpty(afterClearStr2_CN)) continue;
                if (afterClearStr_CN == afterClearStr2_CN) return kp.Value;//中文后精确匹配
            }

            if (matchRowList4.Count == 1) return matchRowList4[0];//仅中文优先

            // Once the structured stages fail, strict mode accepts the best-scoring row only above
            // 0.9 and otherwise returns null. It never returns the catch-all row.
            if (onlyEqual)
            {
                if (curMaxSimilarScore > 0.9)
                {
                    return scoreMatchRow;//相似度匹配
                }
                else
                {
                    return null;
                }
            }
            else if (otherRow != null && allowReturnOther)
            {
                // Loose mode with a catch-all row allowed returns that row and flags it, so the
                // value caller can attach a free-text child.
                isOther = true;
                return otherRow;
            }
            else//分词精确匹配
            {
                // Token stage: the normalised input is split on the listed separators. With two or
                // more tokens, tokens are tried in order, and the first stripped candidate that
                // contains a token or lies inside it, ignoring case, is returned. Example:
                // "red/blue" splits into "red" and "blue", and a candidate "red" is returned.
                string[] inputKeyStrs = inputStr.Split(new char[]{' ', '/', '\\', ':', '(', ')', '-', '（', '）', '：', '、', '【', '】', '[', ']'}, StringSplitOptions.RemoveEmptyEntries);
                if (inputKeyStrs != null && inputKeyStrs.Length > 1)
                {
                    for (int i = 0; i < inputKeyStrs.Length; i++)
                    {
                        foreach (KeyValuePair<string, DataRow> kp in dicAccurateMatch2)
                        {
                            tempKey = kp.Key;
                            if (tempKey.IndexOf(inputKeyStrs[i],StringComparison.OrdinalIgnoreCase) >= 0 || inputKeyStrs[i].IndexOf(tempKey,StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                return kp.Value;
                            }
                        }
                    }
                }

                if (matchRowList4 != null && matchRowList4.Count >= 1)
                {
                    return matchRowList4[0];
                }
                else if (curMaxSimilarScore > 0.6)
                {
                    // Loose fallback: the best-scoring row, returned only when its averaged score
                    // exceeded 0.6.
                    return scoreMatchRow;//相似度匹配
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns what is left after deleting Chinese characters and a few separators, so digits,
        /// Latin letters and other punctuation all count as English. For example "100%纯棉" gives
        /// "100%".
        /// </summary>
        private string GetEnglishStr(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            return GetNoChineseStr(str).Replace("/", "").Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "")
                   .Replace("（", "").Replace("）", "");
        }
        private string GetNoChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            // The class covers U+4E00 to U+9FA5 of the CJK Unified Ideographs block. Chinese
            // punctuation such as full-width brackets is not part of it.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            return reg.Replace(str, "");
        }
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            // Joins every run of those characters in order, so "红a色" gives "红色" and text without
            // them gives an empty string.
            System.Text.RegularExpressions.MatchCollection mc = reg.Matches(str, 0);
            if (mc.Count <= 0) return string.Empty;
            string value = string.Empty;
            for (int i = 0; i < mc.Count; i++)
            {
                value += mc[i].Value;
            }
            return value;
        }
        private bool IsOtherValue(string valueStr)
        {
            if (string.IsNullOrEmpty(valueStr)) return false;
            // This is a substring test, so any value containing one of the three markers, such as
            // "其他颜色", counts as a catch-all. A null or empty value does not.
            if (valueStr.IndexOf("其他") >= 0 || valueStr.IndexOf("其它") >= 0 || valueStr.IndexOf("自定义") >= 0)
            {
                return true;
            }
            return false;
        }

        #endregion


    }
}
