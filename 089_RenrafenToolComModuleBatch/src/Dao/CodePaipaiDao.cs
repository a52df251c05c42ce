/*
 * Reads and writes Paipai item rows (Sp_item) and their sell-property rows (Sp_sellProperty)
 * through the inherited Session for batch editing. Lookups load entities by key or by an itemId
 * filter. The two save methods write a whole list in one transaction, so either every row is
 * updated or none is.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
 using Renrafen.Tool.ComModule.Batch.IDao;
 using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 拍拍批量修改商品
    /// </summary>
    internal class CodePaipaiDao : CommonBaseDao, ICodePaipaiDao
    {
        /// <summary>
        /// 获取商品信息集合
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            // An empty list, never null, is returned for null or empty input and when no id
            // matches.
            IList<Sp_item> spItemList = new List<Sp_item>();

            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return spItemList;
            }

            foreach (int itemId in itemIdList)
            {
                // One query runs per id, naming the fields id, name and code; duplicate ids give
                // duplicate entries.
                Sp_item item = Session.GetEntityByKey<Sp_item>(itemId, "id", "name", "code");

                // Missing rows and entities with a non-positive Id are skipped, so the result can
                // be shorter than the input.
                if (item != null && item.Id > 0)
                {
                    spItemList.Add(item);
                }
            }

            return spItemList;
        }

        /// <summary>
        /// 保存pp商品修改
        /// </summary>
        /// <param name="sp_itemList"></param>
        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return;
            }

            // The session is read once so that the transaction begin, every update, the commit and
            // the rollback all use the same object.
            var session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Sp_item sp_item in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(sp_item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // A failing update rolls back the updates already made in this transaction after
                // logging, and the exception still propagates to the caller.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 保存PP属性修改
        /// </summary>
        /// <param name="sp_sellPropertyList"></param>
        public void SaveSellChange(IList<Sp_sellProperty> sp_sellPropertyList)
        {
            if (sp_sellPropertyList == null || sp_sellPropertyList.Count <= 0)
            {
                return;
            }
            var session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Sp_sellProperty sp_sellProperty in sp_sellPropertyList)
                {
                    session.UpdateByKey<Sp_sellProperty>(sp_sellProperty);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 获取PP属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            // The "{0}" placeholder in the filter is filled with itemId.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        /// <summary>
        /// 获取PP属性数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetSpSellProCount(int itemId)
        {
            return Session.GetCount<Sp_sellProperty>("itemId={0}", itemId);
        }
    }
}
