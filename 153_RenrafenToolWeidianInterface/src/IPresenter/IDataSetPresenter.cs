using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 数据设置（店铺、分类）步骤的Presenter接口
    /// </summary>
    public interface IDataSetPresenter : IPresenterBase
    {
        /// <summary>
        /// 添加店铺，sysId大于0时按平台添加
        /// </summary>
        bool AddNewShop(int sysId);

        /// <summary>
        /// 清空店铺分类对应
        /// </summary>
        void DeleteShopSort();

        /// <summary>
        /// 保存店铺分类对应
        /// </summary>
        void InsertShopSort(Sp_shopSort shopSort);

        /// <summary>
        /// 上一步
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 下一步：开始转换到该店铺
        /// </summary>
        void OnNext(int shopId);

        /// <summary>
        /// 显示数据设置页面
        /// </summary>
        void Start();
    }
}
