/*
 * Declares reads and writes of product metadata on IDaoBase, grouped into size groups, categories,
 * properties, custom categories and one save. Lookups are keyed by an int sysId with a type code,
 * sort id or parent id, and several property queries return a DataTable instead of entities. The
 * property id lookups take the sort id as a string, while the sort-based DataTable methods take it
 * as an int.
 */
#region

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Renrafen.ToolBox.IDao.ToolServer {
    /// <summary>
    /// 用于定义商品更新至本地的数据库操作
    /// </summary>
    internal interface IProductDataDao : IDaoBase {
        #region 尺码组处理

        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// Narrows by both typeCode and an online group id string within one sysId.
        /// </summary>
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);
        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);

        #endregion
        
        #region 类目

        Sys_sysSort GetSortById(int sortId);
        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);
        /// <summary>
        /// Takes a source sort id and a destination sort id and returns a plain int.
        /// </summary>
        int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId);
        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId);
        /// <summary>
        /// Takes a fieldNames string alongside sysId and returns a DataTable rather than
        /// Sys_sysSort entities.
        /// </summary>
        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        #endregion

        #region 属性

        DataTable GetRelProperty(int curPropertyId, int otherSortId);
        DataTable GetPropertyDtWithHasChildProperty(int sortId);
        Sys_productDefaultValue GetProductDefaultValue(int proId, string proValue);

        /// <summary>
        /// 获取指定类目的属性值(含子属性值和父属性值,含属性值ALIAS、KEYS、父属性值Name、本身Name、资质信息)
        /// </summary>
        /// <param name="sortId">类目id</param>
        /// <returns></returns>
        DataTable GetPropertyValueDtBySortId(int sortId);

        /// <summary>
        /// 获取指定类目的属性(包括属性资质信息)
        /// </summary>
        /// <param name="sortId">类目id</param>
        DataTable GetPropertyDtBySortId(int sortId);

        DataTable GetPropertyKeyNameDt();

        DataTable GetPropertyChildNameDt();

        DataTable GetPropertyValueChildNameDt();

        DataTable GetPropertyValueKeyNameDt();
        DataTable GetUserPropertyNameRelDt();

        Sys_sysProperty GetPropertyById(int propertyId);
        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);
        /// <summary>
        /// Each of the three int-returning id lookups takes sortId as a string and adds one more
        /// match field to the one before it: value, then keys, then a parent property value.
        /// </summary>
        int GetPropertyIdByProValue(string sortId, string value);
        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        /// <summary>
        /// 获取指定类目下指定属性值建立关系的父属性值对应的属性Id
        /// </summary>
        /// <param name="sortId">类目id</param>
        /// <param name="value">属性值</param>
        /// <param name="parentPropertValue">建立关系的父属性值</param>
        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        /// <summary>
        /// Parameterless, unlike GetSortHtml and InsertOrUpdateSortHtml below, which both take a
        /// sortId and propertyType pair.
        /// </summary>
        void InitialPropertyHtmlUpdateState();

        Sys_sortHtml GetSortHtml(int sortId, int propertyType);
        /// <summary>
        /// Takes only the same sortId and propertyType pair as GetSortHtml, with no HTML content
        /// passed in.
        /// </summary>
        void InsertOrUpdateSortHtml(int sortId, int propertyType);
        
        string GetPropertyServiceUrl();
        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        #endregion

        #region 自定义类目

        /// <param name="parentSortList">该系统和用户的所有父类目集合</param>
        IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList);

        /// <summary>
        /// Filters by a parent path string rather than by a numeric parent id.
        /// </summary>
        IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath);

        #endregion

        #region 生意参谋

        /// <summary>
        /// Takes a whole list of Sys_userPropertyNameRel in a single call.
        /// </summary>
        void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList);

        #endregion
    }
}
