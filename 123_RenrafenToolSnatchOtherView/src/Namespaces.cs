// Namespaces this part's files import but whose types no file uses (SnatchOther has no presenter or view
// interface). A namespace that holds no type is not visible across assemblies, so they are declared here.

namespace Renrafen.Tool.SnatchOther.IPresenter
{
}

namespace Renrafen.Tool.SnatchOther.IView
{
}
