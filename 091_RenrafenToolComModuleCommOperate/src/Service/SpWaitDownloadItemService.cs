/*
 * Wraps the wait-download item DAO with argument guards, so each call either forwards to the DAO
 * or does nothing. The DAO comes in through the constructor and is handed to the base class with
 * RegisterDao before any method can use it. Null items, null lists and null or empty keys and user
 * names are dropped silently and never reach the DAO. Query methods report the same cases by
 * returning null instead of an empty list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class SpWaitDownloadItemService : BaseService, ISpWaitDownloadItemService
    {
        private ISpWaitDownloadItemDao _downloadItemDao;

        public SpWaitDownloadItemService(ISpWaitDownloadItemDao downloadItemDao)
        {
            _downloadItemDao = downloadItemDao;
            RegisterDao(_downloadItemDao);
        }

        public void Add(Sp_waitDownloadItem downloadItem)
        {
            if (downloadItem != null)
            {
                _downloadItemDao.Add(downloadItem);
            }
        }

        public void AddOrUpdate(Sp_waitDownloadItem downloadItem)
        {
            if (downloadItem != null)
            {
                _downloadItemDao.AddOrUpdate(downloadItem);
            }
        }

        /// <summary>
        /// An empty list is treated like null: the DAO is skipped and null comes back, so callers
        /// must check for null rather than for an empty result.
        /// </summary>
        public IList<Sp_waitDownloadItem> AddList(IList<Sp_waitDownloadItem> downloadItemList)
        {
            if (downloadItemList != null && downloadItemList.Count > 0)
            {
                return _downloadItemDao.AddList(downloadItemList);
            }
            return null;
        }

        public void Delete(string onlinekey)
        {
            if (!string.IsNullOrEmpty(onlinekey))
            {
                _downloadItemDao.Delete(onlinekey);
            }
        }

        /// <summary>
        /// Only null is filtered here; an empty key list still reaches the DAO's
        /// DeleteSpWaitDownLoadItems.
        /// </summary>
        public void DeleteDownloadItems(IList<string> onlinekeys)
        {
            if (onlinekeys != null)
            {
                _downloadItemDao.DeleteSpWaitDownLoadItems(onlinekeys);
            }
        }

        public IList<Sp_waitDownloadItem> GetList(string renrafenUserName)
        {
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                return null;
            }

            return _downloadItemDao.GetList(renrafenUserName);
        }

        public void DeleteAll()
        {
            _downloadItemDao.DeleteAll();
        }

        /// <summary>
        /// No guard here: a null or empty onlinekey is passed straight to the DAO, as DeleteAll
        /// also forwards without any check.
        /// </summary>
        public bool GetHasWaitDownLoad(string onlinekey)
        {
            return _downloadItemDao.GetHasWaitDownLoad(onlinekey);
        }

        /// <summary>
        /// Returns null, not an empty list, when the user name is null or empty; otherwise
        /// downloadState is forwarded as given with no range check.
        /// </summary>
        public IList<Sp_waitDownloadItem> GetUnDownLoadList(string renrafenUserName, int downloadState)
        {
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                return null;
            }

            return _downloadItemDao.GetUnDownLoadList(renrafenUserName, downloadState);
        }

        public void Update(Sp_waitDownloadItem downloadItem)
        {
            if (downloadItem == null)
            {
                return;
            }

            _downloadItemDao.Update(downloadItem);
        }

        public void UpdateByUserName(string renrafenUserName, int downloadstate)
        {
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                return;
            }

            _downloadItemDao.UpdateByUserName(renrafenUserName, downloadstate);
        }


        public void RealDetele(string onlineKey)
        {
            if (!string.IsNullOrEmpty(onlineKey))
            {
                this._downloadItemDao.RealDetele(onlineKey);
            }
        }

    }
}
