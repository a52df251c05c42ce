/*
 * Declares the queries behind the conversion result page: listing, searching and deleting
 * converted items, and checking a shop for duplicates.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 转换结果（处理主图详情）的服务接口
    /// </summary>
    public interface IQuaveZaTransDetailResultService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        void OnDeleteItem(int id);

        /// <summary>
        /// The overload with integrity also filters by that value; the other searches by name only.
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName, int integrity);

        IList<Sp_item> GetSpitem(string searchName);

        /// <summary>
        /// 按名称或编码检测店铺中的重复铺货
        /// </summary>
        IList<QuaveZaCheckItemResultViewEntity> OnCheckItemName(int shopId);
    }
}
