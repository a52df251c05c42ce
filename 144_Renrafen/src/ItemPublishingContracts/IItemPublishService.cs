/*
 * Declares a service contract over IServiceBase with three FCCSDK calls, each taking a request
 * object and an int shopId: item categories, image add and goods add.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
                                                
namespace ItemPublishingContracts {
    internal interface IItemPublishService : Renrafen.ToolBox.Common.IServiceBase {
        FCCSDK.ItemCateGetResponse GetItemCate(FCCSDK.ItemCateGetRequest request, int shopId);
        FCCSDK.ImageAddResponse AddImage(FCCSDK.ImageAddRequest request, int shopId);
        FCCSDK.GoodAddResponse AddGood(FCCSDK.GoodAddRequest request, int shopId);
    }
}
