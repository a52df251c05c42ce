using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 批量修改拍拍自动发布时间--Dao接口
    /// </summary>
    interface IAutoPubPaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 保存批量修改拍拍商品自动发布是否开启
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        void Save(IList<int> itemIds, string editValue);
    }
}
