/*
 * Declares the data-access contract that sends a Top.Api item-delete request for the shop given by
 * shopId.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 由于手机端的需求需求，调用淘宝api，删除宝贝。
    /// 请谨慎使用。
    /// </summary>
    interface IDeleteItemTaobaoDao : IDaoBase
    {
        ItemDeleteResponse DeleteItem(ItemDeleteRequest request, int shopId);
    }
}
