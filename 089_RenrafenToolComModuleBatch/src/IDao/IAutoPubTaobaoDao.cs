using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 批量修改淘宝宝贝的自动发布时间--Dao接口
    /// </summary>
    interface IAutoPubTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 保存批量修改宝贝的自动发布时间
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        void Save(IList<int> itemIds, string editValue);
    }
}
