using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 淘宝通用属性Service接口
    /// </summary>
    internal class PropertyTaobaoService: CommonBaseService, IPropertyTaobaoService
    {
        #region 字段
        IPropertyTaobaoDao _propertyTaobaoDao;
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="propertyTaobaoDao"></param>
        public PropertyTaobaoService(IPropertyTaobaoDao propertyTaobaoDao)
        {
            _propertyTaobaoDao = propertyTaobaoDao;
            RegisterDao(_propertyTaobaoDao);
        }

        /// <summary>
        /// 获取 属性编辑的数据源
        /// </summary>
        /// <returns></returns>
        public IList<Property_ListTaobaoViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Returns null, not an empty list, when the dao gives no rows, so callers must check
            // for null before binding the result.
            var spSysSortList = _propertyTaobaoDao.GetSpSysSortList(itemIdList);
            if (spSysSortList == null || spSysSortList.Count <= 0)
            {
                return null;
            }

            Dictionary<Int32, Property_ListTaobaoViewEntity> viewEntityDictioanry = new Dictionary<Int32, Property_ListTaobaoViewEntity>();

            Property_ListTaobaoViewEntity viewEntity = null;

            string sortName=null;
            foreach (var spSysSort in spSysSortList)
            {
                // Rows are grouped by Syssortid; each later row with the same sort id only adds
                // its Itemid to the existing group, so the first row decides the group's SortName.
                if (viewEntityDictioanry.ContainsKey(spSysSort.Syssortid))
                {
                    viewEntity = viewEntityDictioanry[spSysSort.Syssortid];
                    viewEntity.ItemIdList.Add(spSysSort.Itemid);
                }
                else
                {
                    viewEntity = new Property_ListTaobaoViewEntity();
                    viewEntity.SortId = spSysSort.Syssortid;
                    // With no path the sort name is used alone; otherwise the path and name are
                    // joined with ">", e.g. path "A>B" and name "C" give "A>B>C".
                    if (String.IsNullOrEmpty(spSysSort.Syssortpath))
                    {
                        sortName = spSysSort.Syssortname;
                    }
                    else
                    {
                        sortName = spSysSort.Syssortpath + ">" + spSysSort.Syssortname;
                    }
                    viewEntity.SortName = sortName;
                    viewEntity.ItemIdList=new List<int>();
                    viewEntity.ItemIdList.Add(spSysSort.Itemid);
                    viewEntityDictioanry[spSysSort.Syssortid] = viewEntity;
                }
            }

            IList<Property_ListTaobaoViewEntity> viewEntityList = new List<Property_ListTaobaoViewEntity>();
            // Groups come out in Dictionary enumeration order, which is not guaranteed to match
            // the order of spSysSortList.
            foreach (var item in viewEntityDictioanry.Values)
            {
                viewEntityList.Add(item);
            }
            return viewEntityList;
        }

        public IList<string> GetItemNames(IList<int> itemIdList)
        {
            return _propertyTaobaoDao.GetItemNames(itemIdList);
        }

        /// <summary>
        /// 保存编辑的更改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(PropertyTaobaoViewEntity viewEntity)
        {
            // Nothing is saved unless there is at least one item and at least one property value.
            if (viewEntity == null || viewEntity.ItemIdList == null || viewEntity.ItemIdList.Count <= 0 || viewEntity.PropertyValueList == null||viewEntity.PropertyValueList.Count<=0)
            {
                return;
            }
            // Each item is saved by its own dao call, so a failure partway leaves earlier items
            // already changed.
            foreach (var itemId in viewEntity.ItemIdList)
            {
                _propertyTaobaoDao.SaveSpProperty(itemId, viewEntity.PropertyValueList);
            }
        }
    }
}
