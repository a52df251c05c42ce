// Namespaces that files of this part import but that hold none of this part's types: the exe 144
// declares Renrafen.ToolBox.Dao (internal types only, none used here); IDao.QEntity holds no type.
// A namespace with no types is not visible across assemblies, so they are declared here.
namespace Renrafen.ToolBox.Dao
{
}

namespace Renrafen.Tool.ComModule.Batch.IDao.QEntity
{
}
