// Namespaces that files of this part import but that hold no type: TransDetail.Data and
// TransDetail.IBatch (QuickCheckPictureService.cs) and Renrafen.ToolBox.Controls.DataIO (no part
// declares a type in it). A namespace with no types is not visible across assemblies, so they are
// declared here.
namespace Renrafen.Tool.ComModule.TransDetail.Data
{
}

namespace Renrafen.Tool.ComModule.TransDetail.IBatch
{
}

namespace Renrafen.ToolBox.Controls.DataIO
{
}
