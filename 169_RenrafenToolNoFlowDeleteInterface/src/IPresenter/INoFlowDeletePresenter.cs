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
    /// 导出无流量商品
    /// </summary>
    public interface INoFlowDeletePresenter : IPresenterBase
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
        /// 下载这些商品并导出数据包
        /// </summary>
        bool DownLoadItemList(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 清除待下载商品
        /// </summary>
        void DeleteWaitDown();

        /// <summary>
        /// 清除下载的商品
        /// </summary>
        void DeleteAll();
    }
}
