/*
 * Shows a sort-specific HTML property form in an embedded WebBrowser, next to a combo box for
 * choosing the sort. LoadProperty stores the entity and builds the sort's URL. Request then loads
 * about:blank first and queues the real .html page, which the completion handler opens next. When
 * that page finishes loading, the stored PropertyList is serialized to JSON and passed to the
 * page's script. The page calls back into the public Find methods through ObjectForScripting, and
 * GetPropertyViewEntity reads the edited values back as JSON. The stored entity is shared state:
 * LoadProperty sets it, a combo change replaces it, and the loaders read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autofac;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace Renrafen.Tool.ComModule.Item.View
{

    public class ListItem
    {
        /// <summary>
        /// Both fields start as empty strings, so the properties return "" rather than null until
        /// set.
        /// </summary>
        private string name = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string values = string.Empty;

        public string Values
        {
            get { return values; }
            set { values = value; }
        }

        public ListItem(string name, string values)
        {
            this.name = name;
            Values = values;
        }
    }

    /// <summary>
    /// Script in the hosted page can only call this control's public members, such as
    /// FindChildProperty, because the control is COM-visible and set as ObjectForScripting.
    /// </summary>
    [ComVisible(true)]
    public class PropertyPaipaiView : DevExpress.XtraEditors.XtraUserControl, IPropertyPaipaiView, IViewBase
    {
        /// <summary>
        /// LoadProperty replaces this with the full entity, and a combo change replaces it with one
        /// holding only SysSortId; DocumentCompleted and both Find methods read it.
        /// </summary>
        private PropertyPaipaiViewEntity _propertyPaipaiViewEntity;
        /// <summary>
        /// Keeps the last non-null completion arguments, so the handler can be run with null and
        /// reuse them.
        /// </summary>
        private WebBrowserDocumentCompletedEventArgs _e;
        private System.ComponentModel.IContainer components;
        private WebBrowser wbProperty;
        private LabelControl lblLoading;
        private SimpleButton btnSelectSort;
        private ComboBox cobSort;
        private ToolTip fullNameToolTip;
        #region  公开属性 对应拍拍的 url

        public String WBUrl
        {
            get
            {
                var url = wbProperty.Url == null ? string.Empty : wbProperty.Url.ToString();
                // Gives an empty string instead of null when the browser has no URL yet.
                return string.IsNullOrEmpty(url) ? "" : url;
            }
        }

        #endregion

        #region 视图初始化

        /// <summary>
        /// Holds the real page URL that Request queues while the browser first loads about:blank;
        /// DocumentCompleted empties it when it navigates there.
        /// </summary>
        private string _tmpNavUrl = string.Empty;

        public PropertyPaipaiView()
        {
            InitializeComponent();
            // This is set in the constructor, before any page loads, so page script can reach the
            // Find methods from the first document.
            wbProperty.ObjectForScripting = this;
            wbProperty.ScriptErrorsSuppressed = true;
            wbProperty.DocumentCompleted += wbProperty_DocumentCompleted;
            wbProperty.Navigating += wbProperty_Navigating;
            this.Disposed += PropertyPaipaiUCL_Disposed;
            btnSelectSort.Click += btnSelectSort_Click;
        }

        private void btnSelectSort_Click(object sender, EventArgs e)
        {
            PropertyPaipaiPresenter.OnSelectSort();
        }

        private void PropertyPaipaiUCL_Disposed(object sender, EventArgs e)
        {

            // The check stops a second Dispose on a browser that is already being torn down; the
            // field is then nulled whatever happened.
            if (wbProperty != null && !wbProperty.IsDisposed && !wbProperty.Disposing)
            {
                wbProperty.Dispose();
            }
            wbProperty = null;
        }

        private void wbProperty_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Only real navigations show the loading overlay; the about:blank step and
            // javascript:; links would otherwise flash it.
            if (e.Url != null && e.Url.ToString() != "about:blank" && e.Url.ToString() != "javascript:;")
            {
                lblLoading.Visible = true;
            }
        }

        private void wbProperty_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // With neither current nor remembered arguments there is no URL to act on.
            if (e == null && _e == null) return;
            if (e != null)
            {
                _e = e;
            }
            else
            {
                e = _e;
            }
            if (e.Url == null || e.Url.ToString().IndexOf("blank.html") >= 0)
            {
                lblLoading.Visible = false;
                return;
            }
            // This is the second step of Request. Clearing the queue before navigating stops the
            // next completion from looping. For example, Request("a/5.html") loads about:blank,
            // completes here, loads a/5.html, and that completion seeds the form.
            if (e.Url.OriginalString == "about:blank" && !string.IsNullOrEmpty(_tmpNavUrl))
            {
                var url = _tmpNavUrl;
                _tmpNavUrl = string.Empty;
                wbProperty.Navigate(url);
                return;
            }
            // Only a .html page with at least one stored property is seeded. After a combo change
            // the entity has no PropertyList, so the page opens empty.
            if (_propertyPaipaiViewEntity != null && _propertyPaipaiViewEntity.PropertyList != null && _propertyPaipaiViewEntity.PropertyList.Count > 0 && e.Url != null && e.Url.ToString().EndsWith(".html"))
            {
                JsonSerializer serializer = new JsonSerializer();
                StringBuilder sb = new StringBuilder();
                TextWriter writer = new StringWriter(sb);
                serializer.Serialize(writer, _propertyPaipaiViewEntity.PropertyList);
           
                // The whole list goes to the page's intialBasicProperty as one JSON string
                // argument.
                InvokeScript("intialBasicProperty", new object[] { sb.ToString()} );
            }
            lblLoading.Visible = false;
        }

        /// <summary>
        /// 根据id和value 反射子属性
        /// </summary>
        /// <returns></returns>
        public string FindChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Page script calls this; with no entity loaded it returns "" instead of asking the
            // presenter.
            if (_propertyPaipaiViewEntity == null) return string.Empty;
            return PropertyPaipaiPresenter.GetChildProperty(_propertyPaipaiViewEntity.SysSortId, parentPropertyId, parentPropertyValue);
        }

        public string FindDefaultValue(string propertyId, string value)
        {
            if (_propertyPaipaiViewEntity == null) return string.Empty;
            return PropertyPaipaiPresenter.GetDefaultValue(_propertyPaipaiViewEntity.SysSortId, propertyId, value);
        }
     

        private void cobSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new entity is built here, so values loaded for the previous sort are dropped
            // before the presenter is told.
            int sysSortId = DataConvert.ToInt(cobSort.SelectedValue);
            _propertyPaipaiViewEntity = new PropertyPaipaiViewEntity { SysSortId = sysSortId };
            PropertyPaipaiPresenter.OnChangeSysSort(sysSortId);
        }

        /// <summary>
        /// Any script error is swallowed; a missing function, an exception or a null result all
        /// give "". The overload with arguments behaves the same way.
        /// </summary>
        private string InvokeScript(string scriptName)
        {
            var result = string.Empty;
            Object obj = null;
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
            Object obj = null;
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

        #endregion
 
        #region IPropertyPaipaiView Members

        public IPropertyPaipaiPresenter PropertyPaipaiPresenter { get; set; }

        /// <summary>
        /// 请求url
        /// </summary>
        /// <param name="url"></param>
        public void Request(string url)
        {
            const string blankUrl = "about:blank";
            // Null or empty input becomes about:blank. Only a .html URL is queued, and the browser
            // always loads about:blank first.
            if (string.IsNullOrEmpty(url)) url = blankUrl;
            _tmpNavUrl = string.Empty;
            if (url != blankUrl && url.EndsWith(".html"))
            {
                lblLoading.Visible = true;
                _tmpNavUrl = url;
            }
            wbProperty.Navigate(blankUrl);
        }



        public void ShowNewSysSysSort(Bean bean)
        {
            // Nothing happens when the bean is null or already selected.
            if (bean == null || DataConvert.ToString(cobSort.SelectedValue).Equals(bean.Value)) return;
            IList<Bean> list = null;
            // The handler is detached so that rebinding and the -1 reset do not raise a sort
            // change with a passing value. It is attached again just before the final
            // SelectedValue, so that assignment does raise one.
            cobSort.SelectedIndexChanged -= cobSort_SelectedIndexChanged;
            if (cobSort.DataSource is IList<Bean>)
            {
                list = cobSort.DataSource as IList<Bean>;
                foreach (var item in list)
                {
                    if (item.Value.Equals(bean.Value))
                        {
                            // Resetting to -1 makes the next SelectedValue assignment a real
                            // change, so the reattached handler fires even for the current item.
                            cobSort.SelectedIndex = -1;
                            cobSort.SelectedIndexChanged += cobSort_SelectedIndexChanged;
                            cobSort.SelectedValue = bean.Value;
                            return; //已经选择好的分类，那么无需处理
                        }
                }
                //以下操作，都是切到另外一个分类了，所以这里就是在集合中添加新分类。。
                list.Insert(0, bean);
            }
            else
            {
                // When no list of beans is bound, the combo is rebuilt with this bean only.
                list = new List<Bean>();
                list.Add(bean);
            }
           
            // Setting DataSource to null first makes the combo rebind to the same list instance
            // after the insert.
            cobSort.DataSource = null;
            cobSort.DataSource = list;
            cobSort.DisplayMember = "Name";
            cobSort.ValueMember = "Value";
            cobSort.SelectedIndex = -1;
            cobSort.SelectedIndexChanged += cobSort_SelectedIndexChanged;
           cobSort.SelectedValue = bean.Value; //没有改动时就修改不了了吧 - -~  所以在用之前，赋为空 -1 等。。。
        }

        /// <summary>
        /// 获取值实体
        /// </summary>
        public PropertyPaipaiViewEntity GetPropertyViewEntity()
        {
            var propertyPaipaiViewEntity = new PropertyPaipaiViewEntity();
            // Only the sort id is copied; the property list always comes from the page, so it
            // stays null if the script returns nothing.
            if(_propertyPaipaiViewEntity!=null)propertyPaipaiViewEntity.SysSortId = _propertyPaipaiViewEntity.SysSortId;
            var json = string.Empty;
            if (wbProperty.Document != null)
            {
                json = InvokeScript("getBasicProperty");
            }
            if (!string.IsNullOrEmpty(json))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader sr = new StringReader(json))
                {
                    List<PropertyItem>  list = serializer.Deserialize(new Newtonsoft.Json.JsonTextReader(sr),
                                                                      typeof(List<PropertyItem>)) as List<PropertyItem>;
                    propertyPaipaiViewEntity.PropertyList = list;
                }
            }
            return propertyPaipaiViewEntity;
        }

        public void Check()
        {
            // Runs the page's own validation; its return value is ignored.
            InvokeScript("checkBasicProperty");
        }

       
        public void LoadProperty(PropertyPaipaiViewEntity propertyPaipaiViewEntity)
        {
            if (propertyPaipaiViewEntity == null) return;
            // The entity is stored after the presenter call, so it overwrites any entity created
            // by a combo change that happens during that call.
            PropertyPaipaiPresenter.OnShowSysSort(propertyPaipaiViewEntity.SysSortId);
            _propertyPaipaiViewEntity = propertyPaipaiViewEntity;
            var url = string.Empty;
            // A sort id of zero or less means no sort, so the browser shows a blank page.
            if (propertyPaipaiViewEntity.SysSortId <= 0)
            {
                url = "about:blank";
            }
            else
            {
                url = ToolServer.ProductData.GetSortPropertyUrl(propertyPaipaiViewEntity.SysSortId, PropertyTypeEnum.Paipai);
            }
            Request(url);
        }

        #endregion

        private void cobSort_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the edit area is drawn with nothing selected, so nothing is drawn
            // then.
            if (cobSort.Items.Count > 0 && Convert.ToInt32(e.Index) >= 0)
            {
                e.DrawBackground();
                e.Graphics.DrawString(cobSort.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // For the highlighted item, a tooltip shows its full text just past the right
                    // edge of the item's bounds.
                    fullNameToolTip.Show(cobSort.Items[e.Index].ToString(), cobSort, e.Bounds.X + e.Bounds.Width, cobSort.Height + e.Bounds.Y + e.Bounds.Height);
                }
                else
                {
                    fullNameToolTip.Hide(cobSort);
                }
                e.DrawFocusRectangle();
            }
        }

        private void cobSort_DropDownClosed(object sender, EventArgs e)
        {
            // Hiding the tooltip here stops it from staying on screen after the list closes.
            fullNameToolTip.Hide(cobSort);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SelectedIndexChanged is not wired here; only ShowNewSysSysSort attaches it, so the first
        /// data binding raises no sort change.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            wbProperty = new WebBrowser();
            lblLoading = new LabelControl();
            btnSelectSort = new SimpleButton();
            cobSort = new ComboBox();
            fullNameToolTip = new ToolTip(components);
            SuspendLayout();
            // 
            // wbProperty
            // 
            wbProperty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            wbProperty.Location = new Point(3, 33);
            wbProperty.MinimumSize = new Size(20, 20);
            wbProperty.Name = "wbProperty";
            wbProperty.Size = new Size(221, 253);
            wbProperty.TabIndex = 0;
            // 
            // lblLoading
            // 
            lblLoading.Appearance.BackColor = Color.White;
            lblLoading.Appearance.Options.UseBackColor = true;
            lblLoading.Dock = DockStyle.Fill;
            lblLoading.Location = new Point(0, 0);
            lblLoading.Name = "lblLoading";
            lblLoading.Size = new Size(88, 14);
            lblLoading.TabIndex = 3;
            lblLoading.Text = "正在加载属性....";
            lblLoading.Visible = false;
            // 
            // btnSelectSort
            // 
            btnSelectSort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectSort.Location = new Point(184, 6);
            btnSelectSort.Name = "btnSelectSort";
            btnSelectSort.Size = new Size(40, 21);
            btnSelectSort.TabIndex = 7;
            btnSelectSort.Text = "选择";
            // 
            // cobSort
            // 
            cobSort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cobSort.DrawMode = DrawMode.OwnerDrawFixed;
            cobSort.DropDownStyle = ComboBoxStyle.DropDownList;
            cobSort.FormattingEnabled = true;
            cobSort.ImeMode = ImeMode.KatakanaHalf;
            cobSort.Location = new Point(3, 7);
            cobSort.Name = "cobSort";
            cobSort.Size = new Size(178, 22);
            cobSort.TabIndex = 6;
            cobSort.DrawItem += cobSort_DrawItem;
            cobSort.DropDownClosed += cobSort_DropDownClosed;
            // 
            // PropertyPaipaiView
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(btnSelectSort);
            Controls.Add(cobSort);
            Controls.Add(wbProperty);
            Controls.Add(lblLoading);
            Name = "PropertyPaipaiView";
            Size = new Size(231, 289);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
