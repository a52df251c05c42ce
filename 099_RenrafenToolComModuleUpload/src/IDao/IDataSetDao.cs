using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IDataSetDao : ICommonDaoBase
    {
        /// <summary>
        /// Lists the items waiting for the one-click upload settings.
        /// </summary>
        IList<NewUploadSpItem> GetSpItemList();
        /// <summary>
        /// Saves the edited items.
        /// </summary>
        void UpdateSpItemList(IList<NewUploadSpItem> spItemList);
        /// <summary>
        /// Saves the edited items and their sale-property rows in one go.
        /// </summary>
        void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList, IList<Sp_sellProperty> spSellProList);
        /// <summary>
        /// Provinces of one platform under a parent district.
        /// </summary>
        DataTable GetProvinceDt(int parentId, int sysId);
        /// <summary>
        /// Cities of one platform under a province code.
        /// </summary>
        DataTable GetCityDt(string parentCode, int sysId);
        /// <summary>
        /// The shop's delivery templates.
        /// </summary>
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        /// <summary>
        /// The shop's own categories.
        /// </summary>
        DataTable GetShopSorts(int shopId);
        /// <summary>
        /// The platform category of one item.
        /// </summary>
        Sp_sysSort GetSpSysSort(int itemId);
        /// <summary>
        /// The sale-property rows of one item.
        /// </summary>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);
        /// <summary>
        /// Saves sale-property rows.
        /// </summary>
        void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList);
        /// <summary>
        /// Deletes one local item.
        /// </summary>
        void DeleteItem(int itemId);
    }
}
