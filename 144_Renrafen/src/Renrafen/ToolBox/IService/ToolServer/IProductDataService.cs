/*
 * Declares product data queries: size types, groups and details, sorts and their properties,
 * property values and defaults, and conversions that map a sort, property or value from one system
 * or sort into another. Results come either as entity lists or as DataTable objects, so the same
 * data can be consumed as entities or as table rows. Sort and property ids are passed as int in
 * most methods.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface IProductDataService : IServiceBase
    {
        /// <summary>
        /// Size lookups narrow in steps: typeCode picks the type, groupOnlineID a group within it,
        /// and sizeValue a single detail; every size method is also scoped by sysId.
        /// </summary>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);

        Sys_sysSort GetSortById(int sortId);

        /// <summary>
        /// 获取属性网址
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        string GetSortPropertyUrl(int sortId, int propertyType);

        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// Returns a list, so one sort can map to several candidates in otherSysId; curItemName is
        /// passed alongside the id.
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName);

        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        DataTable GetPropertyDtBySortId(int sortId);

        DataTable GetPropertyValueDtBySortId(int sortId);

        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        IList<Sys_sysProperty> GetPropertyBySortId(int sortId);

        /// <summary>
        /// otherProParentId and otherProParentValue name a parent property in the target sort, the
        /// same pair that GetChildProperty takes as parentPropertyId and parentPropertyValue;
        /// proValueList carries the source values.
        /// </summary>
        IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

        /// <summary>
        /// 特殊转换方法只用于外部接入转换（不能通过属性值）
        /// </summary>
        /// <param name="curPropertyName"></param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

        Sys_sysProperty GetPropertyById(int propertyId);

        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        /// <summary>
        /// This method and the two that follow return an int id rather than an entity, and take
        /// sortId as a string, unlike the int sortId used elsewhere here.
        /// </summary>
        int GetPropertyIdByProValue(string sortId, string value);

        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        /// <summary>
        /// 通过属性值（属性keys），属性名，属性父名称(可以没有keys属性)  返回属性体
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <param name="parentPropertValue"></param>
        /// <returns></returns>
        int GetPropertyIdByParentProValue(string sortId, string value,string keys, string parentPropertValue);

        IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

        Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);

        /// <summary>
        /// Besides the matching values, hands back a Sys_productDefaultValue through the out
        /// parameter, the same type that GetDefaultValue returns.
        /// </summary>
        IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity);

        /// <summary>
        /// Name-based counterpart of ConvertSortToOtherSys: the source sort is given by its name
        /// and a path string rather than by id.
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId);

        IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);

        IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);

        /// <summary>
        /// Shares its input with GetBasicPropertyBySortId; GetChildProperty takes a parent property
        /// id and value to list the properties below one entry.
        /// </summary>
        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);

        IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);

        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        /// <summary>
        /// 获取类目属性时如果用户没有设置类目别名，默认转换到淘宝，如果转换错误不会报错(不需要设置类目别名)，如果转换成功需要设置类目别名
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId);

        /// <summary>
        /// 重新下载SortProperty
        /// </summary>
        /// <param name="sortId"></param>
        void ReDownloadSortProperty(int sortId);

        /// <summary>
        /// key: ProviderSortName|ProviderPropertyName;Value:ToolboxPropertyName|ToolboxpropertyValue
        /// </summary>
        /// <param name="dicUserPropertyNameRel"></param>
        void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel);

    }
}
