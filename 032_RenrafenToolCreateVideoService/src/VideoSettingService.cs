/*
 * Reads one item by id, lists all items and deletes all video details through the create-video
 * dao. The dao is resolved through ObjectGetter on first use, unless a caller has already assigned
 * one through the setter. In that case the assigned dao is used for every later call.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;


namespace Renrafen.Tool.CreateVideo.Service
{
    using Renrafen.Tool.CreateVideo.IService;
    using Renrafen.ToolBox.Common;

    public class VideoSettingService : IVideoSettingService
    {
        private ICreateVideoDao _createVideoDao;

        public ICreateVideoDao CreateVideoDao
        {
            get
            {
                if (_createVideoDao == null)
                {
                    _createVideoDao = ObjectGetter.GetDao<ICreateVideoDao>();
                }
                return _createVideoDao;
            }
            set { _createVideoDao = value; }
        }

        public Sp_item GetBySp_item(int itemId)
        {
            return CreateVideoDao.GetBySp_item(itemId);
        }

        public IList<Sp_item> GetSp_ItemList()
        {
            return CreateVideoDao.GetSp_ItemList();
        }

        public void DeleteAllVideoDetails()
        {
            CreateVideoDao.DeleteAllVideoDetails();
        }

        public string ToolCode { get; set; }
    }
}
