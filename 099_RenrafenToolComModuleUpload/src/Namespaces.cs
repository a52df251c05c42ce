// Namespaces this part's files import but whose types no file uses. A namespace that holds no
// type is not visible across assemblies, so the ones named here are declared in this assembly.

namespace Renrafen.FastDBConn
{
}

namespace Renrafen.ApiClient.Paipai.Tool
{
}

namespace Renrafen.Tool.ComModule.Upload.DtoEntity
{
}

namespace Renrafen.ToolBox.Main
{
}
