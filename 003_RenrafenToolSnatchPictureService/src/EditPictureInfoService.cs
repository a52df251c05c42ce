/*
 * Reads saved items with their pictures grouped by type, and lets the user change or delete those
 * pictures and items through IEditPictureInfoDao. The read methods build view entities with one
 * picture list for each type. The write methods either change a loaded picture record and save it
 * back, or pass ids on to the DAO for deletion.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// 修改商品图片：商品和按类型分组的图片，放正、替换、删除图片和商品
    /// </summary>
    public class EditPictureInfoService : IEditPictureInfoService, IServiceBase
    {
        private IEditPictureInfoDao _editPictureInfoDao;

        public EditPictureInfoService(IEditPictureInfoDao editPictureInfoDao)
        {
            _editPictureInfoDao = editPictureInfoDao;
        }

        /// <summary>
        /// 这些商品和它们的图片（已删除的商品不在其中）
        /// </summary>
        public List<EditPictureInfoViewEntity> GetAllItemPictureInfoList(IList<int> itemIdList)
        {
            List<EditPictureInfoViewEntity> result = new List<EditPictureInfoViewEntity>();
            // Ids of items that no longer exist are skipped, so the result can be shorter than the
            // input; the order of the ids is kept.
            foreach (int itemId in itemIdList)
            {
                EditPictureInfoViewEntity entity = GetItemSpItemAndSpNewPiclist(itemId);
                if (entity != null)
                {
                    result.Add(entity);
                }
            }
            return result;
        }

        /// <summary>
        /// 放正图片：尺寸过滤不再过滤它
        /// </summary>
        public void CancelPicIsFilter(int picId)
        {
            Sp_newpictures picture = _editPictureInfoDao.GetSpnewpicture(picId);
            if (picture != null)
            {
                // ExportPictureService exports a picture with IsFilter 1 even when its size check
                // would filter it out.
                picture.IsFilter = 1;
                _editPictureInfoDao.UpdateSpnewpicture(picture);
            }
        }

        /// <summary>
        /// 用另一张图片代替：程序目录下的图片记相对路径
        /// </summary>
        public void ReplaceSpNewPicUrl(int picId, string picUrl)
        {
            Sp_newpictures picture = _editPictureInfoDao.GetSpnewpicture(picId);
            if (picture != null && !string.IsNullOrEmpty(picUrl))
            {
                string basePath = AppConfig.CurrentDomainDirectory;
                // Example: with program directory "D:\App\", "D:\App\pic\1.jpg" is stored as
                // "pic\1.jpg", which the export joins with the program directory again; paths
                // outside it stay absolute.
                picture.Localpath = picUrl.StartsWith(basePath) ? picUrl.Substring(basePath.Length) : picUrl;
                _editPictureInfoDao.UpdateSpnewpicture(picture);
            }
        }

        public void DeleteSpNewPic(IList<int> picIdList)
        {
            _editPictureInfoDao.DeleteSpnewpictures(picIdList);
        }

        public void DeleteSpItemAndSpNewPic(IList<int> itemIdList)
        {
            _editPictureInfoDao.DeleteSpItemAndSpnewpictures(itemIdList);
        }

        /// <summary>
        /// 一个商品和它的图片：每种图片类型（1-5）一组，没有图片的类型是空组；商品不存在时为null
        /// </summary>
        public EditPictureInfoViewEntity GetItemSpItemAndSpNewPiclist(int itemId)
        {
            Sp_item item = _editPictureInfoDao.GetSpItem(itemId);
            if (item == null)
            {
                return null;
            }
            EditPictureInfoViewEntity entity = new EditPictureInfoViewEntity();
            entity.ItemId = item.Id;
            entity.ItemName = item.Name;
            entity.ASingleItemPicInfo = new Dictionary<int, List<Sp_newpictures>>();
            // Every type from Main to Tag gets an empty list first, so callers can index any of
            // them without a key check.
            for (int picType = (int)PicTypeEnum.Main; picType <= (int)PicTypeEnum.Tag; picType++)
            {
                entity.ASingleItemPicInfo[picType] = new List<Sp_newpictures>();
            }
            foreach (Sp_newpictures picture in _editPictureInfoDao.GetSpnewpictureList(itemId))
            {
                // A picture whose type is outside that range still gets its own list, so no
                // picture is lost.
                if (!entity.ASingleItemPicInfo.ContainsKey(picture.PicType))
                {
                    entity.ASingleItemPicInfo[picture.PicType] = new List<Sp_newpictures>();
                }
                entity.ASingleItemPicInfo[picture.PicType].Add(picture);
            }
            return entity;
        }

        public int GetItemSpNewPicCount(int itemId)
        {
            return _editPictureInfoDao.GetSpnewpictureCount(itemId);
        }

        public int GetItemPicTypeSpNewPicCount(int itemId, int picType)
        {
            return _editPictureInfoDao.GetSpnewpictureCount(itemId, picType);
        }
    }
}
