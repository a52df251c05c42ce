// Namespaces that files of this part import but that hold no type in use
// (Register/ServiceRegister.cs, Service/CommonBaseService.cs).
namespace Renrafen.ToolBox.Tool.Bll
{
}

namespace Renrafen.ToolBox.Tool.Commons
{
}
