using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口   淘宝支付方式批量
    /// </summary>
    internal  interface IPayTypeTaobaoService: ICommonServiceBase
    {
        /// <summary>
        /// 接口 保存
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        void Save(IList<int> itemIds, string editValue);
    }
}
