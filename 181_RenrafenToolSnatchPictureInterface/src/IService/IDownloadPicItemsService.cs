using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 下载商品图片
    /// </summary>
    public interface IDownloadPicItemsService : IServiceBase
    {
        /// <summary>
        /// 图片下载进度变化
        /// </summary>
        event ProgressChangedEventHandler DownloadSinglePicInfoProgressChanged;

        /// <summary>
        /// 一个商品的图片下载结束
        /// </summary>
        event DownloadEndEventHandler DownloadSinglePicEnd;

        /// <summary>
        /// 开始下载一个商品的图片
        /// </summary>
        event InitialViewPicHander InitialViewPic;

        /// <summary>
        /// 下载这些图片
        /// </summary>
        void StartDownload(IList<Sp_newpictures> spnewpicturesList);

        /// <summary>
        /// 商品的图片
        /// </summary>
        IList<Sp_newpictures> GetSpnewpicturesList(int itemId);

        /// <summary>
        /// 抓到的商品
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 抓到的所有商品的图片
        /// </summary>
        IList<Sp_newpictures> GetSpnewpicturesList();
    }
}
