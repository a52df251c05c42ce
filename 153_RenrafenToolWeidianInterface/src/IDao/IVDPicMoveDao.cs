using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 图片搬家的数据访问接口
    /// </summary>
    public interface IVDPicMoveDao : IDaoBase
    {
        /// <summary>
        /// 获取当前用户的微店宝贝
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获取宝贝图片
        /// </summary>
        IList<VDSp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 修改图片
        /// </summary>
        void UpdateSppictures(VDSp_pictures pictures);

        /// <summary>
        /// 获取多个宝贝的图片
        /// </summary>
        IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);

        /// <summary>
        /// 获取未上传成功的任务明细
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);

        /// <summary>
        /// 同一源图片已搬家的缓存
        /// </summary>
        Sp_picturesCache GetPictureCache(string localPath);

        /// <summary>
        /// 记下图片搬家后的地址
        /// </summary>
        void UpdatePicturesCache(string localPath, string targetUrl);
    }
}
