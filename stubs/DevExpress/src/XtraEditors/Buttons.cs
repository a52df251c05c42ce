// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.BaseButton, SimpleButton, DropDownButton) on
// the WinForms button. Appearance sets colours, font and text alignment, ButtonStyle the border,
// ToolTip/ToolTipTitle the tooltip; a DropDownButton drops its DropDownControl menu when clicked.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>The base of the DevExpress buttons.</summary>
    public class BaseButton : Button
    {
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : BaseButton
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles buttonStyle;
        private string toolTip;
        private string toolTipTitle;

        public SimpleButton()
        {
            this.appearance.Changed += delegate
            {
                this.appearance.ApplyTo(this);
                this.TextAlign = this.appearance.GetTextAlign(this.TextAlign);
            };
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        /// <summary>The button's border: Default is the usual 3-D button, the others are flat.</summary>
        public BorderStyles ButtonStyle
        {
            get { return this.buttonStyle; }
            set
            {
                this.buttonStyle = value;
                this.FlatStyle = value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
                this.FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        public string ToolTip
        {
            get { return this.toolTip; }
            set { this.toolTip = value; ToolTips.Set(this, this.toolTip, this.toolTipTitle); }
        }

        public string ToolTipTitle
        {
            get { return this.toolTipTitle; }
            set { this.toolTipTitle = value; ToolTips.Set(this, this.toolTip, this.toolTipTitle); }
        }
    }

    /// <summary>A button that drops down a menu.</summary>
    public class DropDownButton : SimpleButton
    {
        private bool showArrowButton = true;

        /// <summary>The menu shown below the button when it is clicked.</summary>
        public DXPopupMenu DropDownControl { get; set; }

        /// <summary>Whether a drop-down arrow is drawn at the right of the button.</summary>
        public bool ShowArrowButton
        {
            get { return this.showArrowButton; }
            set { this.showArrowButton = value; this.Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.DropDownControl != null)
            {
                this.DropDownControl.Show(this, new Point(0, this.Height));
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (this.showArrowButton)
            {
                int x = this.Width - 12;
                int y = this.Height / 2 - 1;
                using (Brush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                {
                    pevent.Graphics.FillPolygon(brush, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
                }
            }
        }
    }
}
