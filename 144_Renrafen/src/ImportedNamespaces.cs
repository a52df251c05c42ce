// Namespaces that files of this part import but that hold none of the types they use (the
// decompiled sources kept every using of the original files). Declared here so that the imports
// resolve; no type lives in them.

namespace Entities.Filters { }
namespace Entities.Tools { }
namespace Renrafen.ApiClient.Model { }
namespace Renrafen.ApiClient.Msg { }
namespace Renrafen.ApiClient.Request.Snatch { }
namespace Renrafen.ApiClient.Request.ToolUpdate { }
namespace Renrafen.ApiClient.Response.Company { }
namespace Renrafen.ApiClient.Response.Snatch { }
namespace Renrafen.ApiClient.Response.ToolUpdate { }
namespace Renrafen.ApiClient.Response.WangYi { }
namespace Renrafen.ApiClient.Util { }
namespace Renrafen.Common { }
namespace Renrafen.CommonUtil.Crawler { }
namespace Renrafen.ToolBox.ApiUtil { }
namespace Renrafen.ToolBox.Business.Constants { }
namespace Renrafen.ToolBox.Business.Generated { }
namespace Renrafen.ToolBox.Business.Helper { }
namespace Renrafen.ToolBox.Business.IService.ToolServer.Taobao { }
namespace Renrafen.ToolBox.Business.MyToolsAndList.Common { }
namespace Renrafen.ToolBox.Business.Service.ToolServer.FCC { }
namespace Renrafen.ToolBox.Business.Service.ToolServer.QuaveZa { }
namespace Renrafen.ToolBox.Business.Util { }
namespace Renrafen.ToolBox.Common.ApiClient { }
namespace Renrafen.ToolBox.Common.Data { }
namespace Renrafen.ToolBox.Common.Factory { }
namespace Renrafen.ToolBox.Controls.Base { }
namespace Renrafen.ToolBox.Entity { }
namespace Renrafen.ToolBox.Entity.VDian { }
namespace Renrafen.ToolBox.ExeTask { }
namespace Renrafen.ToolBox.ModelEntity { }
namespace Renrafen.ToolBox.Tool.Api { }
namespace Renrafen.ToolBox.Tool.DataFlow { }
namespace Renrafen.ToolBox.Tool.Fcc.Request { }
namespace Renrafen.ToolBox.Tool.Helper { }
namespace Renrafen.ToolBox.Tool.Request { }
namespace Renrafen.ToolBox.Tool.Response { }
namespace Renrafen.ToolBox.Tool.Utils { }
namespace Renrafen.ToolBox.View.MainViewUC { }
namespace Renrafen.ToolBox.Windows { }
namespace RenrafenDataUtil { }
namespace RenrafenDataUtil.DBEntity { }
namespace Services.ToolSearch { }
