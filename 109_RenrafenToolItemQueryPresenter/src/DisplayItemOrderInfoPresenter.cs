/*
 * Shows the ranking detail for one keyword. OnShowDetail stores the chosen WordOrderDetailEntity
 * and builds a PageEntity capped at ten pages. It sends the keyword, suggest words and term
 * frequency to the view, then starts a background thread that averages the items ranked ahead of
 * the searched item. Page clicks and view-order clicks render one page of items, each with its
 * thumbnail and icons. Back and stop go through the query presenter that the caller sets, and
 * OnShowDetail must run before the other handlers because it sets WordOrderDetail and Page.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ItemQuery.IService;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IView;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Threading;

namespace Renrafen.Tool.ItemQuery.Presenter
{
    public class DisplayItemOrderInfoPresenter : IDisplayItemOrderInfoPresenter
    {
        private IDisplayItemQueryService _service;

        /// <summary>
        /// 业务逻辑对象
        /// </summary>
        private IDisplayItemQueryService Service
        {
            get
            {
                if (_service == null)
                {
                    _service = ObjectGetter.GetService<IDisplayItemQueryService>();
                }
                return _service;
            }
        }

        /// <summary>
        /// Set only by OnShowDetail and read by every other handler and by the background thread.
        /// </summary>
        private WordOrderDetailEntity WordOrderDetail { get; set; }

        private PageEntity Page { get; set; }


        private IDisplayItemOrderInfoView _view;
        public DisplayItemOrderInfoPresenter(IDisplayItemOrderInfoView orderInfoView)
        {
            _view = orderInfoView;
        }

        /// <summary>
        /// Set by DisplayItemQueryPresenter.OnGetDetailOrderClick before it calls OnShowDetail;
        /// OnBackClick and Stop call through it.
        /// </summary>
        public IDisplayItemQueryPresenter DisplayItemQueryPresenter { get; set; }

        public void OnShowDetail(WordOrderDetailEntity entity)
        {
            WordOrderDetail = entity;
            Page = new PageEntity();

            ///到第十页则不读取后面的页面
            Page.TotalPage = 10;
            Page.PageCount = WordOrderDetail.PageCount;
            Page.ItemCount = WordOrderDetail.ItemCount;
            Page.CurrentPageIndex = 1;
            // Starts on page 1, so the current item count is the size of that page's list.
            Page.CurrentItemCount = WordOrderDetail.GetItemList(1).Count;
            _view.InitView(Page);
            // Gives the view a back-reference so its page, back and stop events reach this
            // presenter.
            _view.DisplayItemOrderInfoPresenter = this;
            _view.ShowKeyWord(this.WordOrderDetail.Wrod);
            _view.ShowSuggestWords(WordOrderDetail.SuggestWord);
            _view.ShowTermFrequency(WordOrderDetail.TermFrequency);

            // The averaging walks every page ahead of the searched item, so it runs on its own
            // thread, and the view's ShowItemAndConstructInfo is called from that thread.
            Thread thread = new Thread(new ThreadStart(ShowItemConstruct));
            thread.Start();
        }

        public PageEntity OnPageClick(int pageIndex)
        {
            // Page is updated before rendering, and the same object is returned so the view can
            // refresh its pager.
            Page.CurrentItemCount = WordOrderDetail.GetItemList(pageIndex).Count;
            Page.CurrentPageIndex = pageIndex;
            _view.ClearOrderInfo();
            ShowItemOrderInfo(pageIndex);
            return Page;
        }

        public void OnBackClick()
        {
            DisplayItemQueryPresenter.Start();
        }

        public void OnViewOrderClick()
        {
            ShowItemOrderInfo(1);
        }

        /// <summary>
        /// Appends every item of the given page to the view without clearing what is already shown,
        /// unlike OnPageClick.
        /// </summary>
        public void OnGetLeftDeleteClick(int pageIndex)
        {
            string errorMsg = string.Empty;
            List<ItemEntity> items = WordOrderDetail.GetItemList(pageIndex);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                _view.ShowError(errorMsg);
                return;
            }
            foreach (ItemEntity item in items)
            {
                _view.ShowItemInfoAppend(item);
            }
        }

        /// <summary>
        /// 停止工作
        /// </summary>
        public void Stop()
        {
            try
            {
                DisplayItemQueryPresenter.Stop();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 显示商品构成
        /// </summary>
        private void ShowItemConstruct()
        {
            // Collects every item ranked before the searched one: all of pages 1 to PageIndex-1,
            // then items on PageIndex up to the OnlineKey match. If the item is fifth on page 3,
            // that is pages 1 and 2 plus four items.
            List<ItemEntity> list = new List<ItemEntity>();
            // At Index 1 nothing ranks ahead, so the item is shown next to an empty construct; the
            // collected list is then empty and the method returns at the count check.
            if (WordOrderDetail.SearchItem.Index==1)
            {
                _view.ShowItemAndConstructInfo(WordOrderDetail.SearchItem, new ItemEntity());
            }
            for (int i = 1; i < WordOrderDetail.SearchItem.PageIndex; i++)
            {
                list.AddRange(WordOrderDetail.GetItemList(i));
            }
            foreach (ItemEntity item in WordOrderDetail.GetItemList(WordOrderDetail.SearchItem.PageIndex))
            {
                if (item.OnlineKey == WordOrderDetail.SearchItem.OnlineKey)
                {
                    break;
                }
                list.Add(item);
            }

            int itemCount = list.Count; ;
            if (itemCount == 0)
            {
                return;
            }
            ItemEntity itemConstruct = new ItemEntity();
            foreach (ItemEntity item in list)
            {
                // Each value is divided by itemCount before it is added, so the sums are means.
                // Prices 30, 60 and 90 give 10 + 20 + 30 = 60.
                itemConstruct.Price += item.Price/itemCount;
                itemConstruct.ViewSales += item.ViewSales/ itemCount;
                itemConstruct.GoodRatePercent += item.GoodRatePercent /itemCount;
                itemConstruct.Description += item.Description / itemCount;
                itemConstruct.Service += item.Service / itemCount;
                itemConstruct.Delivery += item.Delivery / itemCount;

            }

            _view.ShowItemAndConstructInfo(WordOrderDetail.SearchItem, itemConstruct);
        }
        /// <summary>
        /// 显示各页列表详细
        /// </summary>
        /// <param name="currentPage"></param>
        private void ShowItemOrderInfo(int currentPage)
        {

            // A null or empty page returns before anything is drawn, so it also gets no closing
            // row.
            List<ItemEntity> list = WordOrderDetail.GetItemList(currentPage);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            try
            {

                foreach (ItemEntity entity in list)
                {
                    ItemPictureEntity itemPicture = new ItemPictureEntity();
                    string errorMessage = string.Empty;
                    // Remote picture loaded as a 30×30 thumbnail.
                    itemPicture.Pic = CommonUtils.GetWebImage(entity.Pic, 30, 30, out errorMessage);

                    // Icon paths sit under the application directory at Tool\<ToolCode>\Icon.
                    // Tmall items get tmall.jpg, and others get a GIF named after SellerCredit, so
                    // credit 5 loads SellerCredit\5.gif.
                    if (entity.IsTmall)
                    {
                        itemPicture.SellerImage = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\Tmall\\tmall.jpg", out errorMessage);
                    }
                    else
                    {
                        itemPicture.SellerImage = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\SellerCredit\\" + entity.SellerCredit + ".gif", out errorMessage);
                    }
                    if (entity.IsNewProduct)
                    {
                        itemPicture.NewProductImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\NewProduct\\new.jpg", out errorMessage);
                    }
                    else
                    {
                        // Items that are not new get white.png at 85×85 in the new-product slot.
                        itemPicture.NewProductImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\white.png", 85, 85, out errorMessage);
                    }
                    _view.ShowItemOrderInfo(entity, itemPicture, false, true);
                }
                // After the items, one call with empty entities and the third argument true closes
                // the rendered list.
                _view.ShowItemOrderInfo(new ItemEntity(), new ItemPictureEntity(), true, true);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining items; the message is shown and logged.
                _view.ShowError("获取列表信息出错：" + ex.Message);
                Log.WriteLog(ex);
            }

        }
    }
}
