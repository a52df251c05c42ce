/*
 * Shared helpers for the no-flow views. They put a view into the tool's main window, build a
 * fixed-height button, and read every on-sale item of a shop page by page from the Taobao API into
 * view entities.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 页面在工具中显示
    /// </summary>
    internal static class ViewHelper
    {
        /// <summary>
        /// 在本工具的主窗体中显示页面
        /// </summary>
        public static void DisplayInTool(UserControl view)
        {
            // When the tool's view cannot be found, nothing is shown and the call returns
            // silently.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(view);
            }
        }

        /// <summary>
        /// 新建一个按钮
        /// </summary>
        public static Button NewButton(string text, int x, int y, int width, AnchorStyles anchor, System.EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new System.Drawing.Point(x, y);
            // Height is fixed at 26 pixels; only the width varies per button.
            button.Size = new System.Drawing.Size(width, 26);
            button.Anchor = anchor;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 店铺出售中的全部商品（每页200个）
        /// </summary>
        public static List<ItemSycmViewEntity> GetOnsaleItems(int shopId, out string error)
        {
            // error stays empty on success. On failure it holds the API messages, and the items
            // already collected from earlier pages are still returned.
            error = string.Empty;
            List<ItemSycmViewEntity> items = new List<ItemSycmViewEntity>();
            long pageNo = 1;
            while (true)
            {
                ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
                // Only id, title and merchant code are requested; these are the three fields
                // copied into each entity below.
                request.Fields = "num_iid,title,outer_id";
                request.PageNo = pageNo;
                request.PageSize = 200;
                ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemList(request, shopId);
                // A null response or an API error ends paging at once.
                if (response == null || response.IsError)
                {
                    error = response == null ? "获取出售中的商品失败" : response.ErrMsg + " " + response.SubErrMsg;
                    break;
                }
                // An empty page ends the loop even if TotalResults reports more, so a short result
                // cannot keep it requesting pages forever.
                if (response.Items == null || response.Items.Count == 0)
                {
                    break;
                }
                foreach (Top.Api.Domain.Item item in response.Items)
                {
                    ItemSycmViewEntity entity = new ItemSycmViewEntity();
                    entity.ItemId = item.NumIid.ToString();
                    entity.Title = item.Title;
                    entity.Code = item.OuterId;
                    entity.Url = "http://item.taobao.com/item.htm?id=" + item.NumIid;
                    items.Add(entity);
                }
                // Example: TotalResults 450 gives pages of 200, 200 and 50. After page 3 the count
                // reaches 450 and the loop ends.
                if (items.Count >= response.TotalResults)
                {
                    break;
                }
                pageNo++;
            }
            return items;
        }
    }
}
