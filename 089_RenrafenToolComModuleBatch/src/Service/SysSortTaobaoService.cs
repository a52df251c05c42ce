/*
 * Builds the batch category-edit grid for Taobao items and writes a chosen category to every
 * selected item. GetSourceViewEntityList joins the items with their category rows by item id.
 * SaveChange derives one category path from the chosen category and creates one category row per
 * selected item for the dao to save.
 */
using System.Collections;
using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class SysSortTaobaoService : CommonBaseService, ISysSortTaobaoService
    {
        ISysSortTaobaoDao _sysSortTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sysSortTaobaoDao">数据接口</param>
        public SysSortTaobaoService(ISysSortTaobaoDao sysSortTaobaoDao)
        {
            _sysSortTaobaoDao = sysSortTaobaoDao;
            this.RegisterDao(_sysSortTaobaoDao);
        }

        /// <summary>
        /// 获取批量窗口源列表ViewEntity(显示商品Item的页面)
        /// </summary>
        /// <param name="itemIdList">商品id表</param>
        /// <returns>批量窗口源列表ViewEntity</returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> sp_itemList = _sysSortTaobaoDao.GetSpItemList(itemIdList);
            IList<Sp_sysSort> sp_sysSortList = _sysSortTaobaoDao.GetSpSysSortList(itemIdList);
            IList<BatchItemViewEntity> viewEntitys = new List<BatchItemViewEntity>();

            // If either list is empty, no row is shown at all, even for items that do have data.
            if ((sp_itemList == null) || (sp_itemList.Count <= 0) || (sp_sysSortList == null) || (sp_sysSortList.Count <= 0))
            {
                return viewEntitys;
            }
            BatchItemViewEntity batchItemViewEntity = null;
            Dictionary<int, Sp_sysSort> dic = new Dictionary<int, Sp_sysSort>();

            foreach (Sp_sysSort sp_sysSort in sp_sysSortList)
            {
                // Assigning through the indexer keeps the last category row when an item has
                // several, instead of throwing on a duplicate key.
                dic[sp_sysSort.Itemid] = sp_sysSort;
            }

            Sp_sysSort sp_sysSort2 = null;
            foreach (Sp_item sp_item in sp_itemList)
            {
                // Items without a category row are left out of the grid.
                if (dic.ContainsKey(sp_item.Id))
                {
                    sp_sysSort2 = dic[sp_item.Id];

                    batchItemViewEntity = new BatchItemViewEntity();
                    batchItemViewEntity.ItemId = sp_item.Id;
                    batchItemViewEntity.ItemName = sp_item.Name;
                    // The row shows the category name only, not its path.
                    batchItemViewEntity.CurrentValue = sp_sysSort2.Syssortname;

                    viewEntitys.Add(batchItemViewEntity);
                }
            }

            return viewEntitys;
        }

        /// <summary>
        /// 保存批量修改的宝贝类目到数据库
        /// </summary>
        /// <param name="viewEntity">批量修改宝贝属性ViewEntity</param>
        public void SaveChange(SysSortTaobaoViewEntity viewEntity)
        {
            IList<Sp_sysSort> sp_sysSortList = new List<Sp_sysSort>();

            if (viewEntity == null)
            {
                return;
            }

            if ((viewEntity.SourceViewEntityList == null) || (viewEntity.SourceViewEntityList.Count <= 0))
            {
                return;
            }
            string sysSortPath = string.Empty;
            // The stored path ends with the category's own name: Path "A>B" and Name "C" give
            // "A>B>C", and an empty Path gives just "C".
            if (string.IsNullOrEmpty(viewEntity.SysSysSort.Path))
            {
                sysSortPath = viewEntity.SysSysSort.Name;
            }
            else
            {
                sysSortPath = viewEntity.SysSysSort.Path + ">" + viewEntity.SysSysSort.Name;
            }

            Sp_sysSort sp_sysSort;
            foreach (BatchItemViewEntity batchItemViewEntity in viewEntity.SourceViewEntityList)
            {
                // Every selected item gets the same category id, path and name; only the item id
                // differs.
                sp_sysSort = new Sp_sysSort();
                sp_sysSort.Itemid = batchItemViewEntity.ItemId;
                sp_sysSort.Syssortid = viewEntity.SysSysSort.Id;
                sp_sysSort.Syssortpath = sysSortPath;
                sp_sysSort.Syssortname = viewEntity.SysSysSort.Name;
                sp_sysSort.Modifytime = System.DateTime.Now;
                // Rows are tagged with the Taobao batch system id.
                sp_sysSort.Sysid = DataConvert.ToInt(SysEnum.Batch_Taobao);

                sp_sysSortList.Add(sp_sysSort);
            }

            // All rows go to the dao in a single call.
            _sysSortTaobaoDao.SaveChange(sp_sysSortList);
        }
    }
}
