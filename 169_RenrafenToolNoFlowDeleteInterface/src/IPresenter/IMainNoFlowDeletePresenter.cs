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
    /// 查找无流量商品
    /// </summary>
    public interface IMainNoFlowDeletePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 添加商品
        /// </summary>
        void AddSpItemList(IList<Sp_itemList> itemList);

        /// <summary>
        /// 获取商品
        /// </summary>
        IList<Sp_itemList> GetSpItemList();

        /// <summary>
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 删除商品（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void DeleteSpItenListByIds(string itemIds);

        /// <summary>
        /// 修改商品的处理状态（itemIds：逗号分隔的 onlinekey）
        /// </summary>
        void UpdateStateSpItemList(string itemIds, int state);

        /// <summary>
        /// 清除下载的商品
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// 清除待下载商品
        /// </summary>
        void DeleteWaitDown();

        /// <summary>
        /// 切换店铺
        /// </summary>
        void ToggleShop();

        /// <summary>
        /// 显示找到的无流量商品
        /// </summary>
        void BindItemList(List<ItemSycmViewEntity> sycmItemList);

        /// <summary>
        /// 获取保存的店铺
        /// </summary>
        Sp_downloadShop GetDownloadShop();

        /// <summary>
        /// 保存店铺
        /// </summary>
        void SaveDownloadShop(Sp_downloadShop downShop);

        /// <summary>
        /// 删除店铺
        /// </summary>
        void DeleteDownloadShop();
    }
}
