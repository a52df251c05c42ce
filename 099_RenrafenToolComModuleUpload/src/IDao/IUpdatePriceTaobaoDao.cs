/*
 * Shares the Top.Api item update request and response types with the name-update contract, and the
 * call is scoped by shopId.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUpdatePriceTaobaoDao : IDaoBase
    {
        /// <summary>
        /// 修改宝贝价格
        /// </summary>
        ItemUpdateResponse UpdateItemPrice(ItemUpdateRequest request, int shopId);
    }
}
