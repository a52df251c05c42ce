// Namespaces this part's files import but whose types no file uses. A namespace that holds no
// type is not visible across assemblies, so the ones named here are declared in this assembly.

namespace Renrafen.Tool.Weidian.DbEntity
{
}
