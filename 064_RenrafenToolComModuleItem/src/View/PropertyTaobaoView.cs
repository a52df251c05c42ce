/*
 * Hosts a category picker and a WebBrowser page for editing an item's basic properties, and passes
 * data between the page script and a presenter. LoadProperty stores the entity and calls Request.
 * Request always navigates to about:blank first and keeps the real .html address in _tmpNavUrl,
 * and DocumentCompleted then follows that address. Once the property page has loaded,
 * DocumentCompleted pushes the property list into it as JSON. The control is COM-visible and is
 * the browser's scripting object, so the page can call FindChildProperty and FindDefaultValue,
 * while GetPropertyViewEntity and Check call the page's own functions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 商品发布-基本属性UC
    /// </summary>
    [ComVisible(true)]
    public partial class PropertyTaobaoView : XtraUserControl, IPropertyTaobaoView
    {
        /// <summary>
        /// Current category and properties. LoadProperty sets the full entity, a combo change
        /// replaces it with one holding only SysSortId, and DocumentCompleted and the script
        /// callbacks read it.
        /// </summary>
        private PropertyTaobaoViewEntity _propertyTaobaoViewEntity;

        public string WBUrl
        {
            get
            {
                var tmpUrl = wbProperty.Url == null ? "" : wbProperty.Url.ToString();
                if (string.IsNullOrEmpty(tmpUrl))
                {
                    return "";
                }
                return tmpUrl;
            }
        }

        /// <summary>
        /// Last non-null completion arguments, reused when DocumentCompleted is called with null.
        /// </summary>
        WebBrowserDocumentCompletedEventArgs _e;
        /// <summary>
        /// Pending page address saved by Request while the browser first loads about:blank; empty
        /// when nothing is pending.
        /// </summary>
        private string _tmpNavUrl = string.Empty;

        public PropertyTaobaoView()
        {
            InitializeComponent();
            // Lets script in the loaded page call this control's public methods, such as
            // FindChildProperty and FindDefaultValue.
            this.wbProperty.ObjectForScripting = this;
            wbProperty.ScriptErrorsSuppressed = true;
            wbProperty.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbProperty_DocumentCompleted);//注册文档加载完成的事件;;;
            wbProperty.Navigating += new WebBrowserNavigatingEventHandler(wbProperty_Navigating);//加载进度显示;;;
            Disposed += new EventHandler(PropertyTaobaoUCL_Disposed);
            this.btnSelectSort.Click += new EventHandler(btnSelectSort_Click);
        }

        void btnSelectSort_Click(object sender, EventArgs e)
        {
            this.PropertyTaobaoPresenter.OnSelectSort();
        }

        /// <summary>
        /// 设置UCL为空的时候，释放掉里面的所有对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PropertyTaobaoUCL_Disposed(object sender, EventArgs e)
        {
            // Disposes the browser only if it is not already disposed or disposing, then drops the
            // reference.
            if (wbProperty != null && !wbProperty.IsDisposed && !wbProperty.Disposing)
            {
                wbProperty.Dispose();
            }
            wbProperty = null;
        }

        void wbProperty_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // about:blank and "javascript:;" are skipped, so the blank step in Request and script
            // pseudo-links do not show the loading label.
            if (e.Url != null
              && e.Url.ToString() != "about:blank" && e.Url.ToString() != "javascript:;")
            {
                this.lblLoading.Visible = true;
            }
        }

        void wbProperty_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // With null arguments the stored arguments are used; if none are stored yet, nothing
            // happens.
            if (e == null && _e == null)
            {
                return;
            }

            if (e != null)
            {
                _e = e;
            }
            else
            {
                e = _e;
            }

            // Three cases: a null or blank.html address only hides the label, about:blank with a
            // pending address starts the second step of Request, and any other page is treated as
            // the property page.
            if (e.Url == null || e.Url.ToString().IndexOf("blank.html") >= 0)//空白页
            {
                this.lblLoading.Visible = false;
            }
            else if (e.Url.OriginalString == "about:blank" && !string.IsNullOrEmpty(_tmpNavUrl))
            {
                // The pending address is cleared before navigating, so the next about:blank
                // completion does not navigate again.
                var tmpUrl = _tmpNavUrl;
                _tmpNavUrl = string.Empty;
                wbProperty.Navigate(tmpUrl);
            }
            else
            {
                #region 加载类目属性展示页

                //只有在只,在类目属性展示页面,加载出来属性不为空的情况下才可以为类目属性展示页面加载上数据
                if (_propertyTaobaoViewEntity != null && _propertyTaobaoViewEntity.PropertyList != null && _propertyTaobaoViewEntity.PropertyList.Count > 0 && e.Url != null && e.Url.ToString().EndsWith(".html"))
                {
                    // Example: after LoadProperty with category 12 and three properties, the .html
                    // page completes, and the three items go to the page function
                    // intialBasicProperty as one JSON array. An entity set by a combo change has
                    // no list, so nothing is passed.
                    var serializer = new JsonSerializer();

                    var sb = new StringBuilder();

                    using (TextWriter writer = new StringWriter(sb))
                    {
                        //将数据对象序列化json字符串
                        serializer.Serialize(writer, _propertyTaobaoViewEntity.PropertyList);
                    }
                    this.InvokeScript("intialBasicProperty", new object[] { sb.ToString() });
                }

                #endregion

                this.lblLoading.Visible = false;
            }
        }

        /// <summary>
        /// 根据父属性ID和值找到子属性集合。
        /// 提供被加载到webbrowser里的js代码使用。
        /// </summary>
        /// <param name="parentPropertyId"></param>
        /// <returns></returns>
        public string FindChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Called from page script; returns an empty string until an entity exists, otherwise
            // the presenter answers for the current category.
            if (_propertyTaobaoViewEntity == null)
            {
                return string.Empty;
            }

            return this.PropertyTaobaoPresenter.GetChildProperty(_propertyTaobaoViewEntity.SysSortId, parentPropertyId, parentPropertyValue);
        }

        #region 根据宝贝类目的ID和用户的属性值,返回默认值用于默认选中

        /// <summary>
        /// 根据宝贝类目的ID和用户的属性值,返回默认值用于默认选中, 提供被加载到webbrowser里的js代码使用
        /// </summary>
        /// <param name="propertyId">属性ID</param>
        /// <param name="value">属性值</param>
        /// <returns>属性ID:默认值,/属性ID1:默认值1#默认值ID2,...</returns>
        public string FindDefaultValue(string propertyId, string value)
        {
            if (_propertyTaobaoViewEntity == null)
            {
                return string.Empty;
            }
            return this.PropertyTaobaoPresenter.GetDefaultValue(_propertyTaobaoViewEntity.SysSortId, propertyId, value);
        }

        #endregion

        private void cobSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only while the handler is attached, which ShowNewSysSysSort and LoadProperty
            // manage. The new entity carries just the category, so any property list loaded before
            // is dropped.
            var sysSortId = DataConvert.ToInt(cobSort.SelectedValue);

            _propertyTaobaoViewEntity = new PropertyTaobaoViewEntity();
            _propertyTaobaoViewEntity.SysSortId = sysSortId;

            this.PropertyTaobaoPresenter.OnChangeSysSort(sysSortId);
        }

        /// <summary>
        /// Any exception, including one from a null Document or a missing script function, is
        /// swallowed and yields an empty string; a non-null return is converted with ToString.
        /// </summary>
        private string InvokeScript(string scriptName)
        {
            var result = string.Empty;
            object obj = null;
            try
            {
                obj = wbProperty.Document.InvokeScript(scriptName);
            }
            catch { }
            if (obj != null)
            {
                result = obj.ToString();
            }

            return result;
        }

        private string InvokeScript(string scriptName, object[] args)
        {
            var result = string.Empty;
            object obj = null;
            try
            {
                obj = wbProperty.Document.InvokeScript(scriptName, args);
            }
            catch { }
            if (obj != null)
            {
                result = obj.ToString();
            }

            return result;
        }

        #region IPropertyTaobaoView 成员

        public IPropertyTaobaoPresenter PropertyTaobaoPresenter { get; set; }

        public void Request(string url)
        {
            // Every request goes through about:blank. Only an .html address is kept as pending, so
            // a non-empty address with another ending stops at the blank page.
            var blankUrl = "about:blank";

            if (string.IsNullOrEmpty(url))
            {
                url = blankUrl;//设置为和IE地址栏一样
            }

            // Clearing first drops any pending address from an earlier call that has not been
            // followed yet.
            _tmpNavUrl = string.Empty;//总是先清空

            //如果不是空白页就要等待完全加载
            if (url != blankUrl && url.EndsWith(".html"))
            {
                this.lblLoading.Visible = true;
                _tmpNavUrl = url;//不是空白页都应该要有后续的导航地址
            }

            //反正先导航到blank页
            wbProperty.Navigate(blankUrl);
        }

        /// <summary>
        /// 给本控件绑定一个新建立的类目.
        /// 给下拉框增加一个类目
        /// </summary>
        public void ShowNewSysSysSort(Bean bean)
        {
            if (bean == null || DataConvert.ToString(cobSort.SelectedValue).Equals(bean.Value))
            {
                return;
            }
            // The handler is detached while the list changes, so rebinding does not report
            // in-between selections to the presenter.
            cobSort.SelectedIndexChanged -= new EventHandler(cobSort_SelectedIndexChanged);
            IList<Bean> dsvalues = null;
            if (cobSort.DataSource is IList<Bean>)
            {
                dsvalues = (cobSort.DataSource as IList<Bean>);
                foreach (var dsvalue in dsvalues)
                {
                    // For a category already listed, the selection is reset and the handler
                    // reattached before selecting, so the presenter hears only this change.
                    if (dsvalue.Value.Equals(bean.Value))
                    {
                        cobSort.SelectedIndex = -1;
                        cobSort.SelectedIndexChanged += new EventHandler(cobSort_SelectedIndexChanged);
                        cobSort.SelectedValue = bean.Value;
                        return;
                    }
                }
                // New categories go to the top of the existing list, which is edited in place.
                dsvalues.Insert(0, bean);
            }
            else
            {
                dsvalues = new List<Bean>();
                dsvalues.Add(bean);
            }
            // Clearing DataSource first makes the combo rebind even when dsvalues is the list it
            // already holds.
            cobSort.DataSource = null;
            cobSort.DataSource = dsvalues;
            cobSort.DisplayMember = "Name";
            cobSort.ValueMember = "Value";
            // After rebinding, the combo may select index 0, the bean just inserted. Resetting to
            // -1 makes setting SelectedValue change the index, so the reattached handler is
            // raised.
            cobSort.SelectedIndex = -1;
            cobSort.SelectedIndexChanged += new EventHandler(cobSort_SelectedIndexChanged);
            cobSort.SelectedValue = bean.Value;
        }

        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            // The returned entity is new: it copies only SysSortId and takes its properties from
            // the page's getBasicProperty result.
            var viewEntity = new PropertyTaobaoViewEntity();
            if (_propertyTaobaoViewEntity != null)
            {
                viewEntity.SysSortId = _propertyTaobaoViewEntity.SysSortId;
            }

            var json = string.Empty;
            if (wbProperty.Document != null)
            {
                json = this.InvokeScript("getBasicProperty");
            }

            // An empty result, from a missing document, a missing function or an exception, leaves
            // PropertyList at the new entity's default; otherwise the text is read as a JSON list
            // of PropertyItem.
            if (!string.IsNullOrEmpty(json))
            {
                var serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(json))
                {
                    viewEntity.PropertyList = serializer.Deserialize<List<PropertyItem>>(new JsonTextReader(sr));
                }
            }

            return viewEntity;
        }

        public void LoadProperty(PropertyTaobaoViewEntity propertyTaobaoViewEntity)
        {
            if (propertyTaobaoViewEntity == null)
            {
                return;
            }

            // 没有类目的商品不沿用上一个商品的类目（否则再选同一个类目会被当作没有改变）
            if (propertyTaobaoViewEntity.SysSortId <= 0)
            {
                // Resetting with the handler detached clears the previous item's category without
                // telling the presenter, so picking that category again later still counts as a
                // change.
                cobSort.SelectedIndexChanged -= new EventHandler(cobSort_SelectedIndexChanged);
                cobSort.SelectedIndex = -1;
                cobSort.SelectedIndexChanged += new EventHandler(cobSort_SelectedIndexChanged);
            }

            //加载类目
            this.PropertyTaobaoPresenter.OnShowSysSort(propertyTaobaoViewEntity.SysSortId);

            // Stored before Request so that DocumentCompleted finds the property list when the
            // page loads.
            _propertyTaobaoViewEntity = propertyTaobaoViewEntity;

            var url = string.Empty;
            if (propertyTaobaoViewEntity.SysSortId <= 0)
            {
                url = "about:blank";
            }
            else
            {
                // A category of 0 or below gets the blank page; otherwise ToolServer.ProductData
                // gives the category's Taobao property page address.
                url = ToolServer.ProductData.GetSortPropertyUrl(propertyTaobaoViewEntity.SysSortId, PropertyTypeEnum.Taobao);
            }
            this.Request(url);
        }

        #endregion

        public void Check()
        {
            // The script's result and any script error are ignored.
            this.InvokeScript("checkBasicProperty");
        }

        #region  DrawItem

        private void cobSort_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo is owner-drawn, so this handler paints every item; an empty list or index
            // -1 draws nothing.
            if (cobSort.Items.Count <= 0 || e.Index < 0)
            {
                return;

            }
            e.DrawBackground();
            e.Graphics.DrawString(cobSort.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The highlighted entry's full text appears at the item's right edge, shifted down
                // by the combo height because the list opens below the combo. For example, a
                // height of 22 and an item at Y 16 with height 16 put the tip at Y 54.
                this.fullNameToolTip.Show(cobSort.Items[e.Index].ToString(), cobSort, e.Bounds.X + e.Bounds.Width, cobSort.Height + e.Bounds.Y + e.Bounds.Height);
            }
            else
            {
                this.fullNameToolTip.Hide(cobSort);
            }
            e.DrawFocusRectangle();
        }

        private void cobSort_DropDownClosed(object sender, EventArgs e)
        {
            // Removes a tooltip left over from the last highlighted item.
            this.fullNameToolTip.Hide(cobSort);
        }

        #endregion
    }
}
