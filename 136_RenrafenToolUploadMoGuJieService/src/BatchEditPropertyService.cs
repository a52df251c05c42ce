/*
 * Builds per-category views for the batch property editor and writes edited property values back
 * through the DAO. GetSourceViewEntityList turns the DAO's item-to-category rows into one view
 * entity per system category, each holding the item ids under that category. OnSaveChange then
 * applies one property value list to every item id in a view. GetItemNames is a direct DAO
 * pass-through.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 功能：属性批量修改
    /// </summary>
    public class BatchEditPropertyService : IBatchEditPropertyService
    {
        private IBatchEditPropertyDao _batchEditDao;
        public BatchEditPropertyService(IBatchEditPropertyDao batchEditDao)
        {
            _batchEditDao = batchEditDao;
        }

        /// <summary>
        /// Groups rows by Syssortid. Rows (sort 5, item 1), (sort 5, item 2) and (sort 7, item 3)
        /// give two entries: 5 with [1, 2] and 7 with [3]. Returns null, not an empty list, when
        /// the DAO yields no rows.
        /// </summary>
        public IList<Property_ListMogujieViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_sysSort> sysSortList = _batchEditDao.GetSpSysSortList(itemIdList);
            if (sysSortList == null || sysSortList.Count <= 0) return null;
            var dicSortViewEntity = new Dictionary<int, Property_ListMogujieViewEntity>();
            Property_ListMogujieViewEntity viewEntity = null;
            string tempSortName = null;
            foreach (var item in sysSortList)
            {
                if (dicSortViewEntity.ContainsKey(item.Syssortid))
                {
                    viewEntity = dicSortViewEntity[item.Syssortid];
                    viewEntity.ItemIdList.Add(item.Itemid);
                }
                else
                {
                    viewEntity = new Property_ListMogujieViewEntity();
                    viewEntity.SortId = item.Syssortid;
                    // The display name comes from the first row seen for a category. With path
                    // "A>B" and name "C" it becomes "A>B>C"; an empty path leaves just "C".
                    if (string.IsNullOrEmpty(item.Syssortpath))
                    {
                        tempSortName = item.Syssortname;
                    }
                    else
                    {
                        tempSortName = item.Syssortpath + ">" + item.Syssortname;
                    }
                    viewEntity.SortName = tempSortName;
                    viewEntity.ItemIdList = new List<int>();
                    viewEntity.ItemIdList.Add(item.Itemid);
                    dicSortViewEntity[item.Syssortid] = viewEntity;
                }
            }
            //获取value
            IList<Property_ListMogujieViewEntity> temList = new List<Property_ListMogujieViewEntity>();
            // The result order follows the dictionary's enumeration, not the DAO's row order.
            foreach (var item in dicSortViewEntity.Values)
            {
                temList.Add(item);
            }
            return temList;
        }

        public IList<string> GetItemNames(IList<int> itemIdList)
        {
            return _batchEditDao.GetItemNames(itemIdList);
        }

        public void OnSaveChange(PropertyMogujieViewEntity viewEntity)
        {
            // Nothing is saved if the view has no item ids or no property values.
            if (viewEntity == null || viewEntity.ItemIdList == null || viewEntity.ItemIdList.Count <= 0
                || viewEntity.PropertyValueList == null || viewEntity.PropertyValueList.Count <= 0) return;
            foreach (var itemId in viewEntity.ItemIdList)
            {
                // Each item receives the same property value list, with one DAO call per item.
                _batchEditDao.SaveSpProperty(itemId, viewEntity.PropertyValueList);
            }
        }
    }
}
