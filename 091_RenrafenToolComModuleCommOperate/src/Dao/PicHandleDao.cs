/*
 * Reads and updates a product's description rows through the Session inherited from BaseDao.
 * GetSpitemContent never returns null, so callers can loop over its result directly.
 * UpdateSpitemContent writes every valid row by primary key inside one transaction, so either the
 * whole batch is saved or none of it is.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 图片处理Dao：商品描述的读取与更新
    /// </summary>
    public class PicHandleDao : BaseDao, IPicHandleDao
    {
        /// <summary>
        /// 取得商品的描述（一条商品一行）
        /// </summary>
        public IList<Sp_itemContent> GetSpitemContent(int itemId)
        {
            Session session = Session;
            IList<Sp_itemContent> list = session.GetEntityListByWhere<Sp_itemContent>("itemId={0}", itemId);
            // A null query result becomes an empty list, which spares callers a null check.
            return list ?? new List<Sp_itemContent>();
        }

        /// <summary>
        /// 按主键更新商品描述
        /// </summary>
        public void UpdateSpitemContent(IList<Sp_itemContent> spitemContentList)
        {
            // Null or empty input returns before a transaction is opened, so no empty transaction
            // is ever started.
            if (spitemContentList == null || spitemContentList.Count == 0)
            {
                return;
            }
            Session session = Session;
            session.BeginTransaction();
            try
            {
                foreach (Sp_itemContent content in spitemContentList)
                {
                    // Null rows and rows without a positive Id are skipped silently; only rows
                    // with a key reach UpdateByKey.
                    if (content != null && content.Id > 0)
                    {
                        session.UpdateByKey<Sp_itemContent>(content);
                    }
                }
                session.Commit();
            }
            catch
            {
                // Any failure undoes every update made so far in this batch, then rethrows the
                // original exception.
                session.Rollback();
                throw;
            }
        }
    }
}
