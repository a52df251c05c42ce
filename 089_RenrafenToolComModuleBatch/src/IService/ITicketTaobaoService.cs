using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 淘宝：发票服务
    /// </summary>
    internal interface ITicketTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        void Save(IList<int> itemIds, string editValue);
    }
}
