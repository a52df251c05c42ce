/*
 * Callback type reporting page-by-page progress of copying a shop.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    public delegate void ShopCopyProgressChangedEventHandler(int totalPage, int currentPage,string taskInfo);
}
