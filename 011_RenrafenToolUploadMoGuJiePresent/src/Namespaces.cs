// Namespaces that 011's BatchEditPropertyPresenter.cs imports and that no part declares.

namespace Renrafen.Tool.ComModule.TransSort.Common
{
    /// <summary>
    /// 只为声明被导入的命名空间
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
