using Renrafen.Tool.Weidian.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 图片搬家步骤的Presenter接口
    /// </summary>
    public interface IVDPicMovePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示图片搬家页面
        /// </summary>
        void Start(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 开始搬家（宝贝编号与名称）
        /// </summary>
        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames);

        /// <summary>
        /// 获取多个宝贝的图片
        /// </summary>
        IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);
    }
}
