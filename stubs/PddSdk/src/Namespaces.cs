// Stand-in for the Pinduoduo open-platform SDK (Pop.Pdd.Api): namespaces the code only imports.
namespace Pop.Pdd.Api.Request
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Pop.Pdd.Api.Response
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
