// Stand-in for DevExpress 8.2 (DevExpress.XtraTab.XtraTabPage) on the WinForms tab page.
// PageVisible hides the page's header and body (the page stays in its control's TabPages); Image
// is shown in the header; Appearance.PageClient colours the page body.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
        private readonly PageAppearance appearance = new PageAppearance();
        private bool pageVisible = true;
        private Image image;

        public XtraTabPage()
        {
            this.appearance.PageClient.Changed += delegate { this.appearance.PageClient.ApplyTo(this); };
        }

        public PageAppearance Appearance
        {
            get { return this.appearance; }
        }

        /// <summary>The picture shown in the page header.</summary>
        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                if (this.OwnerControl != null)
                {
                    this.OwnerControl.ShowPageImage(this);
                }
            }
        }

        /// <summary>Whether the page shows in its tab control.</summary>
        public bool PageVisible
        {
            get { return this.pageVisible; }
            set
            {
                if (this.pageVisible == value)
                {
                    return;
                }
                this.pageVisible = value;
                if (this.OwnerControl != null)
                {
                    this.OwnerControl.ShowPage(this);
                }
            }
        }

        /// <summary>The tab control whose TabPages hold this page, shown or not.</summary>
        internal XtraTabControl OwnerControl { get; set; }
    }

    /// <summary>Appearance of a tab page: PageClient is its body.</summary>
    public class PageAppearance
    {
        private readonly AppearanceObject pageClient = new AppearanceObject();

        public AppearanceObject PageClient
        {
            get { return this.pageClient; }
        }
    }
}
