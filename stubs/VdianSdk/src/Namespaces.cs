// Stand-in for the Weidian open-platform SDK: its category type and the namespaces the code only imports.
namespace VdianSdk.Domain.Category
{
    /// <summary>
    /// A shop category.
    /// </summary>
    public class VCate
    {
        public string CateId { get; set; }

        public string CateName { get; set; }
    }
}

namespace VdianSdk.Util
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace VdianSdk.Response.Trade
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace vdian
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
