// Stand-in for namespaces the code imports without using anything from them: security, security.common,
// Amazon.Api.Request/Response, BxtExtended.BIZ.BaseService, Square.Entity, ZalteZa.View, System.Data.SqlServerCe.
// A namespace reaches other assemblies only through a type in it, so each holds one empty internal class.

namespace security
{
    /// <summary>
    /// Stands in for the Weidian sign-in helpers (144 ShopVDianView); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace security.common
{
    /// <summary>
    /// Stands in for the Weidian sign-in helpers (144 ShopVDianView); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Amazon.Api.Request
{
    /// <summary>
    /// Stands in for the Amazon open-API SDK (144 APIAmazon); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Amazon.Api.Response
{
    /// <summary>
    /// Stands in for the Amazon open-API SDK (144 APIAmazon); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace BxtExtended.BIZ.BaseService
{
    /// <summary>
    /// Stands in for an outside business-service library (099 Listing/Delisting services); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Square.Entity
{
    /// <summary>
    /// Stands in for an outside entity library (143 GetItemContentByWebView); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace ZalteZa.View
{
    /// <summary>
    /// Stands in for an outside view library (118 ToolPresenter); the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Stands in for SQL Server Compact 4.0 (144 ExceptionPresenter); the database itself is SQLite; the code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
