// Stand-in for DevExpress 8.2 (DevExpress.Utils): the appearance settings that the designer code
// writes (Appearance.BackColor, .ForeColor, .Font, .Options.Use*, .TextOptions.*). An owner control
// listens to Changed and copies the colours, font and alignment onto itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center
    }

    /// <summary>Vertical text alignment.</summary>
    public enum VertAlignment
    {
        Default,
        Center
    }

    /// <summary>A three-state switch: true, false or the owner's default.</summary>
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>Colours, font, image and text alignment of a control or one of its parts.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color borderColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private Image image;
        private readonly AppearanceOptions options;
        private readonly TextOptions textOptions;

        public AppearanceObject()
        {
            this.options = new AppearanceOptions(this);
            this.textOptions = new TextOptions(this);
        }

        /// <summary>Raised whenever a value or a Use* switch changes.</summary>
        public event EventHandler Changed;

        /// <summary>
        /// As in DevExpress, assigning a colour switches on the matching Use option. Here
        /// BackColor2 is the exception: it only raises Changed.
        /// </summary>
        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; this.options.UseBackColor = true; }
        }

        public Color BackColor2
        {
            get { return this.backColor2; }
            set { this.backColor2 = value; this.OnChanged(); }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; this.options.UseBorderColor = true; }
        }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; this.options.UseForeColor = true; }
        }

        public Font Font
        {
            get { return this.font; }
            set { this.font = value; this.options.UseFont = value != null; }
        }

        public Image Image
        {
            get { return this.image; }
            set { this.image = value; this.options.UseImage = value != null; }
        }

        public AppearanceOptions Options
        {
            get { return this.options; }
        }

        public TextOptions TextOptions
        {
            get { return this.textOptions; }
        }

        internal void OnChanged()
        {
            EventHandler handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Copies the switched-on colours and font onto a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (this.options.UseBackColor && !this.backColor.IsEmpty)
            {
                try
                {
                    control.BackColor = this.backColor;
                }
                catch (ArgumentException)
                {
                    // The control does not take a transparent background: it keeps its own.
                }
            }
            if (this.options.UseForeColor && !this.foreColor.IsEmpty)
            {
                control.ForeColor = this.foreColor;
            }
            if (this.options.UseFont && this.font != null)
            {
                control.Font = this.font;
            }
        }

        /// <summary>The text alignment that TextOptions asks for, or the given one when UseTextOptions is off.</summary>
        internal ContentAlignment GetTextAlign(ContentAlignment current)
        {
            if (!this.options.UseTextOptions)
            {
                return current;
            }

            int row;
            if (this.textOptions.VAlignment == VertAlignment.Center)
            {
                row = 1;
            }
            else
            {
                row = RowOf(current);
            }
            int column;
            if (this.textOptions.HAlignment == HorzAlignment.Center)
            {
                column = 1;
            }
            else if (this.textOptions.HAlignment == HorzAlignment.Near)
            {
                column = 0;
            }
            else
            {
                column = ColumnOf(current);
            }
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        private static int RowOf(ContentAlignment align)
        {
            int bit = (int)align;
            return bit >= 0x100 ? 2 : (bit >= 0x10 ? 1 : 0);
        }

        private static int ColumnOf(ContentAlignment align)
        {
            int bit = (int)align >> (RowOf(align) * 4);
            return bit == 4 ? 2 : (bit == 2 ? 1 : 0);
        }
    }

    /// <summary>Which values of an AppearanceObject are in force.</summary>
    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor;
        private bool useBorderColor;
        private bool useFont;
        private bool useForeColor;
        private bool useImage;
        private bool useTextOptions;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseBackColor
        {
            get { return this.useBackColor; }
            set { this.SetUse(ref this.useBackColor, value); }
        }

        public bool UseBorderColor
        {
            get { return this.useBorderColor; }
            set { this.SetUse(ref this.useBorderColor, value); }
        }

        public bool UseFont
        {
            get { return this.useFont; }
            set { this.SetUse(ref this.useFont, value); }
        }

        public bool UseForeColor
        {
            get { return this.useForeColor; }
            set { this.SetUse(ref this.useForeColor, value); }
        }

        public bool UseImage
        {
            get { return this.useImage; }
            set { this.SetUse(ref this.useImage, value); }
        }

        public bool UseTextOptions
        {
            get { return this.useTextOptions; }
            set { this.SetUse(ref this.useTextOptions, value); }
        }

        private void SetUse(ref bool field, bool value)
        {
            field = value;
            this.owner.OnChanged();
        }
    }

    /// <summary>Text alignment of an AppearanceObject.</summary>
    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return this.hAlignment; }
            set { this.hAlignment = value; this.owner.OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return this.vAlignment; }
            set { this.vAlignment = value; this.owner.OnChanged(); }
        }
    }

    /// <summary>The one tooltip component behind the ToolTip properties of buttons, labels and editors.</summary>
    internal static class ToolTips
    {
        private static ToolTip shared;

        internal static void Set(Control control, string text, string title)
        {
            if (shared == null)
            {
                shared = new ToolTip();
            }
            string shown = string.IsNullOrEmpty(title) ? text : title + Environment.NewLine + text;
            shared.SetToolTip(control, string.IsNullOrEmpty(text) ? null : shown);
        }
    }
}
