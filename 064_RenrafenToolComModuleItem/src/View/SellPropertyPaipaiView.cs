/*
 * Hosts a web page inside a WinForms control and moves a product's sale-property data between the
 * program and that page's scripts. Request always loads about:blank first; when that blank page
 * finishes, the real .html page is loaded, and once that page completes, the entity stored by
 * LoadSellProperty is pushed into it through three script calls. GetSellPropertyViewEntity reads
 * the data back from the page by script when a page has completed since the last LoadSellProperty,
 * and otherwise returns the stored entity with some fields derived in C#. Price and quantity
 * actions are passed to SellPropertyPaipaiPresenter, which must be assigned before they are used.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.View
{

    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SellPropertyPaipaiView : DevExpress.XtraEditors.XtraUserControl, ISellPropertyPaipaiView, IViewBase
    {
        /// <summary>
        /// Entity given to LoadSellProperty. It is written into the page after each non-blank load,
        /// and it is returned directly when no page has completed. It can be null, and then nothing
        /// is pushed to the page.
        /// </summary>
        private SellPropertyPaipaiViewEntity _sellPropertyPaipaiViewEntity;
        /// <summary>
        /// True only after a page other than about:blank has completed since the last
        /// LoadSellProperty. LoadSellProperty sets it back to false.
        /// </summary>
        private bool _documentCompleted = false;

        /// <summary>
        /// 获取当前浏览器页面的URL；
        /// </summary>
        private string WBUrl
        {
            get
            {
                // Returns "" when the browser reports an empty URL, so callers can run EndsWith on
                // the result without a null check.
                string wbUrl = wbSellProperty.Url.ToString();
                return (string.IsNullOrEmpty(wbUrl) ? "" : wbUrl);
            }
        }

        /// <summary>
        /// 需要加载的URL；
        /// </summary>
        private string _tmpNavUrl = string.Empty;

        /// <summary>
        /// ObjectForScripting together with the class-level ComVisible attribute lets page scripts
        /// call this control's public members through window.external. ScriptErrorsSuppressed keeps
        /// script errors from opening dialogs.
        /// </summary>
        public SellPropertyPaipaiView()
        {
            InitializeComponent();
            this.wbSellProperty.ObjectForScripting = this;
            this.wbSellProperty.ScriptErrorsSuppressed = true;
            this.wbSellProperty.DocumentCompleted += wbSellProperty_DocumentCompleted;
            this.wbSellProperty.Navigating += wbSellProperty_Navigating;
            this.Disposed += SellPropertyPaipaiUCL_Disposed;
        }


        #region 浏览器事件

        void wbSellProperty_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The loading label stays hidden for the blank page Request always loads first and for
            // "javascript:;" links, so only real page loads show it.
            if (e.Url != null && e.Url.ToString() != "about:blank" && e.Url.ToString() != "javascript:;")
            {
                lblLoading.Visible = true;
            }
        }

        void wbSellProperty_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A completed page whose URL contains "blank.html" only hides the label. No data is
            // pushed into it and the ready flag is left unchanged.
            if (e.Url.ToString().IndexOf("blank.html") >= 0)
            {
                this.lblLoading.Visible = false;
            }
            else if (e.Url.OriginalString == "about:blank" && !string.IsNullOrEmpty(_tmpNavUrl))
            {
                // The pending URL is cleared before navigating, so when the target page later
                // completes it falls through to the final branch rather than navigating again. An
                // about:blank completion with nothing pending also falls through to the final
                // branch.
                string url = _tmpNavUrl;
                _tmpNavUrl = string.Empty;
                wbSellProperty.Navigate(url);
            }
            else
            {
                // Marks a loaded page other than the blank page as usable so
                // GetSellPropertyViewEntity reads from the page instead of the cached entity. The
                // three initialisers run in this order: sale properties, then custom properties,
                // then per-variant values.
                _documentCompleted = e.Url.OriginalString != "about:blank";
                // Each initialiser also checks that the browser is ready and that the URL ends in
                // ".html". When LoadSellProperty has not been called, or was given null, the page
                // gets no data.
                if (_sellPropertyPaipaiViewEntity != null)
                {
                    InitialSellProperties(_sellPropertyPaipaiViewEntity.SellPropertyList);
                    InitialPaipaiCustomProperty(_sellPropertyPaipaiViewEntity.CustomPropertyValueList, _sellPropertyPaipaiViewEntity.AllowPicProName);
                    InitialPaipaiSellPropertyValue(_sellPropertyPaipaiViewEntity.SellPropertyValueList);
                }

                this.lblLoading.Visible = false;
            }
        }

        #endregion

        #region 初始化销售属性
        /// <summary>
        /// 初始化销售属性；
        /// </summary>
        /// <param name="sellPropertyList">销售属性列表</param>
        private void InitialSellProperties(List<PropertyItem> sellPropertyList)
        {
            // The list is serialized to JSON text and passed as a single string argument to the
            // page function. An empty list, an unfinished load or a non-.html page sends nothing.
            if (sellPropertyList != null && sellPropertyList.Count > 0 && wbSellProperty.ReadyState == WebBrowserReadyState.Complete && WBUrl != null && WBUrl.EndsWith(".html"))
            {
                JsonSerializer serializer = new JsonSerializer();
                StringBuilder sb = new StringBuilder();
                TextWriter sw = new StringWriter(sb);
                serializer.Serialize(sw, sellPropertyList);

                InvokeScript("intialBasicProperty", new object[] { sb.ToString() });
            }
        }
        #endregion

        #region 初始化拍拍自定义属性
        /// <summary>
        /// Groups the items by Name, then sends one entry per name. The entry's Value and PicFile
        /// are '|'-joined with one slot per item. Example: Color=Red with pic a.jpg and Color=Blue
        /// with no pic give Value "Red|Blue" and PicFile "&lt;dir&gt;\a.jpg|". allowPicProName goes
        /// to the page script unchanged.
        /// </summary>
        public void InitialPaipaiCustomProperty(List<PropertyItem> list, string allowPicProName)
        {
            if (list != null && list.Count > 0 && wbSellProperty.ReadyState == WebBrowserReadyState.Complete && WBUrl != null && WBUrl.EndsWith(".html"))
            {
                var customPropertyDict = new Dictionary<string, List<PropertyItem>>();
                foreach (var item in list)
                {
                    if (customPropertyDict.ContainsKey(item.Name))
                    {
                        customPropertyDict[item.Name].Add(item);
                    }
                    else
                    {
                        // The first item seen with a given name creates that name's list. Later
                        // items with the same name are appended, so duplicates are kept as
                        // separate slots.
                        customPropertyDict.Add(item.Name, new List<PropertyItem>());
                        customPropertyDict[item.Name].Add(item);
                    }
                }
                var customPropertyList = new List<PropertyItem>();
                PropertyItem customPropertyItem = null;
                foreach (var value in customPropertyDict)
                {
                    customPropertyItem = new PropertyItem();
                    customPropertyItem.Name = value.Key;
                    foreach (var v in value.Value)
                    {
                        // Value starts as null, and null concatenates as empty, so the first item
                        // gives "Red|".
                        customPropertyItem.Value = customPropertyItem.Value + v.Value + "|";
                        if (!string.IsNullOrEmpty(v.PicFile))
                        {
                            // Picture paths are made absolute against
                            // AppConfig.CurrentDomainDirectory. An item with no picture still adds
                            // a bare separator, which keeps each picture slot at the same position
                            // as its value.
                            customPropertyItem.PicFile += AppConfig.CurrentDomainDirectory + "\\" + v.PicFile + "|";
                        }
                        else
                        {
                            customPropertyItem.PicFile += "|";
                        }
                    }
                    // PicFile drops exactly one trailing separator, so empty slots before it are
                    // kept. Value uses TrimEnd, which removes every trailing '|'.
                    customPropertyItem.PicFile = customPropertyItem.PicFile.Remove(customPropertyItem.PicFile.Length - 1);
                    customPropertyItem.Value = string.IsNullOrEmpty(customPropertyItem.Value) ? "" : customPropertyItem.Value.TrimEnd('|');
                    customPropertyList.Add(customPropertyItem);
                }
                using (StringWriter wr = new StringWriter())
                {
                    new JsonSerializer().Serialize(wr, customPropertyList);
                    InvokeScript("initPaipaiCustomProperty", new object[] { wr.ToString(), allowPicProName });
                }
            }
        }

        /// <summary>
        /// 销售属性值
        /// </summary>
        private void InitialPaipaiSellPropertyValue(List<SellPropertyItem> sellPropertyValueList)
        {
            if (sellPropertyValueList != null && sellPropertyValueList.Count > 0 && wbSellProperty.ReadyState == WebBrowserReadyState.Complete && WBUrl != null && WBUrl.EndsWith(".html"))
            {
                JsonSerializer serializer = new JsonSerializer();
                StringBuilder sb = new StringBuilder();
                TextWriter sw = new StringWriter(sb);
                serializer.Serialize(sw, sellPropertyValueList);

                InvokeScript("initialPaipaiPropertyValue", new object[] { sb.ToString() });
            }
        }
        #endregion

        /// <summary>
        /// 窗体被释放时释放浏览器控件；
        /// </summary>
        private void SellPropertyPaipaiUCL_Disposed(object sender, System.EventArgs e)
        {
            if (this.wbSellProperty != null && !this.wbSellProperty.IsDisposed && !this.wbSellProperty.Disposing)
            {
                this.wbSellProperty.Dispose();
            }

            this.wbSellProperty = null;
        }

        #region 接口实现
        /// <summary>
        /// A null or empty url only loads about:blank. A url is stored for the second step only if
        /// it ends in ".html"; any other url also just loads the blank page. Clearing _tmpNavUrl
        /// first stops an earlier pending url from being loaded.
        /// </summary>
        public void Request(string url)
        {
            string bankUrl = "about:blank";
            if (string.IsNullOrEmpty(url))
                url = bankUrl;
            this._tmpNavUrl = string.Empty;
            if (url != bankUrl && url.EndsWith(".html"))
            {
                //临时加载
                lblLoading.Visible = true;
                this._tmpNavUrl = url;
            }
            wbSellProperty.Navigate(bankUrl);
        }

        /// <summary>
        /// SysSortId is always taken from the stored entity when one exists, because the page does
        /// not return it. If no page has completed and nothing is stored, a new empty entity is
        /// returned.
        /// </summary>
        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity()
        {
            SellPropertyPaipaiViewEntity viewEntity = new  SellPropertyPaipaiViewEntity();
            if (_sellPropertyPaipaiViewEntity != null)
            {
                //获取原来加载的系统分类（针对拍拍
                viewEntity.SysSortId = _sellPropertyPaipaiViewEntity.SysSortId;
            }
            // Reads the page's current state through four script calls. A call that fails or
            // returns nothing leaves its field null.
            if (_documentCompleted)
            {
                //销售属性
                viewEntity.SellPropertyList = GetPaipaiSellProperty();
                //拍拍类目属性名
                viewEntity.CustomPropertyArray = GetPaipaiCustomProperty();
                //拍拍自定义属性
                string allowPicProName;
                viewEntity.CustomPropertyValueList = GetPaipaiCustomPropertyValue(out allowPicProName);
                viewEntity.AllowPicProName = allowPicProName;
                //销售属性内容
                viewEntity.SellPropertyValueList = GetPaipaiSellPropertyValue();
            }
            else if (_sellPropertyPaipaiViewEntity != null)
            {
                // This is the stored object itself, not a copy. The changes below also change the
                // entity LoadSellProperty received.
                viewEntity = _sellPropertyPaipaiViewEntity;

                //未加载html之前的赋值操做(只适用于物流工具修改商品，采购订单生成商品)
                //拍拍类目属性名
                if (viewEntity.CustomPropertyArray == null || viewEntity.CustomPropertyArray.Length <= 0)
                {
                    if (viewEntity.CustomPropertyValueList != null && viewEntity.CustomPropertyValueList.Count > 0)
                    {
                        List<string> Vals = new List<string>();
                        for (int i = 0; i < viewEntity.CustomPropertyValueList.Count; i++)
                        {
                            if (!Vals.Contains(viewEntity.CustomPropertyValueList[i].Name))
                            {
                                Vals.Add(viewEntity.CustomPropertyValueList[i].Name);
                            }
                        }
                        if (Vals.Count > 0)
                        {
                            string[] ProName = new string[Vals.Count];
                            Vals.CopyTo(ProName, 0);
                            viewEntity.CustomPropertyArray = ProName;
                        }
                    }
                }

                if (viewEntity.SellPropertyValueList != null && viewEntity.SellPropertyValueList.Count > 0)
                {
                    string[] proInfoArray = null;

                    string wpInfos = string.Empty;
                    for (int i = 0; i < viewEntity.SellPropertyValueList.Count; i++)
                    {
                        wpInfos = string.Empty;
                        // Each SellProInfos is URL-decoded and split on '|', dropping empty
                        // segments. Each segment then keeps only its last two ':'-separated parts.
                        // Example: "1:2:Color:Red|3:4:Size:L" becomes "Color:Red|Size:L". A
                        // segment with no ':' is kept as it is.
                        proInfoArray = HttpUtility.UrlDecode(viewEntity.SellPropertyValueList[i].SellProInfos)
                            .Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);

                        string[] wsProInfoArr = null;
                        for (int j = 0; j < proInfoArray.Length; j++)
                        {
                            wsProInfoArr = proInfoArray[j].Split(':');
                            if (wsProInfoArr.Length >= 2)
                            {
                                wpInfos += wsProInfoArr[wsProInfoArr.Length - 2] + ":" + wsProInfoArr[wsProInfoArr.Length - 1];
                            }
                            else
                            {
                                wpInfos += proInfoArray[j];
                            }
                            wpInfos += "|";
                        }

                        wpInfos = wpInfos.TrimEnd('|');
                        viewEntity.SellPropertyValueList[i].SellProInfos = wpInfos;
                    }
                }
            }

            return viewEntity;
        }

        /// <summary>
        /// 获取拍拍销售属性
        /// </summary>
        /// <returns></returns>
        private List<PropertyItem> GetPaipaiSellProperty()
        {
            List<PropertyItem> viewEntity = null;
            string sellPropertyList = string.Empty;
            if (wbSellProperty.Document != null)
            {
                // Only the sale-property reader checks for a null Document here. The other readers
                // rely on InvokeScript catching the failure and returning "".
                sellPropertyList = InvokeScript("getPaipaiSellProperty");
            }

            if (!string.IsNullOrEmpty(sellPropertyList))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(sellPropertyList))
                {
                    viewEntity = serializer.Deserialize<List<PropertyItem>>(new JsonTextReader(sr));
                }
            }
            return viewEntity;
        }

        /// <summary>
        /// 拍拍类目属性(名称)
        /// </summary>
        private string[] GetPaipaiCustomProperty()
        {
            string jsonResult = InvokeScript("getPaiPaiCustomProperty");
            if (!string.IsNullOrEmpty(jsonResult))
            {
                // The page returns the names as one '|'-joined string. An empty result returns
                // null, not an empty array.
                return jsonResult.Split('|');
            }
            return null;
        }

        /// <summary>
        /// 拍拍类目属性值
        /// </summary>
        private List<PropertyItem> GetPaipaiCustomPropertyValue(out string allowPicProName)
        {
            allowPicProName = "";
            List<PropertyItem> viewEntity = null;
            string sellPropertyList = string.Empty;
            if (wbSellProperty.Document != null)
            {
                sellPropertyList = InvokeScript("getPaiPaiCustomPropertyValue");
            }
            if (!string.IsNullOrEmpty(sellPropertyList))
            {
                // Every backslash is doubled before parsing, so Windows paths in the returned
                // text, such as the picture paths built by InitialPaipaiCustomProperty, are read
                // as literal backslashes and not as JSON escapes.
                sellPropertyList = sellPropertyList.Replace("\\", "\\\\");

                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(sellPropertyList))
                {
                    viewEntity = serializer.Deserialize<List<PropertyItem>>(new JsonTextReader(sr));
                }
            }
            return viewEntity;
        }

        /// <summary>
        /// 销售属性内容
        /// </summary>
        /// <returns></returns>
        private List<SellPropertyItem> GetPaipaiSellPropertyValue()
        {
            List<SellPropertyItem> viewEntity = null;
            string sellPropertyList = string.Empty;
            if (wbSellProperty.Document != null)
            {
                sellPropertyList =  InvokeScript("getPaiPaiCustomPropertyContent");
            }

            if (!string.IsNullOrEmpty(sellPropertyList))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(sellPropertyList))
                {
                    viewEntity = serializer.Deserialize<List<SellPropertyItem>>(new JsonTextReader(sr));
                }
            }
            return viewEntity;
        }

        /// <summary>
        /// 显示类目之前需要加载的销售属性ViewEntity
        /// </summary>
        /// <param name="sellPropertyPaipaiViewEntity"></param>
        public void LoadSellProperty(SellPropertyPaipaiViewEntity sellPropertyPaipaiViewEntity)
        {
            // Stores the entity and resets the ready flag even when the entity is null. That way
            // GetSellPropertyViewEntity returns the stored entity until a new page completes. The
            // presenter is only asked to show the category when an entity is given.
            _sellPropertyPaipaiViewEntity = sellPropertyPaipaiViewEntity;
            _documentCompleted = false;
            if (_sellPropertyPaipaiViewEntity == null)
                return;
            SellPropertyPaipaiPresenter.OnShowSellProperty(_sellPropertyPaipaiViewEntity.SysSortId);
        }

        public void Check(string price)
        {
            // The script's return value is ignored. Any checking result is left to the page.
            InvokeScript("checkPaipaiSellProperty", new object[] { price });
        }

        /// <summary>
        /// 调用JavaScript方法
        /// </summary>
        /// <param name="scriptName"></param>
        /// <returns></returns>
        private string InvokeScript(string scriptName)
        {
            string result = string.Empty;
            object invokedResult = null;
            try
            {
                // Any exception is swallowed, including a null Document or a missing script
                // function. Those cases, and a null script result, all return "".
                invokedResult = wbSellProperty.Document.InvokeScript(scriptName);
            }
            catch
            { }
            if (invokedResult != null)
                result = invokedResult.ToString();
            return result;
        }

        /// <summary>
        /// 调用JavaScript方法
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string InvokeScript(string scriptName, object[] args)
        {
            string result = string.Empty;
            object invokedResult = null;
            try
            {
                invokedResult = wbSellProperty.Document.InvokeScript(scriptName, args);
            }
            catch
            { }
            if (invokedResult != null)
                result = invokedResult.ToString();
            return result;
        }

        /// <summary> 
        /// 获取最终属性列表 
        /// </summary> 
        /// <param name="attrList">一个商品下所有属性集合</param> 
        /// <returns></returns> 
        private string[] GetProductModelList(IList<string> attrList)
        {
            // Builds every combination of the '|'-separated values across attrList, taking the
            // lists left to right. Example: ["Red|Blue", "S|M"] gives ["Red|S", "Red|M", "Blue|S",
            // "Blue|M"]. attrList needs at least one element, because element 0 is read without a
            // check.
            string[] midAttr = attrList[0].Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < attrList.Count; i++)
            {
                midAttr = JoinPart(midAttr, attrList[i].Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries));
            }
            return midAttr;
        }

        /// <summary> 
        /// 将两部分属性实现排列组合 
        /// </summary> 
        /// <param name="part1">属性1</param> 
        /// <param name="part2">属性2</param> 
        /// <returns></returns> 
        private string[] JoinPart(string[] part1, string[] part2)
        {
            ArrayList combineArray = new ArrayList();
            for (int i1 = 0; i1 < part1.Length; i1++)
            {
                for (int i2 = 0; i2 < part2.Length; i2++)
                {
                    // The order is part1-major. If either part is empty, the result is empty, and
                    // every later join in GetProductModelList stays empty.
                    combineArray.Add(part1[i1] + "|" + part2[i2]);
                }
            }
            return combineArray.ToArray(typeof(string)) as string[];
        }
        #endregion

        #region ISellPropertyView成员

        /// <summary>
        /// 自动填价格
        /// </summary>
        public void FillPriceByMinMaxPrice(decimal minPrice, decimal maxPrice)
        {
            SellPropertyPaipaiPresenter.OnAutoFillPrice(minPrice, maxPrice);
        }

        /// <summary>
        /// 自动填价格
        /// </summary>
        public void FillPrice(decimal price)
        {
            // decimal.ToString() without arguments formats with the current culture before the
            // value reaches the presenter.
            SellPropertyPaipaiPresenter.OnAutoFillPrice(price.ToString());
        }

        /// <summary>
        ///  自动填数量
        /// </summary> 
        public void FillNums(int nums)
        {
            SellPropertyPaipaiPresenter.OnAutoFillNums(nums.ToString());
        }

        /// <summary> 
        ///  设置价格和数量状态 
        /// </summary> 
        /// <param name="enabled">true可编辑</param> 
        public void AutoChangeNumEnable(bool enabled)
        {
            SellPropertyPaipaiPresenter.OnChangePriceAndNumsEnabled(enabled);
        }

        public string FindChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Child properties are looked up by the stored category's SysSortId. Without a stored
            // entity, an empty string is returned without calling the presenter.
            if (_sellPropertyPaipaiViewEntity == null) return string.Empty;
            return SellPropertyPaipaiPresenter.GetChildProperty(_sellPropertyPaipaiViewEntity.SysSortId, parentPropertyId, parentPropertyValue);
        }

        /// <summary>
        /// Assigned from outside this control. Every Fill and AutoChange method, LoadSellProperty
        /// with a non-null entity, and FindChildProperty with a stored entity dereference it.
        /// </summary>
        public ISellPropertyPaipaiPresenter SellPropertyPaipaiPresenter { get; set; }

        #endregion
    }
}
