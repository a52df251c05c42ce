/*
 * Product-data facade for the tool server: category, property, property-value, default-value and
 * size-group lookups, and the conversions between systems, are delegated to the injected product
 * data service. The two category-picker methods instead go to a presenter obtained from
 * ObjectGetter on each access. Apart from casting the property-type enum to int, and substituting
 * the value for an empty value name before a property-value conversion, every method passes its
 * arguments through and returns the service result unchanged. Behaviour on missing ids or empty
 * lists is therefore whatever the service does.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using System.Data;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ProductData : IProductData
    {
        /// <summary>
        /// Set once in the constructor and used by every lookup and conversion method; only the two
        /// SelectPrdSort methods bypass it.
        /// </summary>
        IProductDataService _service = null;
        public ProductData(IProductDataService service)
        {
            _service = service;
        }
        /// <summary>
        /// Calls ObjectGetter each time the getter runs, and no field caches the result, so whether
        /// the same presenter instance comes back depends on ObjectGetter.
        /// </summary>
        private ISelectPrdSortPresenter SelectPrdSortPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectPrdSortPresenter>();
            }
        }
        public int SelectPrdSort(int sysId)
        {
            // Goes to the category-selection presenter rather than the service; the int returned
            // is exactly what that presenter returns for the system id.
            return this.SelectPrdSortPresenter.SelectPrdSort(sysId);
        }
        public int SelectPrdSortByParentIdList(int sysId, IList<int> parentIdList)
        {
            // Same presenter route as SelectPrdSort, with a list of parent category ids passed
            // through unchanged to narrow the selection.
            return this.SelectPrdSortPresenter.SelectPrdSortByParentIdList(sysId, parentIdList);
        }
        /// <summary>
        /// 根据分类id获取商品分类对象
        /// </summary>
        /// <param name="sortId">分类id</param>
        /// <returns>商品分类对象</returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            // Category lookups come in three forms: by category id here, by parent id within a
            // system, and by the full key path in GetSortBySysIdAndKeys.
            return _service.GetSortById(sortId);
        }
        /// <summary>
        /// 根据父分类id查询指定系统下的商品分类集合
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentSortId">父分类id</param>
        /// <returns>分类对象集合</returns>
        public System.Collections.Generic.IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            // A parent id together with a system id picks one level of the category tree; the
            // service returns that level's children.
            return _service.GetSortsByParentId(sysId, parentSortId);
        }
        /// <summary>
        /// 根据商品分类Id获取属性集合
        /// </summary>
        /// <param name="sortId">商品分类Id</param>
        /// <returns>商品属性对象集合</returns>
        public System.Collections.Generic.IList<Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            return _service.GetPropertyBySortId(sortId);
        }
        /// <summary>
        /// 根据属性Id获取属性对象
        /// </summary>
        /// <param name="propertyId">属性id</param>
        /// <returns>商品属性对象</returns>
        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            // Returns the single property entity; use GetPropertyValuesByPropertyId for the values
            // that belong to it.
            return _service.GetPropertyById(propertyId);
        }
        /// <summary>
        /// 根据属性Id获取属性值集合
        /// </summary>
        /// <param name="propertyId">属性值id</param>
        /// <returns>商品属性值集合</returns>
        public System.Collections.Generic.IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            return _service.GetPropertyValuesByPropertyId(propertyId);
        }
        /// <summary>
        /// 根据系统Id获取指定系统的指定分类对象
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="sortKeys">分类完整路径（多个父级分类ID使用‘,’号分开）</param>
        /// <returns>商品分类对象</returns>
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            // sortKeys is the full category path, with parent ids joined by commas according to
            // the summary. It is forwarded unchanged, with no splitting or validation in this
            // layer.
            return _service.GetSortBySysIdAndKeys(sysId, sortKeys);
        }
        /// <summary>
        /// 转换分类属性并且获取默认值，使当前分类属性转换为指定分类的属性
        /// </summary>
        /// <param name="curPropertyId">当前分类属性Id</param>
        /// <param name="proValueList">当前属性值</param>
        /// <param name="otherSortId">指定的分类Id</param>
        /// <param name="otherProParentId">父属性值Id</param>
        /// <param name="otherProParentValue">父属性值</param>
        /// <returns>转换后的属性</returns>
        public System.Collections.Generic.IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Identifies the source property by its id. ConvertPropertyToOtherSortByProName takes
            // the same remaining arguments but identifies the source property by name.
            return _service.ConvertPropertyToOtherSort(curPropertyId, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }
        /// <summary>
        /// 转换属性值到指定系统和属性的值，并获取默认值
        /// </summary>
        /// <param name="curPropertyValueName">属性值名称</param>
        /// <param name="curPropertyValue">当前属性值</param>
        /// <param name="otherPropertyId">指定的属性Id</param>
        /// <param name="defaultValueEntity">默认项Id</param>
        /// <returns>转换后属性值集合</returns>
        public System.Collections.Generic.IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity)
        {
            // When the value name is null or empty, the raw value stands in for it. For example,
            // name "" and value "XL" sends "XL" to the service. When the name is set,
            // curPropertyValue is not passed on at all.
            if (string.IsNullOrEmpty(curPropertyValueName))
            {
                curPropertyValueName = curPropertyValue;
            }
            // defaultValueEntity is assigned only through the service's out parameter, so its
            // content on return is whatever the service sets.
            return _service.ConvertPropertyValueToOtherProperty(curPropertyValueName, otherPropertyId, out defaultValueEntity);
        }
        /// <summary>
        /// 根据分类名称及当前分类，转换分类到指定系统
        /// </summary>
        /// <param name="curSortName">当前分类名称</param>
        /// <param name="curSortPath">当前分类路径（四极分类用）</param>
        /// <param name="curItemName">当前商品名称（用于提升匹配度）</param>
        /// <param name="otherSysId">指定的系统Id</param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // curSortPath and curItemName travel with the category name to the service; per the
            // summary, they serve four-level categories and raise the match quality.
            return _service.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
        }
        /// <summary>
        /// 根据属性IDfu及属性值，获取对应的默认项
        /// </summary>
        /// <param name="propertyId">属性ID</param>
        /// <param name="propertyValue">属性值</param>
        /// <returns>默认项</returns>
        public Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            // Looks up a default entry for one property id and value pair.
            // ConvertPropertyValueToOtherProperty instead returns a default through its out
            // parameter during conversion.
            return _service.GetDefaultValue(propertyId, propertyValue);
        }
        /// <summary>
        /// 根据id获取售卖属性
        /// </summary>
        /// <param name="sortId">商品分类Id</param>
        /// <returns>售卖属性集合</returns>
        public System.Collections.Generic.IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            // Sell properties and basic properties come from separate service calls, each keyed
            // only by the category id.
            return _service.GetSellPropertyBySortId(sortId);
        }
        /// <summary>
        /// 根据分类Id获取基础属性
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <returns>基础属性集合</returns>
        public System.Collections.Generic.IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            return _service.GetBasicPropertyBySortId(sortId);
        }
        /// <summary>
        /// 仅是获取顶级的属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            // Returns only the top-level basic properties. Child properties that hang under a
            // parent's chosen value are fetched separately with GetChildProperty.
            return _service.GetBasicPropertyBySortIdOnlyTopLevel(sortId);
        }
        /*获取子级属性*/
        public IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Children depend on both the parent property id and the parent's value, so a
            // different parent value needs its own call.
            return _service.GetChildProperty(parentPropertyId, parentPropertyValue);
        }
        /// <summary>
        /// 根据分类Id获取属性信息
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <returns>属性信息表</returns>
        public DataTable GetPropertyDtBySortId(int sortId)
        {
            // Table form of the category's properties rather than entity objects; the service
            // defines the column layout.
            return _service.GetPropertyDtBySortId(sortId);
        }
        /// <summary>
        /// 根据分类Id获取属性值信息
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <returns>属性值信息表</returns>
        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            // Table form of the property values for a whole category, paired with
            // GetPropertyDtBySortId above.
            return _service.GetPropertyValueDtBySortId(sortId);
        }
        /// <summary>
        /// 根据属性名和属性值获取属性ID
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <param name="value">属性值名称</param>
        /// <returns>属性ID</returns>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // sortId is a string here, unlike the int ids elsewhere in this class, and it reaches
            // the service without any parsing.
            return _service.GetPropertyIdByProValue(sortId, value);
        }
        /// <summary>
        /// 根据属性Id及属性值及分类Keys获取属性ID
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <param name="value">属性值</param>
        /// <param name="keys">属性分类Key</param>
        /// <returns>属性Id</returns>
        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            // Adds the category keys to the id-and-value match of GetPropertyIdByProValue; all
            // three strings are passed through as given.
            return _service.GetPropertyIdByProKeys(sortId, value, keys);
        }
        /// <summary>
        /// 根据父属性值获取属性ID
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <param name="value">属性名称</param>
        /// <param name="keys">分类属性keys</param>
        /// <param name="parentPropertValue">父属性值</param>
        /// <returns>属性Id</returns>
        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            // Narrows the keys-based match further by the parent property value, under the
            // parameter name parentPropertValue as declared.
            return _service.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }
        /// <summary>
        /// 根据属性值ID获取属性值实体对象
        /// </summary>
        /// <param name="propertyValueId">属性值ID</param>
        /// <returns>属性值实体对象</returns>
        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            // Value counterpart of GetPropertyById: one value entity for one value id.
            return _service.GetPropertyValueById(propertyValueId);
        }
        /// <summary>
        /// 筛选含有子属性的属性信息表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            // Per its summary, keeps only properties that have child properties, returned as a
            // table.
            return _service.GetPropertyDtWithHasChildProperty(sortId);
        }
        /// <summary>
        /// 根据当前属性名称，将当前属性转换为目标系统分类属性
        /// </summary>
        /// <param name="curPropertyName">当前属性名称</param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId">目标系统分类Id</param>
        /// <param name="otherProParentId">属性父级Id</param>
        /// <param name="otherProParentValue">属性父级值</param>
        /// <returns>转换后的属性信息</returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Keyed by property name instead of id; otherProParentId and otherProParentValue
            // locate where the converted property sits under a parent in the target category.
            return _service.ConvertPropertyToOtherSortByProName(curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }
        /// <summary>
        /// 根据商品分类Id及类型，从API获取属性资料
        /// </summary>
        /// <param name="sortId">分类Id</param>
        /// <param name="propertyType">属性分类</param>
        /// <returns>属性Xml信息</returns>
        public string GetSortPropertyUrl(int sortId, PropertyTypeEnum propertyType)
        {
            // The enum is cast to its underlying int because the service takes the type as a plain
            // number. Changing the enum's member values changes what the service receives.
            return _service.GetSortPropertyUrl(sortId, (int)propertyType);
        }

        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            // Keyed like GetDefaultValue, by a property id and value pair, but it yields a
            // Sys_customProperty record.
            return _service.GetCustomProperty(propertyId, propertyValue);
        }
        /// <summary>
        /// 尝试转换当前系统的商品分类类别至其他的对应的类别
        /// </summary>
        /// <param name="curSortId">当前系统的商品分类Id</param>
        /// <param name="otherSysId">其他系统的商品分类</param>
        /// <param name="curItemName">待添加的商品名称</param>
        /// <param name="defaultSortId">输出的默认分类Id</param>
        /// <returns>其他系统匹配的商品分类列表</returns>
        public IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            // defaultSortId is set only by the service's out parameter; this method neither reads
            // nor changes it.
            return _service.TryConvertSortToOtherSys(curSortId, otherSysId, curItemName, out defaultSortId);
        }
        /// <summary>
        /// 重新下载分类Id
        /// </summary>
        /// <param name="sortId">新下载分类Id</param>
        public void ReDownloadSortProperty(int sortId)
        {
            // Returns nothing, so a caller learns of a failed download only if the service throws.
            _service.ReDownloadSortProperty(sortId);
        }
        /// <summary>
        /// 获取DataTable类型的分类集合
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="fieldNames">可选字段</param>
        /// <returns>DataTable类型的分类集合</returns>
        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            // fieldNames goes to the service as a single string, which decides the returned
            // columns from it.
            return _service.GetSortDtBySysId(sysId, fieldNames);
        }
        /// <summary>
        /// 保存用户属性设置信息
        /// </summary>
        /// <param name="dicUserPropertyNameRel">用户属性设置信息</param>
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel)
        {
            // Keys and value lists are not checked here; a null or empty dictionary goes straight
            // to the service.
            _service.SaveUserPropertyNameRel(dicUserPropertyNameRel);
        }
        /// <summary>
        /// 转换商品分类为其他系统的商品分类
        /// </summary>
        /// <param name="curSortId">当前系统的商品分类</param>
        /// <param name="otherSysId">转换到其他系统的商品分类</param>
        /// <param name="curItemName">待添加的商品名称</param>
        /// <returns>其他系统匹配的商品分类列表</returns>
        public System.Collections.Generic.IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            // Same inputs as TryConvertSortToOtherSys, but without the default category id out
            // value.
            return _service.ConvertSortToOtherSys(curSortId, otherSysId, curItemName);
        }
        /// <summary>
        /// 通过系统类型code获取系统类型实体类
        /// </summary>
        /// <param name="typeCode">系统类型code</param>
        /// <param name="sysId">系统编码</param>
        /// <returns>返回系统类型实体类</returns>
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            // Size data is always scoped by a type code plus a system id; this returns the type
            // entity itself.
            return _service.GetSizeGroupTypeByTypeCode(typeCode, sysId);
        }

        /// <summary>
        /// 根据系统类型code获取尺码组
        /// </summary>
        /// <param name="typeCode">系统类型code</param>
        /// <param name="sysId">系统编码</param>
        /// <returns>尺码组集合</returns>
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            // Lists every size group under the type code for the given system.
            return _service.GetSizeGroupListByTypeCode(typeCode, sysId);
        }
        /// <summary>
        /// 根据尺码组ID获取尺码组实体类
        /// </summary>
        /// <param name="typeCode">尺码组类型code</param>
        /// <param name="groupOnlineID">尺码组ID</param>
        /// <param name="sysId">系统编码</param>
        /// <returns>返回尺码组实体类</returns>
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // The online group id picks one group, and the type code and system id scope the
            // lookup; all three go to the service unchanged.
            return _service.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        /// <summary>
        /// 根据尺码大小值获取尺码组明细实体类
        /// </summary>
        /// <param name="sizeValue">尺码大小值</param>
        /// <param name="typeCode">尺码组类型code</param>
        /// <param name="sysId">系统编码</param>
        /// <returns>返回尺码组明细实体类</returns>
        public Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            // Maps one size value to its detail record within the given type code and system.
            return _service.GetSizeDetailBySizeValue(sizeValue, typeCode, sysId);
        }

        /// <summary>
        /// 根据尺码组ID获取尺码组明细集合
        /// </summary>
        /// <param name="typeCode">尺码组类型code</param>
        /// <param name="groupOnlineID">尺码组ID</param>
        /// <param name="sysId">系统编码</param>
        /// <returns>尺码组明细集合</returns>
        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // Returns all size details of one group, using the same three keys as
            // GetSizeGroupByGroupOnlineID.
            return _service.GetSizeDetailListByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            // Table form of the size details for a whole type code, alongside the list-returning
            // size methods above; the service sets the columns.
            return _service.GetSizeDetailTableByTypeCode(typeCode, sysId);
        }
    }
}
