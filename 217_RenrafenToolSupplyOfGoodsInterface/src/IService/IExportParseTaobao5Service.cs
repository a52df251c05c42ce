using System.Collections.Generic;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IService
{
    /// <summary>
    /// 淘宝助理5数据包的导出解析：列名和一个宝贝的一行
    /// </summary>
    public interface IExportParseTaobao5Service : IServiceBase
    {
        /// <summary>
        /// 数据包第二行：英文列名
        /// </summary>
        IList<string> GetFieldNames();

        /// <summary>
        /// 数据包第三行：中文列名（导入时按它取值）
        /// </summary>
        IList<string> GetTitleNames();

        /// <summary>
        /// 一个宝贝的一行，与列名一一对应；pictures为“新图片”列的内容
        /// </summary>
        IList<string> ConvertToRow(ItemDetailTaobaoViewEntity item, string pictures);
    }
}
