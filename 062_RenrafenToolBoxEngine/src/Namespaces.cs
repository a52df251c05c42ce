// Namespaces of the engine that callers import (using) but whose types they do not use. A
// namespace of a referenced assembly exists only if it holds a type, so each gets one internal
// class.

namespace Renrafen.ToolBox.Engine.Base.Engine
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.Entity
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.Factory
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.New
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.Operater
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.ServiceImpl
{
    internal static class NamespaceDoc
    {
    }
}

namespace Renrafen.ToolBox.Engine.WebBrowser
{
    internal static class NamespaceDoc
    {
    }
}
