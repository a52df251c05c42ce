using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 设置单个商品的视频图片和背景音乐表现层接口
    /// </summary>
    public interface ISetVideoPicAndAudioPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示商品的候选图片（主图和详情图）供选择
        /// </summary>
        void Start(IDictionary<int, ItemPicViewEntity> resultList, int itemId);

        /// <summary>
        /// 保存视频图片（按顺序，最多6张）和背景音乐
        /// </summary>
        void OnSave(int itemId, IList<string> picList, string audioPath);
    }
}
