/*
 * Stores and clears picture-space rows, meaning Sp_itemList rows tagged sysid=2 and Sp_itemContent
 * rows with itemId=2. These tables also hold the sysid=1 item lists and real item content that the
 * other DAOs handle, so every filter here keeps to those fixed values. The orphan cleanup in
 * ClearAll skips itemId=2 content, so these rows stay in place.
 */
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Dao
{
    public class DeletePictureSpaceDao : BaseDao, IDeletePictureSpaceDao
    {
        #region 空间相册

        /// <summary>
        /// 添加空间相册
        /// </summary>
        /// <param name="itemList">宝贝集合</param>
        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            Session session = this.Session;
            // A null or empty list is skipped, so no insert call is made for it.
            if (itemList != null && itemList.Count > 0)
            {
                session.InsertList(itemList);
            }
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_itemList>("sysid=2");
        }

        /// <summary>
        /// 删除空间相册
        /// </summary>
        public void DeleteSpItemList()
        {
            Session session = this.Session;
            session.DeleteByWhere<Sp_itemList>("sysid=2");
        }

        public void AddSpItemContent(Sp_itemContent spItemContent)
        {
            Session session = this.Session;
            if (spItemContent != null)
            {
                session.Insert(spItemContent);
            }
        }

        public void DeleteAllSpItemContent()
        {
            Session session = this.Session;
            // Removes only the itemId=2 picture-space content and leaves every other content row.
            session.DeleteByWhere<Sp_itemContent>("itemId=2");
        }

        public IList<Sp_itemContent> GetSpItemContentLst()
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_itemContent>("itemId=2");
        }
        #endregion
    }
}
