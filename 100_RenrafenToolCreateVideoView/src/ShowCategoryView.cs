// Per-tool copy of 124 Renrafen.Tool.SnatchPDD.View.ShowCategoryView (namespace changed; the four-argument constructor, string category ids and the web-copy fields that 037 reads).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 按店铺分类抓取：列出店铺（淘宝卖家昵称 / 拍拍店铺QQ号）的自定义分类供勾选。
    /// OK：抓取勾选的分类（_selectedCategoryList）；Yes：抓取整店；Cancel：不抓取。
    /// </summary>
    public class ShowCategoryView : XtraForm
    {
        /// <summary>
        /// TOP 服务地址（与 CommOperate 的淘宝店铺Dao相同，本机的 TOP 存储代替时不会访问）
        /// </summary>
        private const string TopServerUrl = "http://gw.api.taobao.com/router/rest";
        private const string AppKey = "12000000";
        private const string AppSecret = "renrafen";

        private Label lblTip;
        private CheckedListBox clbCategory;
        private SimpleButton btnOk;
        private SimpleButton btnWholeShop;
        private SimpleButton btnCancel;

        /// <summary>
        /// Shop account: a seller nick on the Taobao path; on the Paipai path it is converted with
        /// DataConvert.ToLong before the request, so a non-numeric value reaches Paipai as whatever
        /// that conversion yields.
        /// </summary>
        private readonly string _nick;
        private readonly int _sysId;
        private readonly string _homePageUrl;

        /// <summary>
        /// 勾选的分类编号
        /// </summary>
        public List<string> _selectedCategoryList = new List<string>();

        /// <summary>
        /// 是否从网页提取了淘宝店铺的商品（本窗口只按分类取，总为false）
        /// </summary>
        public bool _isCopyByWeb = false;

        /// <summary>
        /// 从网页提取的商品
        /// </summary>
        public List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> _webProducts = new List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nick">店铺账号（淘宝卖家昵称，拍拍店铺QQ号）</param>
        /// <param name="sysId">平台</param>
        /// <param name="isTmall">是否天猫</param>
        /// <param name="homePageUrl">店铺首页（没有时为空）</param>
        public ShowCategoryView(string nick, int sysId, bool isTmall, string homePageUrl)
        {
            // The account and platform must be stored before Load fires, because
            // ShowCategoryView_Load reads them through GetCategoryList when the dialog is first
            // shown.
            this._nick = nick;
            this._sysId = sysId;
            this._homePageUrl = homePageUrl;
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Category fetching is deferred to Load, so the remote call runs when the dialog opens
            // rather than in the constructor, and any exception it throws is caught and logged
            // there.
            this.Load += new EventHandler(this.ShowCategoryView_Load);
        }

        /// <summary>
        /// btnOk has no DialogResult of its own, so OK is set only by btnOk_Click after its check;
        /// btnWholeShop returns Yes and btnCancel returns Cancel directly, which closes a modal
        /// dialog without running any code here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.clbCategory = new CheckedListBox();
            this.btnOk = new SimpleButton();
            this.btnWholeShop = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 12);
            this.lblTip.Text = "请勾选要抓取的店铺分类：";
            this.clbCategory.CheckOnClick = true;
            this.clbCategory.Location = new Point(12, 34);
            this.clbCategory.Size = new Size(416, 300);
            this.btnOk.Location = new Point(128, 345);
            this.btnOk.Size = new Size(96, 23);
            this.btnOk.Text = "抓取选中分类";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnWholeShop.Location = new Point(230, 345);
            this.btnWholeShop.Size = new Size(96, 23);
            this.btnWholeShop.Text = "抓取整店";
            this.btnWholeShop.DialogResult = DialogResult.Yes;
            this.btnCancel.Location = new Point(332, 345);
            this.btnCancel.Size = new Size(96, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(440, 380);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.clbCategory);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnWholeShop);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "按店铺分类抓取";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ShowCategoryView_Load(object sender, EventArgs e)
        {
            IList<Category> categoryList = null;
            try
            {
                categoryList = this.GetCategoryList();
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取店铺分类出错", ex);
            }
            // A null list after an exception and an empty list are treated alike: the list stays
            // blank and btnOk is disabled, so the user can only pick the whole shop (Yes) or
            // Cancel.
            if (categoryList == null || categoryList.Count == 0)
            {
                this.lblTip.Text = "没有获取到店铺分类，可以抓取整店商品。";
                this.btnOk.Enabled = false;
                return;
            }
            foreach (Category category in categoryList)
            {
                // Each Category is wrapped so the list shows CategoryItem.ToString while
                // btnOk_Click can cast the checked item back and read its Id.
                this.clbCategory.Items.Add(new CategoryItem(category));
            }
        }

        /// <summary>
        /// 店铺的自定义分类：淘宝从开放平台的卖家分类，拍拍从店铺分类接口
        /// </summary>
        private IList<Category> GetCategoryList()
        {
            // Returns an empty list, never null, when the platform is neither Taobao nor Paipai,
            // when ToolServer.Paipai is null, or when the response is null, an error or has no
            // category list.
            IList<Category> list = new List<Category>();
            if (this._sysId == (int)SysEnumSnatch.Taobao)
            {
                ITopClient client = new DefaultTopClient(TopServerUrl, AppKey, AppSecret);
                SellercatsListGetResponse response = client.Execute(new SellercatsListGetRequest { Nick = this._nick });
                if (response == null || response.IsError || response.SellerCats == null)
                {
                    return list;
                }
                // A first pass maps every Cid to its name so the second pass can resolve each
                // parent's name whatever order the categories arrive in; if a Cid repeats, the
                // later name wins.
                Dictionary<long, string> names = new Dictionary<long, string>();
                foreach (var cat in response.SellerCats)
                {
                    names[cat.Cid] = cat.Name;
                }
                foreach (var cat in response.SellerCats)
                {
                    // A category whose ParentCid isn't in the map, such as a top-level one, gets
                    // an empty ParentName and is listed by its own name only.
                    list.Add(new Category
                    {
                        Id = cat.Cid,
                        Name = cat.Name,
                        ParentId = cat.ParentCid,
                        ParentName = names.ContainsKey(cat.ParentCid) ? names[cat.ParentCid] : string.Empty
                    });
                }
            }
            else if (this._sysId == (int)SysEnumSnatch.Paipai && ToolServer.Paipai != null)
            {
                Open.Paipai.Response.ShopCategoryListResponse response = ToolServer.Paipai.Shop.GetShopCategoryList(
                    new Open.Paipai.Request.ShopCategoryListRequest(DataConvert.ToLong(this._nick)));
                if (response == null || response.IsError || response.ShopCategoryList == null)
                {
                    return list;
                }
                // Paipai ids are strings, so the map is keyed by the raw CategoryId and the ids
                // are converted to long only when each Category is built.
                Dictionary<string, string> names = new Dictionary<string, string>();
                foreach (var cat in response.ShopCategoryList)
                {
                    names[cat.CategoryId] = cat.Desc;
                }
                foreach (var cat in response.ShopCategoryList)
                {
                    // The null check on ParentId comes first because Dictionary.ContainsKey throws
                    // on a null key.
                    list.Add(new Category
                    {
                        Id = DataConvert.ToLong(cat.CategoryId),
                        Name = cat.Desc,
                        ParentId = DataConvert.ToLong(cat.ParentId),
                        ParentName = cat.ParentId != null && names.ContainsKey(cat.ParentId) ? names[cat.ParentId] : string.Empty
                    });
                }
            }
            return list;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on every click, so ids checked on an earlier click and then
            // unchecked never remain.
            this._selectedCategoryList = new List<string>();
            foreach (object item in this.clbCategory.CheckedItems)
            {
                // Ids go out as the decimal text of the long id, for example 1024 becomes "1024".
                this._selectedCategoryList.Add(((CategoryItem)item).Category.Id.ToString());
            }
            // With nothing checked the dialog stays open and DialogResult is left unchanged.
            if (this._selectedCategoryList.Count == 0)
            {
                XtraMessageBox.Show("请勾选要抓取的店铺分类", "按店铺分类抓取", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 店铺分类：子分类带上级分类的编号和名称
        /// </summary>
        private class Category
        {
            public long Id { get; set; }

            public string Name { get; set; }

            public long ParentId { get; set; }

            public string ParentName { get; set; }
        }

        /// <summary>
        /// 列表中的一项：子分类显示为“上级分类 / 分类”
        /// </summary>
        private class CategoryItem
        {
            public CategoryItem(Category category)
            {
                this.Category = category;
            }

            public Category Category { get; private set; }

            public override string ToString()
            {
                // Example: Name "Shirts" with ParentName "Clothes" shows as "Clothes / Shirts";
                // with an empty ParentName it shows just "Shirts".
                return string.IsNullOrEmpty(this.Category.ParentName) ? this.Category.Name : this.Category.ParentName + " / " + this.Category.Name;
            }
        }
    }
}
