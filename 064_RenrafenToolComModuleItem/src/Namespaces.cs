// Namespaces this part's files import but whose types no file uses. A namespace that holds no
// type is not visible across assemblies, so the ones named here are declared in this assembly.

namespace CommonUtilTools
{
}

namespace RenrafenCommonUtil.Log
{
}

namespace RenrafenDataUtil
{
}

namespace Renrafen.CommonUtil.Exception
{
}

namespace Renrafen.Data.DataUtility
{
}

namespace Renrafen.ToolBox.Entity
{
}

namespace Renrafen.ToolBox.CollectionBrowser
{
}

namespace Renrafen.Tool.ComModule.Commom.CommonTool
{
}

namespace Renrafen.Tool.ComModule.ItemCheck.ServerProxy.ResponseEntity
{
}

namespace Renrafen.Tool.ComModule.Item.ItemUtil
{
}

namespace Renrafen.Tool.ComModule.Item.IDao.Content
{
}

namespace Renrafen.Tool.ComModule.Item.RuleAnalyze
{
}

namespace Renrafen.Tool.ComModule.Item.RuleHandler
{
}

namespace Renrafen.Tool.ComModule.Item.Tool
{
}

namespace Renrafen.Tool.ComModule.Item.ViewModule
{
}
