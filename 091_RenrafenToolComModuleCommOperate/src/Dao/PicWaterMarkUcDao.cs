/*
 * Data access for the watermark and description-picture download tools. It reads and writes
 * product, picture and description records through BaseDao's Session. Each update is a single
 * statement with no explicit transaction, and null entities are ignored. GetProductList checks
 * that each requested product belongs to the given user before it reads the description, and it
 * keeps the caller's order of ids.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    /// <summary>
    /// 图片水印/下载描述图片Dao：商品、图片和描述的读取与更新
    /// </summary>
    public class PicWaterMarkUcDao : BaseDao, IPicWaterMarkUcDao
    {
        /// <summary>
        /// 取得商品的图片，按图片序号排列
        /// </summary>
        public IList<Sp_pictures> GetSpPictureListByItemId(int itemId)
        {
            Session session = Session;
            // Sorting by picIndex returns the pictures in their position order.
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemId);
        }

        public void UpdateSpPicture(Sp_pictures ent)
        {
            // A null picture is ignored rather than sent to the session.
            if (ent == null)
            {
                return;
            }
            Session session = Session;
            session.UpdateByKey<Sp_pictures>(ent);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                return;
            }
            Session session = Session;
            session.UpdateByKey<Sp_item>(spItem);
        }

        /// <summary>
        /// 更新商品描述
        /// </summary>
        public void UpdatePhotoContent(int itemId, string itemContent)
        {
            Session session = Session;
            // A new entity that carries only Content supplies the update values. It is applied by
            // itemId, not by primary key, so every description row of that product changes.
            Sp_itemContent content = new Sp_itemContent();
            content.Content = itemContent;
            session.UpdateByWhere<Sp_itemContent>(content, "itemId={0}", itemId);
        }

        /// <summary>
        /// 取得用户指定商品的描述（商品Id与描述内容），按传入的顺序
        /// </summary>
        public List<DownPicItem> GetProductList(string renrafenName, IList<int> itemsIdList)
        {
            // The list is created first, so every exit returns a list and never null.
            List<DownPicItem> list = new List<DownPicItem>();
            if (itemsIdList == null || itemsIdList.Count == 0)
            {
                return list;
            }
            Session session = Session;
            foreach (int itemId in itemsIdList)
            {
                // Products not owned by renrafenName are dropped, so the result can be shorter
                // than the input. For example, ids [5, 7] where only 7 belongs to the user give
                // one entry, for 7.
                if (!session.ExistsRecord<Sp_item>("id={0} and renrafenUserName={1}", itemId, renrafenName))
                {
                    continue;
                }
                Sp_itemContent content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
                DownPicItem item = new DownPicItem();
                item.Id = itemId;
                // A product without a description row still gets an entry, with empty Content.
                item.Content = content == null ? string.Empty : content.Content;
                list.Add(item);
            }
            return list;
        }
    }
}
