/*
 * Service contract for one item's video pictures and audio: load the Sp_item by id, read its main
 * pictures, and save the item and its picture list in one call.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 设置单个商品视频图片和音频业务接口
    /// </summary>
    public interface ISetVideoPicAndAudioService : ICommonServiceBase
    {
        Sp_item GetSpitemById(int id);

        void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic);

        IList<Sp_pictures> GetMainPicList(int itemId);
    }
}
