/*
 * Service contract for system sort, property and size data, keyed mostly by int ids and string
 * codes. Sorts are read by id, parent or keys and converted to another system. Properties and
 * their values are read per sort and converted to another sort by id or by name. Size group types,
 * groups and details are read by type code. Several reads return a DataTable, the rest IList or
 * single DbEntity objects.
 */
namespace App.SortPropertyServices
{
    using System.Collections.Generic;
    using System.Data;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface ProductDataClient : IServiceBase
    {
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string p0, int p1);
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string p0, int p1);
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string p0, string p1, int p2);
        Sys_sizeDetail GetSizeDetailBySizeValue(string p0, string p1, int p2);
        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string p0, string p1, int p2);
        /// <summary>
        /// Returns size details for a type code as a DataTable, while the list read needs a group
        /// id string as well.
        /// </summary>
        DataTable GetSizeDetailTableByTypeCode(string p0, int p1);
        Sys_sysSort GetSortById(int p0);
        string GetSortPropertyUrl(int p0, int p1);
        Sys_sysSort GetSortBySysIdAndKeys(int p0, string p1);
        IList<Sys_sysSort> GetSortsByParentId(int p0, int p1);
        IList<Sys_sysSort> ConvertSortToOtherSys(int p0, int p1, string p2);
        DataTable GetSortDtBySysId(int p0, string p1);
        DataTable GetPropertyDtBySortId(int p0);
        DataTable GetPropertyValueDtBySortId(int p0);
        DataTable GetPropertyDtWithHasChildProperty(int p0);
        IList<Sys_sysProperty> GetPropertyBySortId(int p0);
        IList<Sys_sysProperty> ConvertPropertyToOtherSort(int p0, IList<string> p1, int p2, int p3, string p4);
        /// <summary>
        /// Same shape as ConvertPropertyToOtherSort except that the first argument is a string
        /// instead of an int.
        /// </summary>
        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string p0, IList<string> p1, int p2, int p3, string p4);
        Sys_sysProperty GetPropertyById(int p0);
        Sys_sysPropertyValue GetPropertyValueById(int p0);
        int GetPropertyIdByProValue(string p0, string p1);
        int GetPropertyIdByProKeys(string p0, string p1, string p2);
        int GetPropertyIdByParentProValue(string p0, string p1, string p2, string p3);
        IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int p0);
        /// <summary>
        /// Returns the converted values and also a Sys_productDefaultValue through p2.
        /// </summary>
        IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string p0, int p1, out Sys_productDefaultValue p2);
        IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string p0, string p1, string p2, int p3);
        Sys_productDefaultValue GetDefaultValue(int p0, string p1);
        IList<Sys_sysProperty> GetSellPropertyBySortId(int p0);
        IList<Sys_sysProperty> GetBasicPropertyBySortId(int p0);
        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int p0);
        IList<Sys_sysProperty> GetChildProperty(int p0, string p1);
        Sys_customProperty GetCustomProperty(int p0, string p1);
        /// <summary>
        /// Takes the same three inputs as ConvertSortToOtherSys but also hands back an int through
        /// p3.
        /// </summary>
        IList<Sys_sysSort> TryConvertSortToOtherSys(int p0, int p1, string p2, out int p3);
        void ReDownloadSortProperty(int p0);
        /// <summary>
        /// Takes a map from one string to a list of strings, so one name can relate to several.
        /// </summary>
        void SaveUserPropertyNameRel(Dictionary<string, IList<string>> p0);
    }
}
