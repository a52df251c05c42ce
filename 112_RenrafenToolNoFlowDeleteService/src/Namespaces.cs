// Namespaces that files of this part import but that hold none of the types they use. A namespace
// with no types is not visible across assemblies, so they are declared here.
namespace Renrafen.ToolBox.Tool.CommUtil
{
}

namespace Renrafen.ToolBox.Tool.UIUtil
{
}
