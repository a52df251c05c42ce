// 只被导入（MirilioApiDao）而没有类型的命名空间
namespace Renrafen.Tool.SupplyOfGoods.Common.Constants
{
    /// <summary>
    /// Empty type so the namespace exists and a using directive naming it compiles.
    /// </summary>
    internal class NamespaceMarker
    {
    }
}
