using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 转换记录服务接口
    /// </summary>
    public interface ISpTransferRecordService : ICommonServiceBase
    {
        #region 自定义接口

        /// <summary>
        /// 清除所有操作
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 删除所有TargetItemId对应的记录
        /// </summary>
        void DeleteItemByTargetItemId();

        /// <summary>
        /// 上传完后,回单属性--清除ItemId符合本人的记录。
        /// </summary>
        void UpdateTargetItemId();

        /// <summary>
        /// 获取待转换数量
        /// </summary>
        /// <returns></returns>
        int GetAllTransItemsCount();

        /// <summary>
        /// 查询转化记录集合
        /// </summary>
        /// <returns></returns>
        IList<Sp_transferRecord> GettransferedList();
        #endregion

    }
}
