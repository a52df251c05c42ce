/*
 * Lists the pictures in the selected shop's picture space that no item references, and deletes the
 * rows the user leaves checked. ShowView loads the shop from the stored shopId setting into _shop
 * and shows the last cleanup record. btnFind_Click fills the list page by page. btnClear_Click
 * deletes the checked rows one request at a time and saves a history record through the presenter.
 * Both buttons rely on _shop, which only ShowView sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.SpacePictureClear.View
{
    /// <summary>
    /// 图片空间清理页面：列出店铺图片空间中没有宝贝使用的图片，删除勾选的图片
    /// </summary>
    public partial class SpacePictureClearView : XtraUserControl, ISpacePictureClearView
    {
        private IMainSpacePictureClearPresenter _presenter;

        /// <summary>
        /// 选择的店铺（在选择店铺页面中保存在用户设置 shopId 中）
        /// </summary>
        private Sys_shop _shop;

        public SpacePictureClearView()
        {
            InitializeComponent();
        }

        #region implement IView
        public IMainSpacePictureClearPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public void ShowView()
        {
            // A missing setting defaults to "0". When GetShopById returns null, _shop stays null,
            // the label shows the not-selected text and btnFind_Click stops at its shop check.
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "shopId", "0"));
            _shop = ToolServer.ShopData.GetShopById(shopId);
            this.lblShop.Text = "店铺：" + (_shop == null ? "（未选择）" : _shop.Name);
            ShowHistoryRecord();

            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
        }
        #endregion

        #region 事件
        private void btnToggleShop_Click(object sender, EventArgs e)
        {
            Presenter.ToggleShop();
        }

        /// <summary>
        /// 读取店铺图片空间的全部图片（每页100张），列出没有宝贝使用的图片
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (_shop == null)
            {
                XtraMessageBox.Show("请选择店铺", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.lvPicture.Items.Clear();
            Dictionary<long, string> categoryNames = new Dictionary<long, string>();
            // Category names are fetched once, before paging, so each row can show a name. If this
            // call fails, the map stays empty and rows fall back to the numeric category ID.
            PictureCategoryGetResponse categoryResponse = ToolServer.Taobao.Picture.GetPictureCategory(new PictureCategoryGetRequest(), _shop.Id);
            if (!categoryResponse.IsError && categoryResponse.PictureCategories != null)
            {
                foreach (PictureCategory category in categoryResponse.PictureCategories)
                {
                    categoryNames[category.PictureCategoryId] = category.PictureCategoryName;
                }
            }
            int pictureCount = 0;
            // The loop has no fixed page limit. It ends on an API error, on an empty page, or once
            // the running count reaches TotalResults. For example, with TotalResults 250 the pages
            // return 100, 100 and 50, and the loop stops after page 3.
            for (long pageNo = 1; ; pageNo++)
            {
                PictureGetRequest request = new PictureGetRequest();
                request.PageNo = pageNo;
                request.PageSize = 100;
                PictureGetResponse response = ToolServer.Taobao.Picture.GetPicture(request, _shop.Id);
                if (response.IsError)
                {
                    XtraMessageBox.Show("获取图片空间的图片失败：" + response.ErrMsg + " " + response.SubErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
                if (response.Pictures == null || response.Pictures.Count == 0)
                {
                    break;
                }
                foreach (Picture picture in response.Pictures)
                {
                    // Referenced pictures are not listed, but they still count toward
                    // pictureCount, which is compared with TotalResults.
                    if (picture.Referenced)
                    {
                        continue;
                    }
                    string categoryName;
                    if (!categoryNames.TryGetValue(picture.PictureCategoryId, out categoryName))
                    {
                        categoryName = DataConvert.ToString(picture.PictureCategoryId);
                    }
                    ListViewItem item = new ListViewItem(DataConvert.ToString(picture.PictureId));
                    item.SubItems.Add(picture.Title);
                    item.SubItems.Add(categoryName);
                    item.SubItems.Add(picture.PicturePath);
                    // Every listed picture starts checked, so Clear deletes all of them unless the
                    // user unchecks some.
                    item.Checked = true;
                    this.lvPicture.Items.Add(item);
                }
                pictureCount += response.Pictures.Count;
                if (pictureCount >= response.TotalResults)
                {
                    break;
                }
            }
            this.lblCount.Text = "图片空间共有图片" + pictureCount + "张，其中没有宝贝使用的图片" + this.lvPicture.Items.Count + "张";
        }

        /// <summary>
        /// 逐张删除勾选的图片，删除成功的从列表中去掉，并保存本次清理记录
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (this.lvPicture.CheckedItems.Count <= 0)
            {
                XtraMessageBox.Show("请先查找并勾选要清理的图片。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The order check comes after the empty-selection check and before the confirmation
            // dialog, so the user is asked nothing if the tool is not ordered.
            if (!Presenter.IsServiceOrder())
            {
                XtraMessageBox.Show("您还没有订购本工具，订购后才能清理图片空间。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (XtraMessageBox.Show("删除的图片不能恢复，确定要删除勾选的" + this.lvPicture.CheckedItems.Count + "张图片吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            int failCount = 0;
            List<string> categoryNames = new List<string>();
            // The checked items are copied into an array first, because removing a row inside the
            // loop would change the CheckedItems collection being enumerated.
            ListViewItem[] checkedItems = new ListViewItem[this.lvPicture.CheckedItems.Count];
            this.lvPicture.CheckedItems.CopyTo(checkedItems, 0);
            foreach (ListViewItem item in checkedItems)
            {
                PictureDeleteRequest request = new PictureDeleteRequest();
                // Each request carries the single picture ID from the row's first column, so one
                // failure does not affect the other rows.
                request.PictureIds = item.Text;
                PictureDeleteResponse response = ToolServer.Taobao.Picture.DeletePicture(request, _shop.Id);
                // A failed row is logged, counted and left in the list still checked, so pressing
                // Clear again retries it.
                if (response.IsError || !response.Success)
                {
                    Log.WriteLog("删除图片" + item.Text + "失败：" + response.ErrMsg + " " + response.SubErrMsg);
                    failCount++;
                    continue;
                }
                // Sub-item 2 is the category column. Names are collected without duplicates, and a
                // history record is saved only when at least one picture was deleted.
                if (!categoryNames.Contains(item.SubItems[2].Text))
                {
                    categoryNames.Add(item.SubItems[2].Text);
                }
                this.lvPicture.Items.Remove(item);
            }
            if (categoryNames.Count > 0)
            {
                Presenter.SaveHistoryRecordInfo(string.Join(",", categoryNames.ToArray()), _shop.Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                ShowHistoryRecord();
            }
            // For example, 10 checked rows with 2 failures report 8 deleted and 2 failed.
            string info = "清理完成：删除图片" + (checkedItems.Length - failCount) + "张，删除失败" + failCount + "张";
            this.lblCount.Text = info;
            XtraMessageBox.Show(info, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 显示上次的清理记录：时间、店铺和清理过的图片分类
        /// </summary>
        private void ShowHistoryRecord()
        {
            Sp_itemContent record = Presenter.GetHistoryRecordInfo();
            // A null record clears the label. Otherwise the label shows Wirelessdesc, Faultreason
            // and Content after the last-cleanup, shop and category captions, in that order.
            this.lblHistory.Text = record == null ? string.Empty
                : "上次清理：" + record.Wirelessdesc + "  店铺：" + record.Faultreason + "  图片分类：" + record.Content;
        }
        #endregion
    }
}
