// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.XtraForm and XtraUserControl) on the WinForms
// form and user control. Appearance sets their colours and font; LookAndFeel is kept.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A form.</summary>
    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraForm()
        {
            this.appearance.Changed += delegate { this.appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        /// <summary>
        /// LookAndFeel is only stored here and changes nothing on screen, unlike DevExpress, where
        /// it picks the form's skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return this.lookAndFeel; }
        }
    }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraUserControl()
        {
            this.appearance.Changed += delegate { this.appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return this.lookAndFeel; }
        }
    }
}
