/*
 * Shows Taobao sell properties in an embedded WebBrowser page and exchanges data with it as JSON
 * strings through named page script functions. Request first navigates to about:blank and
 * remembers the real .html URL. When the blank page completes, DocumentCompleted navigates to the
 * remembered URL. When that page completes, it pushes the stored view entity's property list and
 * values into the page. LoadSellProperty stores the entity, clears the loaded flag and asks the
 * presenter to show properties for the entity's category. GetSellPropertyViewEntity reads from the
 * page once it has loaded, and otherwise returns the stored entity.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View
{
    [ComVisible(true)]
    public partial class SellPropertyTaobaoView : XtraUserControl, ISellPropertyTaobaoView
    {
        /// <summary>
        /// Last entity given to LoadSellProperty. It is pushed into the page on each completed
        /// load, and it is returned as is while no real page has loaded.
        /// </summary>
        private SellPropertyTaobaoViewEntity _sellPropertyTaobaoViewEntity;
        /// <summary>
        /// 网页是否加载完毕标志位.
        /// </summary>
        private bool _documentCompleted;

        #region Constructor

        public SellPropertyTaobaoView()
        {
            InitializeComponent();
            // Together with ComVisible on the class, this exposes the control's public members,
            // such as FindChildProperty, to script running in the page.
            this.wbSellProperty.ObjectForScripting = this;
            this.wbSellProperty.ScriptErrorsSuppressed = true;
            this.wbSellProperty.DocumentCompleted += wbSellProperty_DocumentCompleted;
            this.wbSellProperty.Navigating += new WebBrowserNavigatingEventHandler(wbSellProperty_Navigating);
            // The browser is disposed explicitly when this control is disposed.
            this.Disposed += SellPropertyTaobaoUCL_Disposed;
        }

        /// <summary>
        /// Current browser URL as text, or an empty string when the text is empty. It is used to
        /// confirm that a real .html page, not about:blank, is loaded before calling scripts.
        /// </summary>
        private string WBUrl
        {
            get
            {
                string url = this.wbSellProperty.Url.ToString();
                if (string.IsNullOrEmpty(url))
                {
                    return "";
                }
                else
                {
                    return url;
                }
            }
        }

        #endregion

        /// <summary>
        /// 临时导航URL
        /// 由于frmProperty未必会加载
        /// 所以采用这种先让地址栏定位到空白页，再定位到目的页面的做法。
        /// </summary>
        private string _tmpNavUrl = string.Empty;

        private void wbSellProperty_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // about:blank and javascript:; are the intermediate and no-op navigations, so only a
            // real page shows the loading label.
            if ((e.Url != null) && (e.Url.ToString() != "about:blank") && (e.Url.ToString() != "javascript:;"))
            {
                lblLoading.Visible = true;
            }
        }

        private void wbSellProperty_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A page whose URL contains blank.html only hides the label; no data is pushed into
            // it.
            if (e.Url.ToString().IndexOf("blank.html") >= 0)
            {
                lblLoading.Visible = false;
                return;
            }

            // This is the second step of Request: the blank page has finished, so navigation moves
            // on to the remembered target page.
            if (e.Url.OriginalString == "about:blank"
                && !string.IsNullOrEmpty(this._tmpNavUrl))
            {
                //当前页为空白页，那么进行临时导航
                string navUrl = this._tmpNavUrl;
                // The field is cleared before navigating, so a later about:blank completion does
                // not navigate again.
                this._tmpNavUrl = string.Empty;
                wbSellProperty.Navigate(navUrl);
                return;
            }
            // Only a non-blank page counts as loaded; GetSellPropertyViewEntity relies on this
            // flag to choose between the page and the stored entity.
            if (e.Url.OriginalString != "about:blank")
            {
                _documentCompleted = true;
            }
            // On about:blank both initialisers still run, but their .html URL check stops any
            // script call.
            if (_sellPropertyTaobaoViewEntity != null)
            {
                InitialSellProperties(_sellPropertyTaobaoViewEntity.SellPropertyList);
                InitialTaobaoSellPropertyValue(_sellPropertyTaobaoViewEntity.SellPropertyValueList);
            }
            lblLoading.Visible = false;
        }

        /// <summary>
        /// 加载淘宝商品销售属性
        /// </summary>
        /// <param name="sellPropertyList">The sell property list.</param>
        private void InitialSellProperties(List<PropertyItem> sellPropertyList)
        {
            // With a null or empty property list, nothing is sent to the page.
            if (sellPropertyList == null || sellPropertyList.Count == 0)
            {
                return;
            }
            // Scripts are called only on a fully loaded .html page, so they never run against
            // about:blank.
            if ((wbSellProperty.ReadyState == WebBrowserReadyState.Complete) && (WBUrl != null) && WBUrl.EndsWith(".html"))
            {
                // The list is serialised to one JSON string and passed as the single argument of
                // the page function.
                JsonSerializer serializer = new JsonSerializer();
                StringBuilder sb = new StringBuilder();
                TextWriter tw = new StringWriter(sb);
                serializer.Serialize(tw, sellPropertyList);
                InvokeScript("intialBasicProperty", new object[] {sb.ToString()});
            }
        }

        /// <summary>
        /// 加载淘宝商品销售属性值
        /// </summary>
        private void InitialTaobaoSellPropertyValue(List<SellPropertyItem> sellPropertyValueList)
        {
            if (sellPropertyValueList == null)
            {
                // A null value list becomes an empty list, so the page still receives an empty
                // JSON array.
                sellPropertyValueList = new List<SellPropertyItem>();
            }

            if ((wbSellProperty.ReadyState == WebBrowserReadyState.Complete) && (WBUrl != null) && WBUrl.EndsWith(".html"))
            {
                JsonSerializer serializer = new JsonSerializer();
                StringBuilder sb = new StringBuilder();
                TextWriter tw = new StringWriter(sb);
                serializer.Serialize(tw, sellPropertyValueList);
                InvokeScript("initialTaobaoSellProperty", new object[] {sb.ToString()});
            }
        }

        private void SellPropertyTaobaoUCL_Disposed(object sender, System.EventArgs e)
        {
            // This guard avoids disposing a browser that is already disposed or being disposed.
            if (wbSellProperty != null && !wbSellProperty.IsDisposed && !wbSellProperty.Disposing)
            {
                wbSellProperty.Dispose();
            }
            wbSellProperty = null;
        }
        #region ISellPropertyTaobaoView Members

        /// <summary>
        /// Requests the specified URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        public void Request(string url)
        {
            // Example: for "x/sell.html" the label shows, _tmpNavUrl becomes that URL, and
            // about:blank loads first. For an empty URL, or one not ending in .html, only the
            // blank page is shown.
            string noAttributeUrl = "about:blank";
            if (string.IsNullOrEmpty(url))
            {
                url = noAttributeUrl;
            }

            // Any earlier pending target is dropped, so only the latest request is followed.
            this._tmpNavUrl = string.Empty;
            if (url != noAttributeUrl
                && url.EndsWith(".html"))
            {
                lblLoading.Visible = true;
                this._tmpNavUrl = url;
            }

            // Navigation always goes to the blank page first; DocumentCompleted continues from
            // there to the target.
            wbSellProperty.Navigate(noAttributeUrl);
        }

        /// <summary>
        /// 获取商品销售属性视图的实体.
        /// </summary>
        /// <returns></returns>
        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity()
        {
            // Only SysSortId is copied from the stored entity; both lists come from the page.
            SellPropertyTaobaoViewEntity sellPropertyViewEntity = new SellPropertyTaobaoViewEntity();

            if (_sellPropertyTaobaoViewEntity != null)
            {
                sellPropertyViewEntity.SysSortId = _sellPropertyTaobaoViewEntity.SysSortId;
            }

            // Once loaded, either list is null when its script returns nothing, including when the
            // script call fails.
            if (_documentCompleted)
            {
                //网页已加载
                sellPropertyViewEntity.SellPropertyList = GetTaobaoSellProperty();
                sellPropertyViewEntity.SellPropertyValueList = GetTaobaoSellPropertyValue();
            }
            else
            {
                if (_sellPropertyTaobaoViewEntity != null)
                {
                    //网页未加载完，那么返回初始化值，
                    sellPropertyViewEntity = _sellPropertyTaobaoViewEntity;
                }
            }

            return sellPropertyViewEntity;
        }

        /// <summary>
        /// 获取淘宝商品销售属性.
        /// </summary>
        /// <returns></returns>
        private List<PropertyItem> GetTaobaoSellProperty()
        {
            // Null is returned when there is no document or the script result is empty; otherwise
            // the JSON text is deserialised.
            List<PropertyItem> list = null;
            string ret = string.Empty;
            if (wbSellProperty.Document != null)
            {
                ret = InvokeScript("getTaobaoSellProperty");
            }
            if (!string.IsNullOrEmpty(ret))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(ret))
                {
                    list = serializer.Deserialize<List<PropertyItem>>(new JsonTextReader(sr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获取淘宝商品销售属性值.
        /// </summary>
        /// <returns></returns>
        private List<SellPropertyItem> GetTaobaoSellPropertyValue()
        {
            // Same pattern as GetTaobaoSellProperty, but for the value list.
            List<SellPropertyItem> list = null;
            string ret = string.Empty;
            if (wbSellProperty.Document != null)
            {
                ret = InvokeScript("getTaobaoSellPropertyValue");
            }
            if (!string.IsNullOrEmpty(ret))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(ret))
                {
                    list = serializer.Deserialize<List<SellPropertyItem>>(new JsonTextReader(sr));
                }
            }
            return list;
        }

        /// <summary>
        /// 加载商品销售属性.
        /// </summary>
        /// <param name="sellPropertyTaobaoViewEntity">商品属性视图实体.</param>
        public void LoadSellProperty(SellPropertyTaobaoViewEntity sellPropertyTaobaoViewEntity)
        {          
            _sellPropertyTaobaoViewEntity = sellPropertyTaobaoViewEntity;
            // Reads return this entity until the new page finishes loading.
            _documentCompleted = false;
            // A null entity is stored, but the presenter is not called.
            if (_sellPropertyTaobaoViewEntity == null)
            {
                return;
            }

            SellPropertyTaobaoPresenter.OnShowSellProperty(_sellPropertyTaobaoViewEntity.SysSortId);
        }

        /// <summary>
        /// 字段字段有效性
        /// </summary>
        public void Check(string price)
        {
            // The result of the page's validation script is ignored.
            InvokeScript("checkTaobaoSellProperty", new object[] {price});
        }

        /// <summary>
        /// Any exception, including one from a null Document, is swallowed. A null result becomes
        /// an empty string, which callers treat as no data.
        /// </summary>
        private string InvokeScript(string scriptName)
        {
            string ret = string.Empty;
            object obj = null;
            try
            {
                obj = wbSellProperty.Document.InvokeScript(scriptName);
            }
            catch
            {
            }

            if (obj != null)
            {
                ret = obj.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Same as the overload above, but passes arguments to the page function.
        /// </summary>
        private string InvokeScript(string scriptName, object[] args)
        {
            string ret = string.Empty;
            object obj = null;
            try
            {
                obj = wbSellProperty.Document.InvokeScript(scriptName, args);
            }
            catch
            {
            }

            if (obj != null)
            {
                ret = obj.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Builds every combination of '|'-separated values across the attributes. Example: ["a|b",
        /// "S|M"] gives a|S, a|M, b|S, b|M. Empty entries are dropped, and attrList must have at
        /// least one element.
        /// </summary>
        private string[] GetProductModelList(IList<string> attrList)
        {
            string[] values = attrList[0].Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < attrList.Count; i++)
            {
                values = JoinPart(values, attrList[i].Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries));
            }
            return values;
        }

        /// <summary>
        /// Every pair is produced, with results grouped by the left value; the result holds
        /// part1.Length × part2.Length entries, so an empty part gives an empty result.
        /// </summary>
        private string[] JoinPart(string[] part1, string[] part2)
        {
            System.Collections.ArrayList outputlist = new System.Collections.ArrayList();
            for (int leftI = 0; leftI < part1.Length; leftI++)
            {
                for (int rightJ = 0; rightJ < part2.Length; rightJ++)
                {
                    outputlist.Add(part1[leftI] + "|" + part2[rightJ]);
                }
            }
            return (string[]) outputlist.ToArray(typeof (string));
        }

        /// <summary>
        /// 填充价格
        /// </summary>
        /// <param name="price"></param>
        public void FillPrice(decimal price)
        {
        }

        /// <summary>
        /// 根据最大最小值填充价格
        /// </summary>
        /// <param name="minPrice"></param>
        /// <param name="maxPrice"></param>
        public void FillPriceByMinMaxPrice(decimal minPrice, decimal maxPrice)
        {
            SellPropertyTaobaoPresenter.OnAutoFillPrice(minPrice, maxPrice);
        }

        /// <summary>
        /// 填充数量
        /// </summary>
        /// <param name="nums"></param>
        public void FillNums(int nums)
        {
            // The presenter takes the quantity as a string.
            SellPropertyTaobaoPresenter.OnAutoFillNums(nums.ToString());
        }

        /// <summary>
        /// 设置是否自动更新价格和数量
        /// </summary>
        /// <param name="enabled"></param>
        public void AutoChangeNumEnable(bool enabled)
        {
            SellPropertyTaobaoPresenter.OnChangePriceAndNumsEnabled(enabled);
        }

        /// <summary>
        /// 获取子属性列表
        /// </summary>
        /// <param name="parentPropertyId">上级属性ID列表.</param>
        /// <param name="parentPropertyValue">上级属性值.</param>
        /// <returns></returns>
        public string FindChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Returns an empty string when no entity is loaded; otherwise child properties are
            // looked up within the stored entity's category.
            if (_sellPropertyTaobaoViewEntity == null)
            {
                return string.Empty;
            }
            return SellPropertyTaobaoPresenter.GetChildProperty(_sellPropertyTaobaoViewEntity.SysSortId, parentPropertyId, parentPropertyValue);
        }

        #endregion

        #region ISellPropertyTaobaoView Members

        /// <summary>
        /// 商品属性Presenter
        /// </summary>
        public ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }

        #endregion
    }
}
