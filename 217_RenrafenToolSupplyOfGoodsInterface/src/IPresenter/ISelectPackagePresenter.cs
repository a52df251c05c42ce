/*
 * Presenter contract for the first step. Here the user either picks a data package file, which is
 * checked and then passed on with its photo path, or browses shops, categories and goods on the
 * Mirilio supply platform and collects the selected goods. The Mirilio methods take a user name or
 * a parameter dictionary and return the response as a string. Other members add a shop, look up
 * the system id and shop name for a shop id, and handle payment messages.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IPresenter
{
    /// <summary>
    /// 第一步：选择数据包，或在货源平台搜索商品并采集
    /// </summary>
    public interface ISelectPackagePresenter : IPresenterBase
    {
        void Start();

        bool OnCheckFile(string fileName, out SysEnum sysEnum);

        void OnNextStep(string fileName, string photoPath);

        void OnNextStepAndUpLoad(Self_StepInfo fileInfo);

        void AddNewShop();

        int GetSysIdByShopId(int shopId, out string shopName);

        void RefGetPayMessage();

        void OnPayByLklb();

        bool OnCheckFileNoModifyPhotoPath(string fileName, out string msg);

        string GetMirilioShopList(string userName);

        string GetMirilioClassList(string userName);

        string GetMirilioPageGoods(Dictionary<string, string> param);

        string GetMirilioGoodsList(Dictionary<string, string> param);

        /// <summary>
        /// 采集所选的货源商品
        /// </summary>
        void Download(IList<GoodView> itemList);
    }
}
