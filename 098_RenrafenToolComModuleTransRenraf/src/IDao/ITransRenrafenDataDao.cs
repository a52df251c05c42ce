/*
 * Declares the data-access contract for importing Renrafen data. It matches a Renrafen shop to a
 * toolbox shop and reports through an out flag whether a shop was created. It also lists transfer
 * records, runs an import for a shop id that returns a string, and exposes a map from toolbox item
 * ids to imported item ids.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransRenrafenData.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransRenrafenData.IDao
{
    /// <summary>
    /// 专门用于传销总管数据的公用方法接口
    /// </summary>
    public interface ITransRenrafenDataDao : ICommonDaoBase
    {
        /// <summary>
        /// StartImportRenrafen here takes only a shop id, while the service version also takes a
        /// database path, so this settable property is where a path can be given to the DAO.
        /// </summary>
        string RenrafenDbPathStr { get; set; }

        /// <summary>
        /// 在传销总管中获取匹配的mediastore的shop
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        Renrafen.Tool.ComModule.TransRenrafenData.DbEntity.Sys_shop GetRenrafenShopByToolboxShop(Renrafen.ToolBox.DbEntity.Sys_shop shop, out bool isCreatShop);

        /// <summary>
        /// 获取传销总管的mediastore企业列表
        /// </summary>
        /// <returns></returns>
        IList<Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord> GetTbSpTransferRecordList();

        /// <summary>
        /// 开始传销总管数据导入
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        string StartImportRenrafen(int shopId);

        /// <summary>
        /// 上一次导入的商品：工具箱商品ID对应导入后的商品ID
        /// </summary>
        IDictionary<int, int> ImportedItemIds { get; }
    }
}
