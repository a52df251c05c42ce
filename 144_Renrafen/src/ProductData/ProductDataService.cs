/*
 * Supplies sort, property, property-value, size-group and default-value data for IProductData by
 * delegating to an App.SortPropertyServices.ProductDataClient given to the constructor. Two
 * methods instead fetch an ISortSelectPresenter from ObjectGetter on every call, so they depend on
 * that presenter being resolvable at call time rather than on the client.
 * ConvertPropertyValueToOtherProperty swaps a null or empty value for a fallback before
 * forwarding, and GetSortPropertyUrl casts its enum to int for the client. The remaining members
 * return the client's results unchanged.
 */
namespace ProductData
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal class ProductDataService : IProductData
    {
        /// <summary>
        /// This client serves every method except the two presenter-backed ones, and is set once by
        /// the constructor.
        /// </summary>
        private App.SortPropertyServices.ProductDataClient productDataClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductDataService(App.SortPropertyServices.ProductDataClient client)
        {
            this.productDataClient = null;
            // The null write above is replaced at once, so a null client is stored and only fails
            // when a client-backed method runs.
            this.productDataClient = client;
        }

        /// <summary>
        /// The presenter is resolved anew on each call instead of cached, so whichever presenter
        /// ObjectGetter returns at that moment handles the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Presenters.SortSelect.ISortSelectPresenter GetSortSelectPresenter() =>
            ObjectGetter.GetPresenter<Presenters.SortSelect.ISortSelectPresenter>();

        /// <summary>
        /// This goes to the presenter, not the client, and returns the int the presenter produces
        /// for the given sys id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectPrdSort(int sysId) => 
            this.GetSortSelectPresenter().SelectPrdSort(sysId);

        /// <summary>
        /// This takes the same presenter route. The parent id list is a reference type, so the
        /// presenter works on the caller's own list object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectPrdSortByParentIdList(int sysId, IList<int> parentIds) => 
            this.GetSortSelectPresenter().SelectPrdSortByParentIdList(sysId, parentIds);

        /// <summary>
        /// From here on, every member except ConvertPropertyValueToOtherProperty and
        /// GetSortPropertyUrl is a direct client call with identical arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sysSort GetSortById(int sortId) => 
            this.productDataClient.GetSortById(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysSort> GetSortsByParentId(int parentId, int sysId) => 
            this.productDataClient.GetSortsByParentId(parentId, sysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> GetPropertyBySortId(int sortId) => 
            this.productDataClient.GetPropertyBySortId(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sysProperty GetPropertyById(int propertyId) => 
            this.productDataClient.GetPropertyById(propertyId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId) => 
            this.productDataClient.GetPropertyValuesByPropertyId(propertyId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string keys) => 
            this.productDataClient.GetSortBySysIdAndKeys(sysId, keys);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(int sourceId, IList<string> keys, int sourceSysId, int targetSysId, string name) => 
            this.productDataClient.ConvertPropertyToOtherSort(sourceId, keys, sourceSysId, targetSysId, name);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string value, string fallbackValue, int propertyId, out Sys_productDefaultValue outDv)
        {
            // A null or empty value is replaced by fallbackValue before the lookup. For example, a
            // null value with fallbackValue "Red" sends "Red" to the client, while a value of " "
            // is kept because whitespace is not empty.
            if (string.IsNullOrEmpty(value))
            {
                value = fallbackValue;
            }
            // Only the chosen value and the property id reach the client, never both candidates.
            // The client fills outDv, which the caller receives through the out parameter. If
            // fallbackValue is also null or empty, that is what the client gets.
            return this.productDataClient.ConvertPropertyValueToOtherProperty(value, propertyId, out outDv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string sortName, string sortPath, string keys, int targetSysId) => 
            this.productDataClient.ConvertSortToOtherSysBySortName(sortName, sortPath, keys, targetSysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_productDefaultValue GetDefaultValue(int propertyId, string value) => 
            this.productDataClient.GetDefaultValue(propertyId, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId) => 
            this.productDataClient.GetSellPropertyBySortId(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId) => 
            this.productDataClient.GetBasicPropertyBySortId(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId) => 
            this.productDataClient.GetBasicPropertyBySortIdOnlyTopLevel(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> GetChildProperty(int propertyId, string value) => 
            this.productDataClient.GetChildProperty(propertyId, value);

        /// <summary>
        /// The DataTable comes straight from the client, so its columns are whatever the client
        /// builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetPropertyDtBySortId(int sortId) => 
            this.productDataClient.GetPropertyDtBySortId(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetPropertyValueDtBySortId(int sortId) => 
            this.productDataClient.GetPropertyValueDtBySortId(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPropertyIdByProValue(string keys, string value) => 
            this.productDataClient.GetPropertyIdByProValue(keys, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPropertyIdByProKeys(string sortKeys, string propertyKeys, string value) => 
            this.productDataClient.GetPropertyIdByProKeys(sortKeys, propertyKeys, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPropertyIdByParentProValue(string sortKeys, string parentKeys, string parentValue, string name) => 
            this.productDataClient.GetPropertyIdByParentProValue(sortKeys, parentKeys, parentValue, name);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sysPropertyValue GetPropertyValueById(int valueId) => 
            this.productDataClient.GetPropertyValueById(valueId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetPropertyDtWithHasChildProperty(int sortId) => 
            this.productDataClient.GetPropertyDtWithHasChildProperty(sortId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string propertyName, IList<string> values, int sourceSortId, int targetSortId, string sortName) => 
            this.productDataClient.ConvertPropertyToOtherSortByProName(propertyName, values, sourceSortId, targetSortId, sortName);

        /// <summary>
        /// The PropertyTypeEnum is cast to its underlying int, so the enum's numeric values must
        /// match what the client expects. An undefined enum value is cast without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSortPropertyUrl(int sortId, PropertyTypeEnum type) => 
            this.productDataClient.GetSortPropertyUrl(sortId, (int) type);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_customProperty GetCustomProperty(int sortId, string name) => 
            this.productDataClient.GetCustomProperty(sortId, name);

        /// <summary>
        /// matchCount is assigned by the client through the out parameter, alongside the returned
        /// list of sorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysSort> TryConvertSortToOtherSys(int sortId, int targetSysId, string sortName, out int matchCount) => 
            this.productDataClient.TryConvertSortToOtherSys(sortId, targetSysId, sortName, out matchCount);

        /// <summary>
        /// This returns nothing, so the outcome of the re-download shows only through later reads
        /// from the client or a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReDownloadSortProperty(int sortId)
        {
            this.productDataClient.ReDownloadSortProperty(sortId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSortDtBySysId(int sysId, string keys) => 
            this.productDataClient.GetSortDtBySysId(sysId, keys);

        /// <summary>
        /// The dictionary is handed over by reference, with its keys and value lists neither
        /// altered nor checked at this layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> relations)
        {
            this.productDataClient.SaveUserPropertyNameRel(relations);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sysSort> ConvertSortToOtherSys(int sortId, int targetSysId, string sortName) => 
            this.productDataClient.ConvertSortToOtherSys(sortId, targetSysId, sortName);

        /// <summary>
        /// Each size member takes a sysId along with a type code and/or a group online id, and
        /// forwards them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId) => 
            this.productDataClient.GetSizeGroupTypeByTypeCode(typeCode, sysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId) => 
            this.productDataClient.GetSizeGroupListByTypeCode(typeCode, sysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineId, int sysId) => 
            this.productDataClient.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineId, sysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_sizeDetail GetSizeDetailBySizeValue(string groupOnlineId, string sizeValue, int sysId) => 
            this.productDataClient.GetSizeDetailBySizeValue(groupOnlineId, sizeValue, sysId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineId, int sysId) => 
            this.productDataClient.GetSizeDetailListByGroupOnlineID(typeCode, groupOnlineId, sysId);

        /// <summary>
        /// This is the only size member that returns a DataTable rather than typed entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId) => 
            this.productDataClient.GetSizeDetailTableByTypeCode(typeCode, sysId);
    }
}
