/*
 * Declares the Alibaba sell-info service class, which has no members of its own, so its behavior
 * comes entirely from CommonBaseService.
 */
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.DbEntity;
using Newtonsoft.Json;
using HtmlAgilityPack;

namespace Renrafen.Tool.ComModule.Item.Service
{
    class SellInfoAlibabaService : CommonBaseService,ISellInfoAlibabaService
    {
    }
}
