using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.IService
{
    /// <summary>
    /// 一个平台的导出格式：把一条商品记录转成导出包中的一行
    /// </summary>
    public interface IExportParseService : ICommonServiceBase
    {
        /// <summary>
        /// 导出包中商品行之前的各行(列名行等)
        /// </summary>
        string[] GetTitleLines();

        /// <summary>
        /// 将内存中的商品记录转成导出包中一行的各个单元格(图片等文件复制到photoPath)
        /// </summary>
        string[] ConvertProductToDic(ProductItem productItem, string photoPath);
    }
}
