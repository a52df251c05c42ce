using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IDao
{
    /// <summary>
    /// 图片搬家的数据访问接口
    /// </summary>
    public interface IQuaveZaPicMoveDao : IDaoBase
    {
        /// <summary>
        /// 获取商品图片
        /// </summary>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 更新商品图片
        /// </summary>
        void UpdateSppictures(Sp_pictures pictures);

        /// <summary>
        /// 根据商品id获取上传任务
        /// </summary>
        UploadTaskDetail GetUploadTaskDetailByItemId(int itemId);

        /// <summary>
        /// 更新上传任务
        /// </summary>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 获取一组商品的图片
        /// </summary>
        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);
    }
}
