using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 制作主图视频表现层接口
    /// </summary>
    public interface ICreateVideoDetailsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示制作进度并为选中的商品制作视频
        /// </summary>
        void Start(IList<Sp_item> listSpItem);
    }
}
