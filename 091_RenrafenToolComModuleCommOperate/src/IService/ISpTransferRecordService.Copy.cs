/*
 * Service contract for the Sp_transferRecord table: it reads transferred records, clears the
 * table, prunes rows matched against Sp_item, updates TargetItemId and counts items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    public interface ISpTransferRecordService : ICommonServiceBase
    {
        /// <summary>
        /// Returns the transferred records; ISpItemService declares a method with this same name
        /// and return type.
        /// </summary>
        IList<Sp_transferRecord> GettransferedList();

        /// <summary>
        ///     清空数据
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 将表Sp_transferRecord中TargetItemID匹配表Sp_item中SourceItemId的记录删除
        /// </summary>
        void DeleteItemByTargetItemId();

        /// <summary>
        /// 更新表Sp_transferRecord中TargetItemId=-1为TargetItemId=0
        /// </summary>
        void UpdateTargetItemId();

        /// <summary>
        /// 获取所有商品的 数量
        /// </summary>
        /// <returns></returns>
        int GetAllTransItemsCount();
    }
}
