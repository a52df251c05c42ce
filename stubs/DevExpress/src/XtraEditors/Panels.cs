// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.PanelControl and GroupControl) on the
// WinForms panel. BorderStyle is the DevExpress border style; Appearance sets the colours. A
// GroupControl draws its caption (Text) in a bar along its top, and its docked children sit below it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.appearance.Changed += delegate { this.appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        /// <summary>
        /// LookAndFeel is kept but never read in this stub, so a skin or style set on it changes
        /// nothing, unlike DevExpress, which paints the panel by it.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return this.lookAndFeel; }
        }

        /// <summary>The border: NoBorder for none, any other style for a thin line.</summary>
        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = RepositoryItem.ToWinForms(value, System.Windows.Forms.BorderStyle.FixedSingle);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A panel with a caption bar.</summary>
    public class GroupControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles borderStyle;
        private bool showCaption = true;

        public GroupControl()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.appearance.Changed += delegate
            {
                this.appearance.ApplyTo(this);
                this.Invalidate();
            };
        }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        /// <summary>
        /// As with PanelControl, LookAndFeel is never read here, while DevExpress draws the group
        /// and its caption by it.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return this.lookAndFeel; }
        }

        /// <summary>The border around the group: NoBorder for none.</summary>
        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; this.PerformLayout(); this.Invalidate(); }
        }

        /// <summary>Whether the caption bar is shown.</summary>
        public bool ShowCaption
        {
            get { return this.showCaption; }
            set { this.showCaption = value; this.PerformLayout(); this.Invalidate(); }
        }

        /// <summary>The area for docked children: below the caption bar and inside the border.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = base.DisplayRectangle;
                int border = this.borderStyle == BorderStyles.NoBorder ? 0 : 1;
                int top = this.showCaption ? this.CaptionHeight : border;
                area.X += border;
                area.Width -= 2 * border;
                area.Y += top;
                area.Height -= top + border;
                return area;
            }
        }

        private int CaptionHeight
        {
            get { return this.Font.Height + 6; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = this.ClientRectangle;
            if (this.showCaption)
            {
                Rectangle caption = new Rectangle(0, 0, bounds.Width, this.CaptionHeight);
                using (Brush back = new SolidBrush(ControlPaint.Dark(this.BackColor, 0.05f)))
                {
                    e.Graphics.FillRectangle(back, caption);
                }
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
                // The caption's alignment comes from Appearance in this stub, whereas DevExpress
                // takes it from AppearanceCaption.
                if (this.appearance.Options.UseTextOptions && this.appearance.TextOptions.HAlignment == HorzAlignment.Center)
                {
                    flags |= TextFormatFlags.HorizontalCenter;
                }
                Rectangle textArea = new Rectangle(4, 0, bounds.Width - 8, caption.Height);
                TextRenderer.DrawText(e.Graphics, this.Text, this.Font, textArea, this.ForeColor, flags);
            }
            if (this.borderStyle != BorderStyles.NoBorder && bounds.Width > 0 && bounds.Height > 0)
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, bounds.Width - 1, bounds.Height - 1);
                if (this.showCaption)
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.CaptionHeight - 1, bounds.Width - 1, this.CaptionHeight - 1);
                }
            }
        }
    }
}
