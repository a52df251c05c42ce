using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    /// <summary>
    /// Grid of transfer results that the result presenter drives.
    /// </summary>
    internal interface ITransDetailResultView : IViewBase
    {
        ITransDetailResultPresenter TransDetailResultPresenter { get; set; }

        /// <summary>
        /// 展示详细结果
        /// </summary>
        /// <param name="viewEntityList"></param>
        void ShowTransDetailResult(IList<TransDetailItemViewEntity> viewEntityList,IList<int> batchEditTypeList);
        /// <summary>
        /// 刷新（排除调整的商品
        /// </summary>
        /// <param name="viewEntityList"></param>
        void RefreshTransDetailResult(IList<TransDetailItemViewEntity> viewEntityList);
        /// <summary>
        /// 批量给描述图片追加商品编号，放在集合的最后面
        /// </summary>
        /// <param name="itemIds"></param>
        void SignNameRepItem(IList<int> itemIds);
        /// <summary>
        /// 获取当前批量修改界面展示的数据行数量
        /// </summary>
        /// <returns></returns>
        int GetRowsCount();

        /// <summary>
        /// 如果导出的ItemId不包含则再切换页面之前进行前一页面删除操作
        /// </summary>
        /// <param name="itemId"></param>
        void DeleteRow(int itemId);

        /// <summary>
        /// 根据权限隐藏图片移动按钮
        /// </summary>
        void HidePicMoveButton();

        /// <summary>
        /// 添加水印之后刷新界面
        /// </summary>
        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);
        /// <summary>
        /// 设置选择列 与淘宝（无线）匹配列 控件是否显示
        /// </summary>
        /// <param name="isTransDetailTaobao"></param>
        void SetIsShowMobileDesc(bool isTransDetailTaobao);
        /// <summary>
        /// 排序栏目控件的展示，包括与其他栏目交换，保存同时刷新，复制栏目结构
        /// </summary>
        void ShowControls();

        /// <summary>
        /// 当点击批量禁止货源时  出来模式二  由于效率降低 
        /// </summary>
        /// <returns></returns>
        List<int> GetSelectedItemIdList();

        /// <summary>
        /// Shows or hides the batch name column.
        /// </summary>
        void SetShowBathNames(bool isShow);
    }
}
