/*
 * Presenter for the transfer detail result step, where transferred items are listed, searched,
 * edited, deleted and checked. Start shows the step, NextStep and OnBeforeStep move along the
 * workflow, and OnRestart starts over. SysId is a settable int; ISetTransSortPresenter has a
 * property of the same name. By item id it returns the item, its pictures, its sell properties and
 * its transfer record. UpdateSptransferRecord writes a changed record back when a sort is set.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// MogujieTransDetailResultPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IMogujieTransDetailResultPresenter : IPresenterBase
    {
        ISetTransSortPresenter SetTransSortPresenter { get; set; }

        IItemMogujiePresenter ItemMogujiePresenter { get; set; }

        IMGJCheckItemResultPresenter MGJCheckItemResultPresenter { get; }

        IMGJUploadResultPresenter MGJUploadResultPresenter { get; }

        int SysId { get; set; }

        void Start();

        void OnBeforeStep();

        void NextStep();

        void OnModifyItem(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// Deletes by a single int id, unlike OnModifyItem, which takes an id list as well as an
        /// item id and shop id.
        /// </summary>
        void OnDeleteItem(int id);

        /// <summary>
        /// This overload of GetSpitem adds an integrity filter to the name search. The one-argument
        /// form searches by name alone, and a third overload takes an int item id and returns a
        /// single Sp_item.
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName, int integrity);

        IList<Sp_item> GetSpitem(string searchName);

        void OnRestart();

        /// <summary>
        /// 返回操作项的传输记录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_transferRecord GetSptransferRecord(int itemId);

        /// <summary>
        /// 更新指定的传输记录（当设置类目时需要执行更新操作）.
        /// </summary>
        /// <param name="trans"></param>
        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// 返回Id编号下的宝贝实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetSpitem(int itemId);

        /// <summary>
        /// 返回Id编号下的宝贝图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSppicturesList(int itemId);

        /// <summary>
        /// 返回Id编号下的Sku
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        /// <summary>
        /// 提交时进行完整性验证
        /// </summary>
        /// <param name="viewEntityList"></param>
        void CheckIntegrity(IList<Sp_item> viewEntityList);
    }
}
