/*
 * Reads items with their system-category records for display, and writes one chosen category to a
 * set of items. GetSourceViewEntityList joins the two data-layer lists on item ID to build grid
 * rows whose current value is the category name. SaveChange builds one new category record per
 * listed item, all carrying the same category ID, name and full path. It then passes them to the
 * data layer in a single call.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 系统分类拍拍批量服务
    /// </summary>
    internal class SysSortPaipaiService : CommonBaseService, ISysSortPaipaiService
    {
        #region Member

        /// <summary>
        /// 系统分类拍拍批量数据访问层
        /// </summary>
        private ISysSortPaipaiDao _sysSortPaipaiDao;

        #endregion

        #region Construt

        /// <summary>
        /// 系统分类拍拍批量服务构造器
        /// </summary>
        /// <param name="sysSortPaipaiDao">系统分类拍拍批量数据访问层</param>
        public SysSortPaipaiService(ISysSortPaipaiDao sysSortPaipaiDao)
        {
            _sysSortPaipaiDao = sysSortPaipaiDao;
            RegisterDao(_sysSortPaipaiDao);//注册领域对象
        }

        #endregion

        #region 实现ISysSortPaipaiService

        /// <summary>
        /// 批量修改系统分类 获取数据源
        /// </summary>
        /// <param name="itemIdList">商品编号集合</param>
        /// <returns>商品集合</returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Items and their category records are fetched by the same ID list in two separate
            // data-layer calls.
            IList<Sp_item> spItemList = _sysSortPaipaiDao.GetSpItemList(itemIdList);
            IList<Sp_sysSort> spSysSortList = _sysSortPaipaiDao.GetSpSysSortList(itemIdList);
            IList<BatchItemViewEntity> list =
                new List<BatchItemViewEntity>();

            // If either fetch yields nothing, an empty list is returned, so no rows appear at all.
            if (spItemList == null || spItemList.Count <= 0
                || spSysSortList == null || spSysSortList.Count <= 0)
            {
                return list;
            }

            BatchItemViewEntity viewEntity = null;
            Dictionary<int, Sp_sysSort> dicSpItemSort = new Dictionary<int, Sp_sysSort>();
            foreach (Sp_sysSort sort in spSysSortList)
            {
                // Keying by item ID lets each item find its record with one lookup. If two records
                // share an Itemid, the later one overwrites the earlier.
                dicSpItemSort[sort.Itemid] = sort;
            }
            Sp_sysSort wSort = null;
            foreach (Sp_item it in spItemList)
            {
                // Items without a record are skipped, and row order follows spItemList. For
                // example, items 1, 2 and 3 with records only for 1 and 3 give two rows, 1 then 3.
                if (dicSpItemSort.ContainsKey(it.Id))
                {
                    wSort = dicSpItemSort[it.Id];
                    viewEntity = new BatchItemViewEntity();
                    viewEntity.ItemId = it.Id;
                    viewEntity.ItemName = it.Name;
                    viewEntity.CurrentValue = wSort.Syssortname;
                    list.Add(viewEntity);
                }
            }
            return list;
        }

        /// <summary>
        /// 批量修改系统分类 计算修改后的视图实体
        /// </summary>
        /// <param name="viewEntity">系统分类拍拍批量视图实体</param>
        public void SaveChange(SysSortPaipaiViewEntity viewEntity)
        {
            IList<Sp_sysSort> sortList = new List<Sp_sysSort>();
            if (viewEntity == null)
            {
                return;
            }
            // A null entity or an empty item list writes nothing.
            if (viewEntity.SourceViewEntityList == null
                || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            int sortId = viewEntity.SysSysSort.Id;
            string path = string.Empty;
            // The stored path always ends with the category's own name. An empty Path gives just
            // the name, while Path "A>B" with Name "C" gives "A>B>C".
            if (string.IsNullOrEmpty(viewEntity.SysSysSort.Path))
            {
                path = viewEntity.SysSysSort.Name;
            }
            else
            {
                path = viewEntity.SysSysSort.Path + ">"
                       + viewEntity.SysSysSort.Name;
            }
            Sp_sysSort sort;
            foreach (BatchItemViewEntity itemViewEntity in viewEntity.SourceViewEntityList)
            {
                // Every item gets a fresh record with the same category ID, name and path.
                // Modifytime is read once per item, and Sysid is the integer form of
                // SysEnum.Batch_Paipai.
                sort = new Sp_sysSort();
                sort.Itemid = itemViewEntity.ItemId;
                sort.Syssortid = sortId;
                sort.Syssortname = viewEntity.SysSysSort.Name;
                sort.Syssortpath = path;
                sort.Modifytime = DateTime.Now;
                sort.Sysid = DataConvert.ToInt(SysEnum.Batch_Paipai);
                sortList.Add(sort);
            }
            // All records reach the data layer together in one call after the loop.
            _sysSortPaipaiDao.SaveChange(sortList);
        } 

        #endregion
    }
}
