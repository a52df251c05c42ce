using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IDao
{
    /// <summary>
    /// 保存下载到的商品详情
    /// </summary>
    public interface IDwonloadDetailPicDao : IDaoBase
    {
        /// <summary>
        /// 保存商品，返回它的编号
        /// </summary>
        int InsertSpItem(Sp_item spItem);

        /// <summary>
        /// 保存商品的图片地址
        /// </summary>
        void InsertSpNewpictruesList(IList<Sp_newpictures> spNewpictruesList);

        /// <summary>
        /// 记下待抓取商品的下载结果
        /// </summary>
        void UpdateSpWaitItem(bool isSuccess, string onlineKey);
    }
}
