/*
 * Shows the no-flow items just found in the inherited item grid and passes every grid action to
 * the presenter: state changes, removals and export all go to INoFlowResultPresenter. The
 * constructor adds three bottom-right buttons for cleaning picture space, switching shop and going
 * back a step. ShowView binds the list and then puts this control into the tool's main window.
 * Presenter must be set before any button or grid action runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 刚找到的无流量商品
    /// </summary>
    public class NoFlowResultView : ItemGridView, INoFlowResultView
    {
        public NoFlowResultView()
        {
            // Anchoring to bottom and right keeps the buttons in the lower-right corner when the
            // window resizes. They sit side by side with 6-pixel gaps: 412+100=512, next at 518;
            // 518+80=598, next at 604.
            AnchorStyles bottomRight = AnchorStyles.Bottom | AnchorStyles.Right;
            // This button looks up its own presenter through ObjectGetter at click time instead of
            // using Presenter.
            this.Controls.Add(ViewHelper.NewButton("清理图片空间", 412, 420, 100, bottomRight, (s, e) => ObjectGetter.GetPresenter<IDeletePictureSpacePresenter>().StartView()));
            this.Controls.Add(ViewHelper.NewButton("切换店铺", 518, 420, 80, bottomRight, (s, e) => Presenter.ToggleShop()));
            this.Controls.Add(ViewHelper.NewButton("上一步", 604, 420, 70, bottomRight, (s, e) => Presenter.BeforeStep()));
            this.Name = "NoFlowResultView";
        }

        public INoFlowResultPresenter Presenter { get; set; }

        public void ShowView(List<ItemSycmViewEntity> sycmItemList)
        {
            // Null becomes an empty list, so BindItems always receives a list.
            BindItems(sycmItemList ?? new List<ItemSycmViewEntity>());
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
            Sp_downloadShop shop = Presenter.GetDownloadShop();
            // 0 is returned when the presenter has no download shop recorded.
            return shop == null ? 0 : shop.ShopId;
        }
    }
}
