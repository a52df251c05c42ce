using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.IPresenter
{
    /// <summary>
    /// 无流量商品结果
    /// </summary>
    public interface INoFlowResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示找到的无流量商品
        /// </summary>
        void ShowView(List<ItemSycmViewEntity> sycmItemList);

        /// <summary>
        /// 获取商品（status 为 0 时全部）
        /// </summary>
        IList<Sp_itemList> GetSpItemList(int status);

        /// <summary>
        /// 删除商品（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void DeleteSpItenListByIds(string itemIds);

        /// <summary>
        /// 修改商品的处理状态（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void UpdateStateSpItemList(string itemIds, int state);

        /// <summary>
        /// 切换店铺
        /// </summary>
        void ToggleShop();

        /// <summary>
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 清除下载的商品
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// 清除待下载商品
        /// </summary>
        void DeleteWaitDown();

        /// <summary>
        /// 上一步
        /// </summary>
        void BeforeStep();

        /// <summary>
        /// 下载这些商品并导出数据包
        /// </summary>
        bool DownLoadItemList(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 获取保存的店铺
        /// </summary>
        Sp_downloadShop GetDownloadShop();
    }
}
