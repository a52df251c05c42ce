/*
 * Passes item and picture requests for the picture-and-audio step to the create-video dao given in
 * the constructor. These are looking up one item by id, listing an item's main pictures, and
 * saving an item together with its picture list in a single dao call. ToolCode is a plain settable
 * string kept alongside.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.CreateVideo.Service
{
    public class SetVideoPicAndAudioService : ISetVideoPicAndAudioService, ICommonServiceBase
    {

        private ICreateVideoDao _createVideoDao;
        public SetVideoPicAndAudioService(ICreateVideoDao createVideoDao)
        {
            this._createVideoDao = createVideoDao;
        }
        /// <summary>
        /// 通过ID查找商品
        /// </summary>
        public Sp_item GetSpitemById(int id)
        {
            return _createVideoDao.GetBySp_item(id);
        }

        public string ToolCode
        {
            get;
            set;
        }

        public void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic)
        {
            _createVideoDao.UpdateSpItemAndSpPictures(item, listpic);
        }

        public IList<Sp_pictures> GetMainPicList(int itemId)
        {
            return _createVideoDao.GetMainPicList(itemId);
        }
    }
}
