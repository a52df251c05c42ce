/*
 * Presenter contract for giving several items the same video pictures: Start receives the item
 * ids, and OnSave receives them again with the pictures.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 为多个商品批量设置视频图片表现层接口
    /// </summary>
    public interface ISetMultipleVideoPicPresenter : IPresenterBase
    {
        void Start(IList<int> itemIdList);

        /// <summary>
        /// 把选择的本地图片设为这些商品的视频图片
        /// </summary>
        void OnSave(IList<int> itemIdList, IList<string> picList);
    }
}
