// Namespaces that callers import (using) but whose types they do not use. A namespace of a
// referenced assembly exists only if it holds a type, so each gets one internal class.

namespace Renrafen.ToolBox.DbEntity.QueryEntity
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.DbEntity.Source
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.DbEntity.Tool
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.DbEntity.Enum
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.DbEntity.Classify
{
    internal static class NamespaceDoc
    {
    }
}
