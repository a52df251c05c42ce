/*
 * Declares no members of its own; everything it has, including ToolCode, comes from
 * CommonBaseService.
 */
using RenrafenDataUtil;
using RenrafenCommonUtil;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ItemUtil;
using Renrafen.Tool.ComModule.ItemCheck;

namespace Renrafen.Tool.ComModule.Item.Service
{
    class AlibabaDescService : CommonBaseService, IAlibabaDescService
    {


    }
}
