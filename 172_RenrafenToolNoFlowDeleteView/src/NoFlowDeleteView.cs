/*
 * A page that reloads the no-flow items stored in sp_itemList into the shared grid and wires the
 * grid's hooks to the presenter. State updates, record deletion and download for export all go
 * through INoFlowDeletePresenter, and the shop comes from the shopId user setting. Its extra 重新查找
 * button goes back to the search page through the start presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 上次找到并保存的无流量商品（继续处理）
    /// </summary>
    public class NoFlowDeleteView : ItemGridView, INoFlowDeleteView
    {
        public NoFlowDeleteView()
        {
            AnchorStyles bottomRight = AnchorStyles.Bottom | AnchorStyles.Right;
            // Anchored bottom-right, so the button stays at the right edge while the base class's
            // buttons stay on the left.
            this.Controls.Add(ViewHelper.NewButton("重新查找", 604, 420, 80, bottomRight, (s, e) => ObjectGetter.GetPresenter<IStartNoFlowPresenter>().ShowMainView()));
            this.Name = "NoFlowDeleteView";
        }

        public INoFlowDeletePresenter Presenter { get; set; }

        public void ShowView()
        {
            List<ItemSycmViewEntity> items = new List<ItemSycmViewEntity>();
            foreach (Sp_itemList spItem in Presenter.GetSpItemList())
            {
                ItemSycmViewEntity item = new ItemSycmViewEntity();
                // Only the stored fields are mapped; the view-count and visitor-count fields are
                // not set from the stored row.
                item.ItemId = spItem.Onlinekey;
                item.Title = spItem.Name;
                item.Code = spItem.Code;
                item.Url = spItem.Detailurl;
                // A stored Status of 0 or less falls back to 未处理; a positive value, such as one
                // written by UpdateState, is cast straight to the enum.
                item.State = spItem.Status > 0 ? (NoFlowItemStateEnum)spItem.Status : NoFlowItemStateEnum.未处理;
                items.Add(item);
            }
            BindItems(items);
            ViewHelper.DisplayInTool(this);
        }

        protected override void UpdateState(string itemIds, int state)
        {
            Presenter.UpdateStateSpItemList(itemIds, state);
        }

        protected override void RemoveItems(string itemIds)
        {
            Presenter.DeleteSpItenListByIds(itemIds);
        }

        protected override void Export(IList<Sp_waitDownloadItem> itemList)
        {
            Presenter.DownLoadItemList(itemList);
        }

        protected override int GetShopId()
        {
            // Reads the same shopId user setting as the other pages, with "0" as the default when
            // it is absent.
            return DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "shopId", "0"));
        }
    }
}
