using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IPresenter
{
    /// <summary>
    /// 店铺销售商品列表业务控制层接口
    /// </summary>
    public interface IShopItemMainPresenter : IPresenterBase
    {
        /// <summary>
        /// 下载商铺产品信息业务接口Presenter
        /// </summary>
        IDownloadItemListPresenter DownloadItemListPresenter { get; set; }

        /// <summary>
        /// 删除商品Service
        /// </summary>
        IDeleteShopItemListTaobaoService DeleteShopItemListTaobaoService { get; set; }

        /// <summary>
        /// 下架商品Service
        /// </summary>
        IDelistingListTaobaoService DelistingListTaobaoService { get; set; }

        /// <summary>
        /// 显示店铺商品页面
        /// </summary>
        void Start();

        /// <summary>
        /// 添加新店铺（sysId大于0时只添加该平台的店铺）
        /// </summary>
        bool AddNewShop(int sysId);

        /// <summary>
        /// 刷新更改店铺商品分类
        /// </summary>
        void RefreshShopShopSort(int shopId);

        /// <summary>
        /// 开始下载指定店铺销售的商品
        /// </summary>
        IList<Shop_item> StartDownloadShopItemByShop(int sysShopId, out string errorInfo);

        /// <summary>
        /// 删除店铺中选中的商品
        /// </summary>
        void DeleteShopItemOnlinekey(int shopId, IList<string> onlinekeyLst, out string errorInfo);

        /// <summary>
        /// 下架店铺中选中的商品
        /// </summary>
        void DelistingShopItemOnlinekey(int shopId, IList<string> onlinekeyLst, out string errorInfo);

        /// <summary>
        /// 根据店铺ID、状态（-1 全部，1 出售中，其他 仓库中）、商品编码、商品名称获取对应商品信息
        /// </summary>
        IList<Shop_item> GetShopItemLstByShopId(int shopId, int state, string itemCode, string itemName);

        /// <summary>
        /// 清除商品
        /// </summary>
        void DeleteShopItem();

        /// <summary>
        /// 获取最后一条操作数据
        /// </summary>
        OperationData GetLastStep();

        /// <summary>
        /// 清除操作
        /// </summary>
        void DeleteOperateData();

        /// <summary>
        /// 保存操作状态
        /// </summary>
        void SaveOperateData(OperationData data);

        /// <summary>
        /// 更新操作
        /// </summary>
        void UpdateOperation(StepEnum stepEnum);
    }
}
