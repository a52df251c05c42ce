// Stand-in for the Taobao TOP SDK: namespaces that callers import but take no type from. A
// namespace only exists in an assembly through a type, so each holds this empty marker.
namespace TopSdk
{
    internal static class NamespaceDoc { }
}

namespace TopSdk.Request
{
    internal static class NamespaceDoc { }
}

namespace Top.Api.Tmall
{
    internal static class NamespaceDoc { }
}

namespace Top.Api.Request.Mall
{
    internal static class NamespaceDoc { }
}
