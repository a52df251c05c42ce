/*
 * Declares lookups of platform sorts, their properties, property values, default and custom values
 * and size groups, and conversions of sorts, properties and values to another platform. Most reads
 * return entities or IList, a few return DataTable, and conversions may return several candidates
 * as a list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Platform categories (sorts), their properties and property values, and their conversion from one platform to another.
    /// </summary>
    public interface IProductData
    {
        int SelectPrdSort(int sysId);

        int SelectPrdSortByParentIdList(int sysId, IList<int> parentIdList);

        Sys_sysSort GetSortById(int sortId);

        System.Collections.Generic.IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        System.Collections.Generic.IList<Sys_sysProperty> GetPropertyBySortId(int sortId);

        Sys_sysProperty GetPropertyById(int propertyId);

        System.Collections.Generic.IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        /// <summary>
        /// The two optional parent arguments default to 0 and null, so a conversion without a
        /// parent property can omit them; ConvertPropertyToOtherSortByProName below has the same
        /// optional pair but matches by name.
        /// </summary>
        System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId = 0, string otherProParentValue = null);

        /// <summary>
        /// Besides the matched values, a default-value entity comes back through the out parameter,
        /// the same type GetDefaultValue returns.
        /// </summary>
        System.Collections.Generic.IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity);

        System.Collections.Generic.IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId);

        Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);

        System.Collections.Generic.IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);

        System.Collections.Generic.IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);

        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);

        IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);

        DataTable GetPropertyDtBySortId(int sortId);

        DataTable GetPropertyValueDtBySortId(int sortId);

        /// <summary>
        /// These three take sortId as a string, unlike the int sortId elsewhere in this interface,
        /// and return an int property id.
        /// </summary>
        int GetPropertyIdByProValue(string sortId, string value);

        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId = 0, string otherProParentValue = null);

        string GetSortPropertyUrl(int sortId, PropertyTypeEnum propertyType);

        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        /// <summary>
        /// Returns candidate sorts and, through defaultSortId, a separate default;
        /// ConvertSortToOtherSys and ConvertSortToOtherSysBySortName return only the list.
        /// </summary>
        IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId);

        void ReDownloadSortProperty(int sortId);

        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        /// <summary>
        /// Takes a map from one name to a list of names; nothing is returned.
        /// </summary>
        void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel);

        System.Collections.Generic.IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName);

        /// <summary>
        /// Size data is keyed by a typeCode string plus sysId, and groups within a type by the
        /// string groupOnlineID.
        /// </summary>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);
    }
}
