/*
 * Declares a packaging step presenter whose navigation is shaped like IChooseShopPresenter. It
 * also returns a BeanWithImg list per system id and offers a bool check over items.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 打包处理Presenter（摇货逻辑使用）
    /// </summary>
    public interface IPacketHandlePresenter : ICommonPresenterBase
    {
        void Start();

        void OnRestart();

        void OnBeforeStep();

        void OnNext(int shopId, ChooseActionEnum action);

        IList<BeanWithImg> GetBeanWithImgListToSysId(int sysId);

        void AddNewShop(int sysId);
        bool CheckItemsIsPics();
    }
}
