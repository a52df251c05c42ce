using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 标签：a Label that can show a suffix after its text in a colour of its own, such as a red
    /// "*" after the caption of a required field.
    /// </summary>
    public class RenrafenLabel : Label
    {
        private bool showSuffix;
        private string suffixText = string.Empty;
        private Color suffixColor = Color.Red;

        /// <summary>
        /// 是否显示后缀
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSuffix
        {
            get { return showSuffix; }
            set
            {
                showSuffix = value;
                RefreshSuffix();
            }
        }

        /// <summary>
        /// 后缀文字
        /// </summary>
        public string SuffixText
        {
            get { return suffixText; }
            set
            {
                suffixText = (value == null ? string.Empty : value);
                RefreshSuffix();
            }
        }

        /// <summary>
        /// 后缀颜色
        /// </summary>
        public Color SuffixColor
        {
            get { return suffixColor; }
            set
            {
                suffixColor = value;
                RefreshSuffix();
            }
        }

        private bool HasSuffix
        {
            get { return showSuffix && suffixText.Length > 0; }
        }

        private void RefreshSuffix()
        {
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
            Invalidate();
        }

        /// <summary>
        /// With AutoSize the label grows by the width of the suffix.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            if (HasSuffix)
            {
                size.Width += TextRenderer.MeasureText(suffixText, Font, Size.Empty, TextFormatFlags.NoPadding).Width;
            }
            return size;
        }

        /// <summary>
        /// The text is drawn as a Label draws it, then the suffix right after its last character.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!HasSuffix)
            {
                return;
            }
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font, Size.Empty, TextFormatFlags.NoPadding);
            int x = Padding.Left + textSize.Width;
            if (!AutoSize)
            {
                if ((TextAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                {
                    // Right-aligned text: the suffix takes the last place and the text moves left.
                    x = ClientSize.Width - Padding.Right - TextRenderer.MeasureText(e.Graphics, suffixText, Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                }
                else if ((TextAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                {
                    x = (ClientSize.Width + textSize.Width) / 2;
                }
            }
            int y = Padding.Top;
            if ((TextAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y = (ClientSize.Height - textSize.Height) / 2;
            }
            else if ((TextAlign & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = ClientSize.Height - Padding.Bottom - textSize.Height;
            }
            TextRenderer.DrawText(e.Graphics, suffixText, Font, new Point(x, y), suffixColor, TextFormatFlags.NoPadding);
        }
    }
}
