// Namespaces that files of this part import (using) but that hold no type the code uses.
// Declaring them lets those using directives resolve; nothing is added to them.

namespace Renrafen.ApiClient.Tools
{
}

namespace Renrafen.ApiClient.Rop.SopToTop
{
}

namespace Renrafen.ApiClient.Attributes
{
}

namespace Renrafen.ApiClient.Sgm
{
}

namespace Renrafen.ApiClient.TopItem
{
}

namespace Renrafen.ApiClient.Request.TopPicMove
{
}

namespace Renrafen.ApiClient.Response.TopPicMove
{
}

namespace Renrafen.ApiClient.Response.CloudSnatch
{
}

namespace Renrafen.ApiClient.Response.NetShop
{
}

namespace Renrafen.ApiClient.Response.Handlers
{
}

namespace Renrafen.ApiClient.Response.Sys
{
}

namespace Renrafen.ApiClient.Response.Favorite
{
}
