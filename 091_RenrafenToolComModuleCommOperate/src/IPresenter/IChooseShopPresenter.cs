/*
 * Declares the shop-choice step presenter with these members: its UserControl view, Start, OnNext
 * with a shop id and ChooseActionEnum, restart, previous step, and adding a shop for a system id.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 选择店铺
    /// </summary>
    public interface IChooseShopPresenter : ICommonPresenterBase
    {
        UserControl ChooseShopView { get; }

        void Start();

        void OnNext(int shopId, ChooseActionEnum action);

        void OnRestart();

        /// <summary>
        /// 添加新店铺
        /// </summary>
        /// <param name="sysId"></param>
        void AddNewShop(int sysId);
        
        /// <summary>
        /// 上一步
        /// </summary>
        void OnBeforeStep();
    }
}
