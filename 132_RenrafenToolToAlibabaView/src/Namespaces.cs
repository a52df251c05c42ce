// Namespaces that ChooseItemView.cs imports but takes no type from, and that no part declares.
// A namespace exists only where it holds a type, so each gets one empty internal class (as
// stubs/ImportedNamespaces does for outside libraries).

namespace Renrafen.CommonUtil.BaseDBOperate
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.CommonUtil.Net
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.CommonUtil.AppInformation
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.CommonUtil.DataCollect
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.Tool.ComModule.CommOperate.BLL
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.Tool.ComModule.CommOperate.IOSimulate
{
    internal static class NamespaceDoc
    {
    }
}
