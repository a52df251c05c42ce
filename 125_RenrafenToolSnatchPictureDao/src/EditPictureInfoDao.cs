/*
 * Backs picture editing. It loads an item and its downloaded pictures, and updates, counts and
 * deletes picture rows. "Downloaded" always means localpath is neither null nor empty, and the
 * counting methods use the same test as the list method, so counts agree with what the list shows.
 * Item deletion removes pictures first, then items, inside one transaction.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 修改商品图片
    /// </summary>
    public class EditPictureInfoDao : BaseDao, IEditPictureInfoDao, IDaoBase
    {
        public Sp_item GetSpItem(int itemId)
        {
            return this.Session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// 商品已下载到本地的图片，按类型和序号
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpictureList(int itemId)
        {
            // Rows with only a URL and no local file are left out.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} and localpath is not null and localpath<>'' order by picType,picIndex", itemId);
        }

        public Sp_newpictures GetSpnewpicture(int picId)
        {
            return this.Session.GetEntityByKey<Sp_newpictures>(picId);
        }

        public void UpdateSpnewpicture(Sp_newpictures spNewpicture)
        {
            this.Session.UpdateByKey(spNewpicture);
        }

        public void DeleteSpnewpictures(IList<int> picIdList)
        {
            // The early return keeps an empty list from producing "id in ()", which is not valid
            // SQL.
            if (picIdList == null || picIdList.Count <= 0)
            {
                return;
            }
            // Example: ids 3, 7 and 9 give "id in (3,7,9)".
            this.Session.DeleteByWhere<Sp_newpictures>("id in (" + string.Join(",", picIdList) + ")");
        }

        /// <summary>
        /// 在一个事务中删除商品和它们的图片
        /// </summary>
        public void DeleteSpItemAndSpnewpictures(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            // One id string feeds both deletes, so pictures and items are removed for exactly the
            // same item ids.
            string ids = string.Join(",", itemIdList);
            Session session = this.Session;
            try
            {
                // Pictures are deleted before their items so no picture row outlives its item. Any
                // exception rolls back both deletes and is rethrown to the caller.
                session.BeginTransaction();
                session.DeleteByWhere<Sp_newpictures>("itemId in (" + ids + ")");
                session.DeleteByWhere<Sp_item>("id in (" + ids + ")");
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }

        public int GetSpnewpictureCount(int itemId)
        {
            return this.Session.GetCount<Sp_newpictures>("itemId={0} and localpath is not null and localpath<>''", itemId);
        }

        /// <summary>
        /// Same count as the overload above, narrowed to one picture type.
        /// </summary>
        public int GetSpnewpictureCount(int itemId, int picType)
        {
            return this.Session.GetCount<Sp_newpictures>("itemId={0} and picType={1} and localpath is not null and localpath<>''", itemId, picType);
        }
    }
}
