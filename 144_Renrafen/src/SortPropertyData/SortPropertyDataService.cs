/*
 * Serves category, property and size data to the rest of the program and converts categories and
 * properties between platforms. Most calls go straight to the DAO. Every property or
 * property-value read first calls EnsureSortProperty, so the category's data is downloaded before
 * the DAO table is read. Category conversion uses one SortConvertNew built in the constructor.
 * Property conversion uses a PropertyConvert that is built lazily under _lockObj and dropped after
 * the user's name relations are saved, so the next conversion rebuilds it from the new relations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.Products;
using App.Property.Download;
using App.SortPropertyServices;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace SortPropertyData
{
    /// <summary>
    /// 类目、属性、尺码数据及其在平台之间的转换。A category's properties are downloaded (once per
    /// run) before they are read; conversions use SortConvertNew and PropertyConvert over the DAO.
    /// Registered SingletonScoped, so the conversion caches live for the whole run.
    /// </summary>
    internal class SortPropertyDataService : ProductDataClient, IServiceBase
    {
        private ISortPropertyDao _dao = null;
        private IPropertyDownloadService _downloadService = null;
        private SortConvertNew _sortConvert = null;
        private PropertyConvert _propertyConvert = null;
        /// <summary>
        /// Guards _propertyConvert: its lazy creation in GetPropertyConvert and its reset in
        /// SaveUserPropertyNameRel both lock on this object.
        /// </summary>
        private object _lockObj = new object();

        public SortPropertyDataService(ISortPropertyDao dao, IPropertyDownloadService downloadService)
        {
            _dao = dao;
            _downloadService = downloadService;
            // The category converter is built once here, but the property converter is built on
            // first use, because it needs several DAO tables and the user relations.
            _sortConvert = new SortConvertNew(dao);
        }

        /// <summary>
        /// 属性转换对象：名称对应表与用户的属性名称对应关系读一次，保存对应关系后重新读
        /// </summary>
        private PropertyConvert GetPropertyConvert()
        {
            // All the DAO reads for a new converter run inside the lock, so concurrent callers
            // wait and share one instance instead of each building their own.
            lock (_lockObj)
            {
                if (_propertyConvert == null)
                {
                    // Snapshots the name tables and the user relation dictionary at build time, so
                    // relations saved later take effect only after _propertyConvert is reset to
                    // null.
                    _propertyConvert = new PropertyConvert(_dao.GetPropertyKeyNameDt(), _dao.GetPropertyChildNameDt(),
                        _dao.GetPropertyValueKeyNameDt(), _dao.GetPropertyValueChildNameDt(), GetUserPropertyNameRelDic(),
                        _downloadService, _dao);
                }
                return _propertyConvert;
            }
        }

        /// <summary>
        /// 用户的属性名称对应关系：供应商属性名 -&gt; 工具箱属性名列表
        /// </summary>
        private Dictionary<string, IList<string>> GetUserPropertyNameRelDic()
        {
            Dictionary<string, IList<string>> dic = new Dictionary<string, IList<string>>();
            DataTable dt = _dao.GetUserPropertyNameRelDt();
            // A missing table or missing column yields an empty dictionary rather than an
            // exception, and the converter is then built with no user relations.
            if (dt == null || !dt.Columns.Contains("providerPropertyName") || !dt.Columns.Contains("toolboxPropertyName"))
            {
                return dic;
            }
            foreach (DataRow row in dt.Rows)
            {
                string from = DataConvert.ToString(row["providerPropertyName"]);
                string to = DataConvert.ToString(row["toolboxPropertyName"]);
                // Rows with an empty provider or toolbox name are skipped, so half-filled
                // relations never reach the converter.
                if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
                {
                    continue;
                }
                // Keys are only providerPropertyName and the sort name is ignored, so equal
                // property names from different sorts merge into one list. The comparison is the
                // default case-sensitive string comparison.
                if (!dic.ContainsKey(from))
                {
                    dic[from] = new List<string>();
                }
                // Removes duplicates while keeping the first-seen order. For example, rows (A,X),
                // (A,Y), (A,X) give A -> [X, Y].
                if (!dic[from].Contains(to))
                {
                    dic[from].Add(to);
                }
            }
            return dic;
        }

        /// <summary>
        /// 读类目属性前先下载（已下载的类目不再下载）
        /// </summary>
        private void EnsureSortProperty(int sortId)
        {
            // Nothing is downloaded for a zero or negative id or when no download service was
            // injected. The caller still reads whatever the DAO already holds.
            if (sortId > 0 && _downloadService != null)
            {
                _downloadService.DownloadOrUpdateSysProperty(sortId);
            }
        }

        #region 尺码

        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            return _dao.GetSizeGroupTypeByTypeCode(typeCode, sysId);
        }

        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            return _dao.GetSizeGroupListByTypeCode(typeCode, sysId);
        }

        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            return _dao.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        /// <summary>
        /// 按尺码值（或尺码名）找尺码，没有时为 null
        /// </summary>
        public Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            // The whole size table for the type and platform is read, then searched in memory.
            DataTable dt = _dao.GetSizeDetailTableByTypeCode(typeCode, sysId);
            if (dt == null || string.IsNullOrEmpty(sizeValue))
            {
                return null;
            }
            foreach (DataRow row in dt.Rows)
            {
                // A match on either the sizeValue or the sizeName column counts, and the first
                // matching row in table order wins.
                if (DataConvert.ToString(row["sizeValue"]) == sizeValue || DataConvert.ToString(row["sizeName"]) == sizeValue)
                {
                    // The matching row is copied into an empty clone of the table, so the
                    // table-to-entity converter can be reused for a single row.
                    DataTable one = dt.Clone();
                    one.ImportRow(row);
                    return Sys_sizeDetail.TransDataTableToEntityList(one)[0];
                }
            }
            return null;
        }

        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            DataTable dt = _dao.GetSizeDetailTableByTypeCode(typeCode, sysId);
            if (dt == null)
            {
                return new List<Sys_sizeDetail>();
            }
            // The clone keeps the columns but has no rows, so an unknown groupOnlineID gives an
            // empty list rather than null.
            DataTable groupDt = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                if (DataConvert.ToString(row["groupOnlineID"]) == groupOnlineID)
                {
                    groupDt.ImportRow(row);
                }
            }
            return Sys_sizeDetail.TransDataTableToEntityList(groupDt);
        }

        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            return _dao.GetSizeDetailTableByTypeCode(typeCode, sysId);
        }

        #endregion

        #region 类目

        public Sys_sysSort GetSortById(int sortId)
        {
            return _dao.GetSortById(sortId);
        }

        /// <summary>
        /// 类目属性页面的地址：属性服务地址带上类目 Id 和属性类型
        /// </summary>
        public string GetSortPropertyUrl(int sortId, int propertyType)
        {
            string url = _dao.GetPropertyServiceUrl();
            // For example, sortId 12 and propertyType 1 add the parameters sortId=12 and
            // propertyType=1 to the service URL read from the DAO.
            url = UrlUtil.AddParmToUrl(url, "sortId", sortId.ToString());
            url = UrlUtil.AddParmToUrl(url, "propertyType", propertyType.ToString());
            return url;
        }

        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            return _dao.GetSortBySysIdAndKeys(sysId, sortKeys);
        }

        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            return _dao.GetSortsByParentId(sysId, parentSortId);
        }

        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            return _sortConvert.Convert(curSortId, otherSysId, curItemName);
        }

        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            return _dao.GetSortDtBySysId(sysId, fieldNames);
        }

        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            return _sortConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
        }

        /// <summary>
        /// 同 ConvertSortToOtherSys，但转换出错时不抛出（记日志、返回空列表）；defaultSortId 为转换到的第一个类目，
        /// 没有时为 0
        /// </summary>
        public IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            defaultSortId = 0;
            IList<Sys_sysSort> list = null;
            // Any exception from the converter is logged and swallowed, so the caller sees an
            // empty list and defaultSortId 0.
            try
            {
                list = _sortConvert.Convert(curSortId, otherSysId, curItemName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("类目" + curSortId + "转换到平台" + otherSysId + "时出错", ex);
            }
            if (list == null)
            {
                list = new List<Sys_sysSort>();
            }
            if (list.Count > 0)
            {
                // The first converted sort becomes the default. For example, a result [{Id 305},
                // {Id 311}] gives defaultSortId 305.
                defaultSortId = list[0].Id;
            }
            return list;
        }

        #endregion

        #region 属性

        public DataTable GetPropertyDtBySortId(int sortId)
        {
            EnsureSortProperty(sortId);
            return _dao.GetPropertyDtBySortId(sortId);
        }

        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            EnsureSortProperty(sortId);
            return _dao.GetPropertyValueDtBySortId(sortId);
        }

        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            EnsureSortProperty(sortId);
            return _dao.GetPropertyDtWithHasChildProperty(sortId);
        }

        /// <summary>
        /// 类目中未删除的属性，filter 为附加的 DataTable 条件
        /// </summary>
        private IList<Sys_sysProperty> SelectProperties(int sortId, string filter)
        {
            // Goes through GetPropertyDtBySortId rather than the DAO, so the category's download
            // happens first.
            DataTable dt = GetPropertyDtBySortId(sortId);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // Deleted rows (del other than 0) are always excluded, and any extra filter is ANDed
            // after it. For example, the sell-property filter gives "del=0 and issellpro=1".
            string where = "del=0";
            if (!string.IsNullOrEmpty(filter))
            {
                where += " and " + filter;
            }
            // DataTable.Select sorts the matching rows by the id column, so results come back in
            // id order.
            return Sys_sysProperty.TransDataRowsToEntityList(dt, dt.Select(where, "id"));
        }

        public IList<Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            return SelectProperties(sortId, null);
        }

        public IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            return SelectProperties(sortId, "issellpro=1");
        }

        public IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            // A null issellpro is treated the same as 0, so properties with no flag count as
            // basic.
            return SelectProperties(sortId, "(issellpro=0 or issellpro is null)");
        }

        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            // Top-level properties are those whose parentid is 0 or null.
            return SelectProperties(sortId, "(issellpro=0 or issellpro is null) and (parentid=0 or parentid is null)");
        }

        /// <summary>
        /// 挂在父属性某个值下的子属性
        /// </summary>
        public IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // The parent is looked up only for its Sortid, so the children are searched in the
            // parent's category. An unknown parent id gives an empty list.
            Sys_sysProperty parent = _dao.GetPropertyById(parentPropertyId);
            if (parent == null)
            {
                return new List<Sys_sysProperty>();
            }
            string filter = "parentid=" + parentPropertyId;
            // With no parent value, every child of the parent is returned whatever value it hangs
            // under.
            if (!string.IsNullOrEmpty(parentPropertyValue))
            {
                // The value is passed through OerateSpecialChar before it is placed inside the
                // quoted filter literal.
                filter += " and parentpropertyvalue='" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(parentPropertyValue) + "'";
            }
            return SelectProperties(parent.Sortid, filter);
        }

        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            Sys_sysProperty curProperty = _dao.GetPropertyById(curPropertyId);
            if (curProperty == null)
            {
                return new List<Sys_sysProperty>();
            }
            // This call must come first: it triggers the download of the target category, and the
            // value table on the next line is read directly from the DAO without its own download
            // step.
            DataTable otherSortPropDt = GetPropertyDtBySortId(otherSortId);
            DataTable otherSortProValueDt = _dao.GetPropertyValueDtBySortId(otherSortId);
            return GetPropertyConvert().ConvertPropertyToOtherSort(curProperty, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt);
        }

        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Same order as above: the property table read triggers the download before the value
            // table is read from the DAO.
            DataTable otherSortPropDt = GetPropertyDtBySortId(otherSortId);
            DataTable otherSortProValueDt = _dao.GetPropertyValueDtBySortId(otherSortId);
            return GetPropertyConvert().ConvertPropertyToOtherSortByProName(curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt);
        }

        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return _dao.GetPropertyById(propertyId);
        }

        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return _dao.GetPropertyValueById(propertyValueId);
        }

        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // The string id is converted only for the download check. The raw string still goes to
            // the DAO. If the conversion does not give a positive number, no download is
            // attempted.
            EnsureSortProperty(DataConvert.ToInt(sortId));
            return _dao.GetPropertyIdByProValue(sortId, value);
        }

        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            EnsureSortProperty(DataConvert.ToInt(sortId));
            return _dao.GetPropertyIdByProKeys(sortId, value, keys);
        }

        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            EnsureSortProperty(DataConvert.ToInt(sortId));
            return _dao.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }

        public IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            // The values are found through the property's own category, so that category's
            // download runs before the value table is read.
            Sys_sysProperty property = _dao.GetPropertyById(propertyId);
            if (property == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            DataTable dt = GetPropertyValueDtBySortId(property.Sortid);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysPropertyValue>();
            }
            // Keeps only undeleted values of this property, ordered by id.
            return Sys_sysPropertyValue.TransDataRowsToEntityList(dt, dt.Select("propertyid=" + propertyId + " and del=0", "id"));
        }

        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity)
        {
            // The out value stays null when the target property does not exist.
            defaultValueEntity = null;
            Sys_sysProperty otherProperty = _dao.GetPropertyById(otherPropertyId);
            if (otherProperty == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            // The tables come from the target property's category, and the property table is read
            // first so that the download happens before the direct DAO value read.
            DataTable otherSortPropDt = GetPropertyDtBySortId(otherProperty.Sortid);
            DataTable otherSortProValueDt = _dao.GetPropertyValueDtBySortId(otherProperty.Sortid);
            return GetPropertyConvert().ConvertPropertyValueToOtherProperty(curPropertyValueName, otherProperty, otherSortPropDt, otherSortProValueDt, out defaultValueEntity);
        }

        public Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            return _dao.GetProductDefaultValue(propertyId, propertyValue);
        }

        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return _dao.GetCustomProperty(propertyId, propertyValue);
        }

        public void ReDownloadSortProperty(int sortId)
        {
            _downloadService.ReDownloadSortProperty(sortId);
        }

        /// <summary>
        /// 保存用户的属性名称对应关系。key：供应商类目名|供应商属性名；value：工具箱属性名|工具箱属性值
        /// </summary>
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel)
        {
            IList<Sys_userPropertyNameRel> list = new List<Sys_userPropertyNameRel>();
            if (dicUserPropertyNameRel != null)
            {
                foreach (KeyValuePair<string, IList<string>> pair in dicUserPropertyNameRel)
                {
                    // The key is split as "sort name|property name". A key without '|' gives an
                    // empty provider property name, and any parts after the second are ignored.
                    string[] provider = (pair.Key ?? string.Empty).Split('|');
                    if (pair.Value == null)
                    {
                        // A null value list adds no rows for that key.
                        continue;
                    }
                    foreach (string toolbox in pair.Value)
                    {
                        // For example, key "Tops|Colour" with value "Color|Red" produces one row:
                        // providerSortName Tops, providerPropertyName Colour, toolboxPropertyName
                        // Color, toolboxPropertyValue Red.
                        string[] target = (toolbox ?? string.Empty).Split('|');
                        Sys_userPropertyNameRel rel = new Sys_userPropertyNameRel();
                        rel.EntityCustom["providerSortName"] = provider[0];
                        rel.EntityCustom["providerPropertyName"] = provider.Length > 1 ? provider[1] : string.Empty;
                        rel.EntityCustom["toolboxPropertyName"] = target[0];
                        rel.EntityCustom["toolboxPropertyValue"] = target.Length > 1 ? target[1] : string.Empty;
                        list.Add(rel);
                    }
                }
            }
            // The DAO is called even when the list is empty, for example when the dictionary is
            // null.
            _dao.SaveUserPropertyNameRel(list);
            lock (_lockObj)
            {
                // Dropping the cached converter makes the next GetPropertyConvert call rebuild it
                // with the relations just saved.
                _propertyConvert = null;
            }
        }

        #endregion
    }
}
