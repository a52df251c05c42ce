// Stands in for the part's missing resource class (resource.resx): String1 held the Base64 text of the
// nsdata.sdf password. Its value is not in the first commit; it is empty here (the SQLite data layer
// ignores a connection string's Password).
namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 资源字符串
    /// </summary>
    internal static class resource
    {
        /// <summary>
        /// 数据库密码（Base64）
        /// </summary>
        internal static string String1
        {
            get { return string.Empty; }
        }
    }
}
