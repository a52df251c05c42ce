// Namespaces that files of this part import but that hold none of the types they use. A namespace
// with no types is not visible across assemblies, so they are declared here.
namespace Renrafen.Tool.ComModule.CommOperate.Views
{
}

namespace Renrafen.Tool.ComModule.CommOperate.Views.UserInfo
{
}

namespace Renrafen.Tool.ComModule.CommOperate.Interface
{
}

namespace Renrafen.ToolBox.Tool.ObjectBuilder
{
}

namespace Renrafen.CommonUtil.Http
{
}

namespace Renrafen.ToolBox.Controls.View
{
}

namespace Renrafen.Tool.ComModule.CommOperate.IOperate
{
	/// <summary>
	/// 图书采集（085 BookGatherOperate）引用本命名空间，但不用其中的类型；跨程序集可见需要一个类型。
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
