/*
 * Uploads local item pictures that have no Weidian URL yet, on a background thread, and reports
 * through events. MovePictures maps each item to its shop and raises InitialViewChanged with the
 * total picture count. For each picture without a URL, it reuses the cached target URL for that
 * local path or uploads the file, and on success stores the URL on the picture and in the cache.
 * Per-picture, per-item and final events are all raised on the worker thread. The two query
 * methods forward directly to the DAO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Tool;
using VdianSdk.Request.Image;
using VdianSdk.Response.Image;

namespace Renrafen.Tool.Weidian.Service
{
    /// <summary>
    /// 图片搬家：在后台线程中把宝贝还没有微店地址的图片上传到宝贝所在的微店店铺，同一源图片只传一次
    /// </summary>
    public class VDPicMoveService : IVDPicMoveService
    {
        private IVDPicMoveDao _vdPicMoveDao;

        public VDPicMoveService(IVDPicMoveDao vdPicMoveDao)
        {
            _vdPicMoveDao = vdPicMoveDao;
        }

        public event CheckProgressChanged ProgressChanged;

        public event EndProgressChanged EndProgressChanged;

        public event InitialViewChanged InitialViewChanged;

        public event EndAllProgressChanged EndAllProgressChanged;

        public event SetMoveStateChanged SetMoveStateChanged;

        public void Start(IDictionary<int, string> itemIdToNames)
        {
            Thread thread = new Thread(MovePictures);
            thread.IsBackground = true;
            thread.Start(itemIdToNames);
        }

        private void MovePictures(object obj)
        {
            IDictionary<int, string> itemIdToNames = obj as IDictionary<int, string>;
            IDictionary<int, int> itemShopIds = new Dictionary<int, int>();
            // This map lets each upload target the shop of its own item. Items missing from the
            // list use shop 0.
            foreach (Sp_item item in _vdPicMoveDao.GetSpItemList() ?? new List<Sp_item>())
            {
                itemShopIds[item.Id] = item.Shopid;
            }
            // The total counts every picture of the items, and moveCount below also counts every
            // picture, whether it is uploaded or already has a URL.
            IList<VDSp_pictures> allPictures = _vdPicMoveDao.GetSpPictruesListByItemIds(new List<int>(itemIdToNames.Keys)) ?? new List<VDSp_pictures>();
            if (InitialViewChanged != null)
            {
                InitialViewChanged("正在搬家图片", allPictures.Count, 0);
            }
            int moveCount = 0;
            foreach (KeyValuePair<int, string> itemIdToName in itemIdToNames)
            {
                VDPicMoveItemViewEntity picMoveItem = new VDPicMoveItemViewEntity { ItemId = itemIdToName.Key, ItemName = itemIdToName.Value };
                int shopId = itemShopIds.ContainsKey(itemIdToName.Key) ? itemShopIds[itemIdToName.Key] : 0;
                int failCount = 0;
                IList<VDSp_pictures> pictures = _vdPicMoveDao.GetSpPicturesList(itemIdToName.Key) ?? new List<VDSp_pictures>();
                foreach (VDSp_pictures picture in pictures)
                {
                    // Pictures that already have a URL are skipped but still counted in the
                    // progress.
                    if (string.IsNullOrEmpty(picture.Url))
                    {
                        Sp_picturesCache cache = _vdPicMoveDao.GetPictureCache(picture.Localpath);
                        // The cache is keyed by local path, so a file uploaded once, in this run
                        // or an earlier one, is reused for other pictures with the same path.
                        string url = cache != null && !string.IsNullOrEmpty(cache.Targeturl) ? cache.Targeturl : UploadPicture(picture.Localpath, shopId);
                        if (string.IsNullOrEmpty(url))
                        {
                            // A failed picture keeps an empty Url, so a later run tries to upload
                            // it again.
                            failCount++;
                        }
                        else
                        {
                            picture.Url = url;
                            _vdPicMoveDao.UpdateSppictures(picture);
                            // Both the picture and the cache are updated, so later pictures with
                            // the same local path take the cached URL instead of uploading again.
                            _vdPicMoveDao.UpdatePicturesCache(picture.Localpath, url);
                        }
                    }
                    moveCount++;
                    if (ProgressChanged != null)
                    {
                        ProgressChanged(moveCount, "正在搬家【" + picMoveItem.ItemName + "】的图片", picMoveItem);
                    }
                }
                // For example, 6 pictures with 2 failures give 共6张图片，2张搬家失败. With no failures the
                // text ends with 已全部搬家.
                picMoveItem.MovedMsg = "共" + pictures.Count + "张图片" + (failCount > 0 ? "，" + failCount + "张搬家失败" : "，已全部搬家");
                if (SetMoveStateChanged != null)
                {
                    SetMoveStateChanged(picMoveItem);
                }
                if (EndProgressChanged != null)
                {
                    EndProgressChanged(moveCount, "【" + picMoveItem.ItemName + "】" + picMoveItem.MovedMsg, picMoveItem);
                }
            }
            if (EndAllProgressChanged != null)
            {
                EndAllProgressChanged();
            }
        }

        /// <summary>
        /// 上传一张本地图片（路径相对程序目录），返回它在微店的地址；失败时为空
        /// </summary>
        private string UploadPicture(string localPath, int shopId)
        {
            try
            {
                // Rooted paths are used as they are, and relative paths are resolved against
                // AppConfig.CurrentDomainDirectory. An empty path, or a file that does not exist,
                // returns null.
                string fileName = string.IsNullOrEmpty(localPath) || Path.IsPathRooted(localPath) ? localPath : Path.Combine(AppConfig.CurrentDomainDirectory, localPath);
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return null;
                }
                VImageUploadRequest request = new VImageUploadRequest();
                request.FileName = Path.GetFileName(fileName);
                request.Content = File.ReadAllBytes(fileName);
                VImageUploadResponse response = ToolServer.VDianItem.AddUploadImage(request, shopId);
                // A null response or one with IsError set returns null, which the caller counts as
                // a failure.
                return response == null || response.IsError ? null : response.Url;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the path and turned into null, so one bad picture
                // does not stop the whole move.
                Log.WriteLog("图片搬家出错：" + localPath, ex);
                return null;
            }
        }

        public IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            return _vdPicMoveDao.GetSpPictruesListByItemIds(itemIdList);
        }

        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            return _vdPicMoveDao.GetMoveTaskDetailList(itemIdList);
        }
    }
}
