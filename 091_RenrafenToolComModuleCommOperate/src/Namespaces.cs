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
