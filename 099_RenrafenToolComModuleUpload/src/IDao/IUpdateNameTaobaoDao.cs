/*
 * Contract that sends a Top.Api item update request for one shop and returns the update response.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUpdateNameTaobaoDao : IDaoBase
    {
        /// <summary>
        /// 修改宝贝标题
        /// </summary>
        ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId);
    }
}
