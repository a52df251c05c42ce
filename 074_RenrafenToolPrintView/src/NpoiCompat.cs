// Bridge: the NPOI 1.2 names that ImportDataView uses, over the served NPOI 2.4.1, where the
// user-model classes became the interfaces IRow/ISheet/IWorkbook and CellType.NUMERIC became
// CellType.Numeric.
global using Row = NPOI.SS.UserModel.IRow;
global using Sheet = NPOI.SS.UserModel.ISheet;
global using Workbook = NPOI.SS.UserModel.IWorkbook;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// NPOI 1.2 的单元格类型名称
    /// </summary>
    internal static class CellType
    {
        public const NPOI.SS.UserModel.CellType NUMERIC = NPOI.SS.UserModel.CellType.Numeric;
    }
}
