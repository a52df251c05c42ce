/*
 * Reads and saves item-list rows through the injected dao, and offers the same data as
 * download-queue entries. The two private mappers do the conversion in each direction. Both
 * mappers stamp Modifytime with the current local time rather than copying it from the source.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;

namespace Renrafen.Tool.CreateVideo.Service
{
    /// <summary>
    /// Converts between stored item-list rows and download-queue entries, copying name, online key,
    /// detail url, system id and user name; a queue entry is not downloaded yet (download state 0).
    /// </summary>
    public class SpItemListService : ISpItemListService
    {
        private ISpItemListDao _dao;

        public SpItemListService(ISpItemListDao dao)
        {
            _dao = dao;
        }

        public IList<Sp_itemList> GetList()
        {
            return _dao.GetList();
        }

        public IList<Sp_itemList> SaveList(IList<Sp_itemList> list)
        {
            return _dao.SaveList(list);
        }

        /// <summary>
        /// Queue entries are mapped to item-list rows before saving. A null or empty queue maps to
        /// null, and that null is what the dao receives.
        /// </summary>
        public IList<Sp_itemList> SaveList(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            return _dao.SaveList(TransToSpItemListList(waitDownLoadList));
        }

        public IList<Sp_waitDownloadItem> GetWaitDownLoadList()
        {
            // Each call builds new queue entries from the stored rows, so changes made to the
            // returned entries are not written back by this call.
            return TransToWaitDownLoadList(_dao.GetList());
        }

        private IList<Sp_waitDownloadItem> TransToWaitDownLoadList(IList<Sp_itemList> iList)
        {
            IList<Sp_waitDownloadItem> returnValue = new List<Sp_waitDownloadItem>();
            // The empty result list is created before this check, but null input or an empty list
            // returns null rather than that list, so callers must test for null.
            if (iList == null || iList.Count <= 0)
            {
                return null;
            }
            foreach (Sp_itemList l in iList)
            {
                returnValue.Add(new Sp_waitDownloadItem
                {
                    Downloadstate = 0,
                    Name = l.Name,
                    Onlinekey = l.Onlinekey,
                    Detailurl = l.Detailurl,
                    Modifytime = System.DateTime.Now,
                    Sysid = l.Sysid,
                    Sszgusername = l.Sszgusername
                });
            }

            return returnValue;
        }

        private IList<Sp_itemList> TransToSpItemListList(IList<Sp_waitDownloadItem> iList)
        {
            // Downloadstate is not copied into the item-list row, so it is lost going this way,
            // and the same null-on-empty rule applies.
            IList<Sp_itemList> returnValue = new List<Sp_itemList>();
            if (iList == null || iList.Count <= 0)
            {
                return null;
            }
            foreach (Sp_waitDownloadItem wItem in iList)
            {
                returnValue.Add(new Sp_itemList
                {
                    Name = wItem.Name,
                    Onlinekey = wItem.Onlinekey,
                    Detailurl = wItem.Detailurl,
                    Modifytime = System.DateTime.Now,
                    Sysid = wItem.Sysid,
                    Sszgusername = wItem.Sszgusername
                });
            }

            return returnValue;
        }
    }

}
