/*
 * Presenter for the item check result step. Start shows a list of MGJCheckItemResultViewEntity
 * rows, and OnModifyItem opens an item with the id list, item id and shop id. NextStep and
 * OnBeforeStep move the workflow forward or back. Through its properties it reaches the check,
 * item editing, transfer detail and upload result presenters.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// MGJCheckItemResultPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJCheckItemResultPresenter : IPresenterBase
    {
        IItemCheckPresenter ItemCheckPresenter { get; }

        IItemMogujiePresenter ItemMogujiePresenter { get; }

        IMogujieTransDetailResultService MogujieTransDetailResultService { get; }

        IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter { get; set; }

        IMGJUploadResultPresenter MGJUploadResultPresenter { get; }

        /// <summary>
        /// Start takes result rows that are already built, whereas StartItemCheck begins a new
        /// check.
        /// </summary>
        void Start(IList<MGJCheckItemResultViewEntity> mgjCheckItemResultList);

        /// <summary>
        /// Passes the whole itemIdList alongside the single itemId, with the same signature as
        /// IMogujieTransDetailResultPresenter.OnModifyItem.
        /// </summary>
        void OnModifyItem(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// 执行下一步
        /// </summary>
        void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult);

        /// <summary>
        /// 执行上一步
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 获取蘑菇街产品总数
        /// </summary>
        /// <returns></returns>
        int GetSpItemCount();

        /// <summary>
        /// 蘑菇街启动检测重复铺货
        /// </summary>
        void StartItemCheck();
    }
}
