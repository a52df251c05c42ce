using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 图片处理：展示抓到的商品，过滤、加水印、删除
    /// </summary>
    public interface IPictureHandlePresenter : IPresenterBase
    {
        /// <summary>
        /// 压缩描述图、更新商品主图并显示商品列表
        /// </summary>
        void Start();

        /// <summary>
        /// 当前用户抓到的商品
        /// </summary>
        IList<Sp_item> GetSpitemList();

        /// <summary>
        /// 行号对应的商品
        /// </summary>
        Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId);

        /// <summary>
        /// 取商品
        /// </summary>
        Sp_item GetSpitem(int itemId);

        /// <summary>
        /// 给商品的图片加水印
        /// </summary>
        void OnWaterMark(List<int> itemIdList, List<int> rowIndexList);

        /// <summary>
        /// 去除商品图片的水印
        /// </summary>
        void OnRevertWaterMark(List<int> itemIdList);

        /// <summary>
        /// 刷新加了水印的行
        /// </summary>
        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);

        /// <summary>
        /// 尺寸过滤设置
        /// </summary>
        void sizeFilter();

        /// <summary>
        /// 按名称查询商品
        /// </summary>
        void OnQueryTransferRecords(string searchName);

        /// <summary>
        /// 删除商品
        /// </summary>
        void OnDeleteItem(int itemId);

        /// <summary>
        /// 智能过滤（关键字过滤）
        /// </summary>
        void CapFilter(int sysId, IDictionary<string, string> allItemIdAndNameList);

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 清空抓到的商品和图片
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 上一步：抓取条件设置
        /// </summary>
        void OnBefore();

        /// <summary>
        /// 下一步：导出图片
        /// </summary>
        void OnNext();

        /// <summary>
        /// 待抓取商品重新设为未下载
        /// </summary>
        void UpdateWaitDownloadItem();

        /// <summary>
        /// 商品的图片个数
        /// </summary>
        int ItemPicCount(int itemId);
    }
}
