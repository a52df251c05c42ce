// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.LabelControl) on the WinForms label.
// Appearance sets its colours, font and text alignment; AutoSizeMode says which way it grows with
// its text (Horizontal by default, Vertical: wraps at its width and grows down, None: fixed size).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>How a LabelControl sizes itself to its text.</summary>
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    /// <summary>A text label.</summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LabelAutoSizeMode autoSizeMode;
        private BorderStyles borderStyle;
        private string toolTip;

        public LabelControl()
        {
            this.AutoSize = true;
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

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return this.autoSizeMode; }
            set
            {
                this.autoSizeMode = value;
                this.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                this.FitHeight();
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = RepositoryItem.ToWinForms(value, System.Windows.Forms.BorderStyle.None);
                this.FitHeight();
            }
        }

        public string ToolTip
        {
            get { return this.toolTip; }
            set { this.toolTip = value; ToolTips.Set(this, value, null); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.FitHeight();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.FitHeight();
        }

        /// <summary>In Vertical mode, the height that the text wrapped at the current width needs.</summary>
        private void FitHeight()
        {
            if (this.autoSizeMode != LabelAutoSizeMode.Vertical || this.Width <= 0)
            {
                return;
            }
            int border = this.Height - this.ClientSize.Height;
            Size needed = TextRenderer.MeasureText(this.Text.Length == 0 ? " " : this.Text, this.Font,
                new Size(this.ClientSize.Width - this.Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int height = needed.Height + this.Padding.Vertical + border;
            if (this.Height != height)
            {
                this.Height = height;
            }
        }
    }
}
