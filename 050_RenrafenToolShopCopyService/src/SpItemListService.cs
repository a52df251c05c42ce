/*
 * Stores and reads the scanned item list through the injected DAO, converting between Sp_itemList
 * rows and Sp_waitDownloadItem objects. Both conversions copy Name, Onlinekey, Detailurl, Sysid
 * and Sszgusername, and both stamp Modifytime with the current time. A round trip therefore keeps
 * the item fields but not the original timestamp.
 */
namespace Renrafen.Tool.ShopCopy.Service
{
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ShopCopy.DbEntity;
    using Renrafen.Tool.ShopCopy.IDao;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class SpItemListService : ISpItemListService, IServiceBase
    {
        private ISpItemListDao _dao;

        public SpItemListService(ISpItemListDao dao)
        {
            this._dao = dao;
        }

        public IList<Sp_itemList> GetList()
        {
            return this._dao.GetList();
        }

        public IList<Sp_itemList> SaveList(IList<Sp_itemList> list)
        {
            return this._dao.SaveList(list);
        }

        /// <summary>
        /// The wait-download items are converted to rows first. A null or empty input list becomes
        /// null before it reaches the DAO.
        /// </summary>
        public IList<Sp_itemList> SaveList(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            return this._dao.SaveList(this.TransToSpItemListList(waitDownLoadList));
        }

        public IList<Sp_waitDownloadItem> GetWaitDownLoadList()
        {
            // Returns null, not an empty list, when the DAO yields no rows.
            return this.TransToWaitDownLoadList(this._dao.GetList());
        }

        public void DeleteNeedFilterItem(IList<int> itemIds)
        {
            this._dao.DeleteSpItemList(itemIds);
        }

        private IList<Sp_waitDownloadItem> TransToWaitDownLoadList(IList<Sp_itemList> iList)
        {
            IList<Sp_waitDownloadItem> list = new List<Sp_waitDownloadItem>();
            // Null or empty input returns null rather than the empty list allocated above, so
            // callers of the conversions must check for null.
            if ((iList == null) || (iList.Count <= 0))
            {
                return null;
            }
            foreach (Sp_itemList list2 in iList)
            {
                Sp_waitDownloadItem item2 = new Sp_waitDownloadItem {
                    Name = list2.Name,
                    Onlinekey = list2.Onlinekey,
                    Detailurl = list2.Detailurl,
                    Modifytime = DateTime.Now,
                    Sysid = list2.Sysid,
                    Sszgusername = list2.Sszgusername
                };
                list.Add(item2);
            }
            return list;
        }

        private IList<Sp_itemList> TransToSpItemListList(IList<Sp_waitDownloadItem> iList)
        {
            IList<Sp_itemList> list = new List<Sp_itemList>();
            // Same null-on-empty rule as TransToWaitDownLoadList, and Modifytime is likewise
            // restamped below.
            if ((iList == null) || (iList.Count <= 0))
            {
                return null;
            }
            foreach (Sp_waitDownloadItem item in iList)
            {
                Sp_itemList list2 = new Sp_itemList {
                    Name = item.Name,
                    Onlinekey = item.Onlinekey,
                    Detailurl = item.Detailurl,
                    Modifytime = DateTime.Now,
                    Sysid = item.Sysid,
                    Sszgusername = item.Sszgusername
                };
                list.Add(list2);
            }
            return list;
        }
    }
}
