// Stand-in for DevExpress 8.2 (DevExpress.XtraTab.XtraTabControl) on the WinForms tab control.
// TabPages holds every page, shown or hidden (PageVisible); SelectedTabPage selects a page, also
// one that is added later; SelectedPageChanged follows the selection; ShowTabHeader = False hides
// the headers; with HeaderButtons Close (and a show mode other than Never) the selected header
// carries a close mark that raises CloseButtonClick; CalcHitInfo tells which header is at a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>Buttons in the tab header area.</summary>
    [Flags]
    public enum TabButtons
    {
        None = 0,
        Close = 1,
        Default = 2
    }

    /// <summary>When the header buttons show.</summary>
    public enum TabButtonShowMode
    {
        Default,
        Never,
        WhenNeeded
    }

    /// <summary>Where the page headers are.</summary>
    public enum TabHeaderLocation
    {
        Top,
        Right
    }

    /// <summary>Which way the header text runs.</summary>
    public enum TabOrientation
    {
        Horizontal
    }

    /// <summary>Arguments of SelectedPageChanged: the page left and the page selected.</summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            this.PrevPage = prevPage;
            this.Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab control.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private const int CloseMarkSize = 8;

        private readonly XtraTabPageCollection pages;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private XtraTabPage pendingSelection;
        private XtraTabPage lastSelected;
        private bool showingPages;
        private TabButtons headerButtons = TabButtons.Default;
        private TabButtonShowMode headerButtonsShowMode;
        private DefaultBoolean showTabHeader;
        private DefaultBoolean headerAutoFill;
        private TabHeaderLocation headerLocation;
        private ImageList pageImages;

        public XtraTabControl()
        {
            this.pages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>Raised when the close mark of the selected page header is clicked.</summary>
        public event EventHandler CloseButtonClick;

        /// <summary>All pages, shown or hidden.</summary>
        public new XtraTabPageCollection TabPages
        {
            get { return this.pages; }
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        public BorderStyles BorderStyle { get; set; }

        public TabOrientation HeaderOrientation { get; set; }

        public DefaultBoolean ShowHeaderFocus { get; set; }

        [Browsable(false)]
        public XtraTabPage SelectedTabPage
        {
            get { return this.SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && base.TabPages.Contains(value))
                {
                    this.pendingSelection = null;
                    this.SelectedTab = value;
                }
                else
                {
                    // Not shown yet: selected once it is.
                    this.pendingSelection = value;
                }
            }
        }

        /// <summary>The index in TabPages of the selected page.</summary>
        [Browsable(false)]
        public int SelectedTabPageIndex
        {
            get { return this.pages.IndexOf(this.SelectedTabPage); }
            set { this.SelectedTabPage = value >= 0 && value < this.pages.Count ? this.pages[value] : null; }
        }

        public TabButtons HeaderButtons
        {
            get { return this.headerButtons; }
            set { this.headerButtons = value; this.UpdateHeaderPainting(); }
        }

        public TabButtonShowMode HeaderButtonsShowMode
        {
            get { return this.headerButtonsShowMode; }
            set { this.headerButtonsShowMode = value; this.UpdateHeaderPainting(); }
        }

        /// <summary>False hides the page headers; the selected page then fills the control.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return this.showTabHeader; }
            set
            {
                this.showTabHeader = value;
                this.FitPages();
                this.Invalidate();
            }
        }

        /// <summary>True stretches the headers over the whole header row.</summary>
        public DefaultBoolean HeaderAutoFill
        {
            get { return this.headerAutoFill; }
            set
            {
                this.headerAutoFill = value;
                this.SizeMode = value == DefaultBoolean.True ? TabSizeMode.FillToRight : TabSizeMode.Normal;
            }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return this.headerLocation; }
            set
            {
                this.headerLocation = value;
                if (value == TabHeaderLocation.Right)
                {
                    this.Multiline = true;
                    this.Alignment = TabAlignment.Right;
                }
                else
                {
                    this.Alignment = TabAlignment.Top;
                }
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return this.showTabHeader == DefaultBoolean.False ? this.ClientRectangle : base.DisplayRectangle; }
        }

        /// <summary>What is at <paramref name="point"/> (client coordinates): a page header or not.</summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            if (this.showTabHeader != DefaultBoolean.False)
            {
                for (int i = 0; i < base.TabPages.Count; i++)
                {
                    if (this.GetTabRect(i).Contains(point))
                    {
                        return new XtraTabHitInfo(XtraTabHitTest.PageHeader, base.TabPages[i] as XtraTabPage);
                    }
                }
            }
            return new XtraTabHitInfo(XtraTabHitTest.None, null);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Puts a page into the shown pages or takes it out, as its PageVisible says.</summary>
        internal void ShowPage(XtraTabPage page)
        {
            bool shown = base.TabPages.Contains(page);
            bool wanted = page.PageVisible && this.pages.Contains(page);
            if (shown == wanted)
            {
                return;
            }
            this.showingPages = true;
            try
            {
                if (wanted)
                {
                    int index = 0;
                    foreach (XtraTabPage other in this.pages)
                    {
                        if (other == page)
                        {
                            break;
                        }
                        if (base.TabPages.Contains(other))
                        {
                            index++;
                        }
                    }
                    // While its last page is being removed, Mono's TabControl still holds the old
                    // selected index, and SelectedTab would read past the pages.
                    TabPage selected = this.SelectedIndex < base.TabPages.Count ? this.SelectedTab : null;
                    base.TabPages.Insert(index, page);
                    if (selected != null && this.SelectedTab != selected)
                    {
                        // Some WinForms versions keep the old selected index while the pages move.
                        this.SelectedTab = selected;
                    }
                    this.ShowPageImage(page);
                }
                else
                {
                    int selectedIndex = base.TabPages.IndexOf(page) == this.SelectedIndex ? this.SelectedIndex : -1;
                    base.TabPages.Remove(page);
                    if (this.SelectedIndex < 0 && base.TabPages.Count > 0)
                    {
                        // When its last page goes, Mono's TabControl leaves unselected (and unshown) a page
                        // that came in meanwhile, from ControlRemoved.
                        this.SelectedIndex = 0;
                    }
                    else if (selectedIndex >= 0 && this.SelectedIndex == selectedIndex)
                    {
                        // When the selected page that is not the last goes, Mono's TabControl keeps the
                        // selected index and leaves unshown the page that moves into it.
                        this.SelectedIndex = -1;
                        this.SelectedIndex = selectedIndex;
                    }
                }
            }
            finally
            {
                this.showingPages = false;
            }
            if (wanted && page == this.pendingSelection)
            {
                this.pendingSelection = null;
                this.SelectedTab = page;
            }
        }

        /// <summary>Shows a page's Image in its header.</summary>
        internal void ShowPageImage(XtraTabPage page)
        {
            if (page.Image == null)
            {
                if (this.pageImages != null && !string.IsNullOrEmpty(page.ImageKey))
                {
                    page.ImageKey = string.Empty;
                }
                return;
            }
            if (this.pageImages == null)
            {
                this.pageImages = new ImageList();
                this.pageImages.ColorDepth = ColorDepth.Depth32Bit;
                this.pageImages.ImageSize = new Size(16, 16);
                this.ImageList = this.pageImages;
            }
            string key = "page" + page.GetHashCode();
            this.pageImages.Images.RemoveByKey(key);
            this.pageImages.Images.Add(key, page.Image);
            page.ImageKey = key;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (!this.showingPages && page != null && !this.pages.Contains(page))
            {
                // Added through Controls: a page of this control all the same.
                this.pages.AddShown(page);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            XtraTabPage page = e.Control as XtraTabPage;
            if (!this.showingPages && page != null && this.pages.Contains(page))
            {
                // Removed through Controls or disposed: no longer a page of this control.
                this.pages.Forget(page);
            }
            base.OnControlRemoved(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = this.SelectedTabPage;
            if (page == this.lastSelected)
            {
                return;
            }
            XtraTabPage previous = this.lastSelected;
            this.lastSelected = page;
            if (page != null)
            {
                TabPageChangedEventHandler handler = this.SelectedPageChanged;
                if (handler != null)
                {
                    handler(this, new TabPageChangedEventArgs(previous, page));
                }
            }
            if (this.ShowsCloseMark)
            {
                this.Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.FitPages();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= base.TabPages.Count)
            {
                return;
            }
            TabPage page = base.TabPages[e.Index];
            bool selected = e.Index == this.SelectedIndex;
            Rectangle bounds = e.Bounds;
            using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            int x = bounds.X + 4;
            if (this.ImageList != null && !string.IsNullOrEmpty(page.ImageKey) && this.ImageList.Images.ContainsKey(page.ImageKey))
            {
                Image image = this.ImageList.Images[page.ImageKey];
                e.Graphics.DrawImage(image, x, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 2;
            }
            Rectangle textArea = new Rectangle(x, bounds.Y, bounds.Right - x - CloseMarkSize - 6, bounds.Height);
            TextRenderer.DrawText(e.Graphics, page.Text, this.Font, textArea, SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            if (selected)
            {
                Rectangle mark = this.CloseMarkBounds(e.Index);
                e.Graphics.DrawLine(SystemPens.ControlText, mark.Left, mark.Top, mark.Right, mark.Bottom);
                e.Graphics.DrawLine(SystemPens.ControlText, mark.Left, mark.Bottom, mark.Right, mark.Top);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int index = this.SelectedIndex;
            if (e.Button == MouseButtons.Left && this.ShowsCloseMark && index >= 0)
            {
                Rectangle mark = this.CloseMarkBounds(index);
                mark.Inflate(3, 3);
                if (mark.Contains(e.Location))
                {
                    EventHandler handler = this.CloseButtonClick;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        private bool ShowsCloseMark
        {
            get
            {
                return (this.headerButtons & TabButtons.Close) != 0
                    && this.headerButtonsShowMode != TabButtonShowMode.Never
                    && this.showTabHeader != DefaultBoolean.False;
            }
        }

        private Rectangle CloseMarkBounds(int index)
        {
            Rectangle header = this.GetTabRect(index);
            return new Rectangle(header.Right - CloseMarkSize - 5, header.Y + (header.Height - CloseMarkSize) / 2, CloseMarkSize, CloseMarkSize);
        }

        /// <summary>Headers are drawn here while they carry a close mark, and by WinForms otherwise.</summary>
        private void UpdateHeaderPainting()
        {
            if (this.ShowsCloseMark)
            {
                this.DrawMode = TabDrawMode.OwnerDrawFixed;
                this.Padding = new Point(6 + CloseMarkSize, 3);
            }
            else
            {
                this.DrawMode = TabDrawMode.Normal;
                this.Padding = new Point(6, 3);
            }
            this.Invalidate();
        }

        /// <summary>Sizes the shown pages to the page area (all of the control while the headers are hidden).</summary>
        private void FitPages()
        {
            Rectangle area = this.DisplayRectangle;
            foreach (TabPage page in base.TabPages)
            {
                page.Bounds = area;
            }
        }
    }

    /// <summary>The pages of an XtraTabControl, shown or hidden.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        private readonly List<XtraTabPage> list = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return this.list[index]; }
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage();
            page.Text = text;
            this.Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            this.Insert(this.list.Count, page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                this.Add(page);
            }
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (this.list.Contains(page))
            {
                return;
            }
            this.list.Insert(index, page);
            page.OwnerControl = this.owner;
            this.owner.ShowPage(page);
        }

        public void Remove(XtraTabPage page)
        {
            if (!this.list.Remove(page))
            {
                return;
            }
            page.OwnerControl = null;
            // Not in the list any more, so ShowPage takes it out of the shown pages.
            this.owner.ShowPage(page);
        }

        public void RemoveAt(int index)
        {
            this.Remove(this.list[index]);
        }

        public void Clear()
        {
            foreach (XtraTabPage page in this.list.ToArray())
            {
                this.Remove(page);
            }
        }

        public bool Contains(XtraTabPage page)
        {
            return this.list.Contains(page);
        }

        public int IndexOf(XtraTabPage page)
        {
            return page == null ? -1 : this.list.IndexOf(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        /// <summary>Takes in a page that was shown through the tab control's Controls.</summary>
        internal void AddShown(XtraTabPage page)
        {
            this.list.Add(page);
            page.OwnerControl = this.owner;
        }

        /// <summary>Lets go of a page that left the tab control's Controls.</summary>
        internal void Forget(XtraTabPage page)
        {
            this.list.Remove(page);
            page.OwnerControl = null;
        }
    }
}
