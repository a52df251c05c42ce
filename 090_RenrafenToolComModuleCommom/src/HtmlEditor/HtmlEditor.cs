/*
 * Wraps a multiline TextBox holding raw HTML in a user control with a toolbar. The properties read
 * and write that one TextBox's text, colors and font. The toolbar button opens an AddNetImage
 * dialog whose callback inserts an img tag at the caret. There is no rendered view, so every
 * property works on the source text directly.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Commom.HtmlEditor
{
    /// <summary>
    /// 编辑区的字号(HTML font size)
    /// </summary>
    public enum FontSize
    {
        /// <summary>
        /// 2号字
        /// </summary>
        Two = 2,
        /// <summary>
        /// 3号字
        /// </summary>
        Size_3 = 3
    }

    /// <summary>
    /// 商品描述编辑器：以源码方式编辑HTML，工具栏可插入网络图片
    /// </summary>
    public class HtmlEditor : UserControl
    {
        private TextBox txtHtml;
        private ToolStrip toolBar;
        /// <summary>
        /// This field is only cached for the getter. The setter also changes the TextBox font.
        /// </summary>
        private FontSize fontSize = FontSize.Size_3;

        public HtmlEditor()
        {
            this.txtHtml = new TextBox();
            this.txtHtml.Multiline = true;
            this.txtHtml.ScrollBars = ScrollBars.Both;
            this.txtHtml.WordWrap = true;
            this.txtHtml.AcceptsReturn = true;
            this.txtHtml.AcceptsTab = true;
            this.txtHtml.Dock = DockStyle.Fill;

            this.toolBar = new ToolStrip();
            this.toolBar.Dock = DockStyle.Top;
            this.toolBar.Items.Add("插入网络图片", null, new EventHandler(this.btnAddNetImage_Click));

            // The add order matters for docking. The toolbar is added last, so it is docked first
            // and keeps the top strip, and the Fill TextBox takes what remains.
            this.Controls.Add(this.txtHtml);
            this.Controls.Add(this.toolBar);
        }

        /// <summary>
        /// 描述的HTML
        /// </summary>
        public string BodyHtml
        {
            get { return this.txtHtml.Text; }
            // Null is stored as an empty string, so the getter never returns null.
            set { this.txtHtml.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// 描述的纯文本：读取时去掉标签并还原实体字符；设置时按文本转义后作为HTML
        /// </summary>
        public string BodyText
        {
            get
            {
                // Block-level tags become line breaks before all other tags are stripped, and then
                // entities are decoded. For example, "<p>a&amp;b</p>" reads as CRLF, "a&b", CRLF.
                string text = Regex.Replace(this.txtHtml.Text, @"<(br|p|/p|div|/div|li|tr)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"<[^>]*>", string.Empty);
                return HttpUtility.HtmlDecode(text);
            }
            set
            {
                // CRLF is replaced before a lone LF, so one Windows line break gives one <br>, not
                // two.
                this.txtHtml.Text = HttpUtility.HtmlEncode(value ?? string.Empty).Replace("\r\n", "<br>").Replace("\n", "<br>");
            }
        }

        /// <summary>
        /// 编辑区背景色
        /// </summary>
        public Color EditorBackColor
        {
            get { return this.txtHtml.BackColor; }
            set { this.txtHtml.BackColor = value; }
        }

        /// <summary>
        /// 编辑区文字颜色
        /// </summary>
        public Color EditorForeColor
        {
            get { return this.txtHtml.ForeColor; }
            set { this.txtHtml.ForeColor = value; }
        }

        /// <summary>
        /// 编辑区字号(HTML字号1~7，3号为正常大小)
        /// </summary>
        public FontSize FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = value;
                // The array is indexed by the HTML size. Entry 0 is never used because the index
                // is clamped to 1..7, so Size_3 gives 12pt and Two gives 10pt.
                float[] points = { 7.5f, 7.5f, 10f, 12f, 13.5f, 18f, 24f, 36f };
                int index = Math.Max(1, Math.Min(7, (int)value));
                // A new Font is built with the same family at the looked-up point size.
                this.txtHtml.Font = new Font(this.txtHtml.Font.FontFamily, points[index]);
            }
        }

        /// <summary>
        /// 切换到HTML源代码页(本编辑器只以源代码方式编辑，即把光标放入源代码)
        /// </summary>
        public void SelectPageOfSourceCode()
        {
            this.txtHtml.Focus();
        }

        /// <summary>
        /// 插入网络图片：在光标处加入img标签
        /// </summary>
        private void btnAddNetImage_Click(object sender, EventArgs e)
        {
            using (AddNetImage addNetImage = new AddNetImage())
            {
                addNetImage.AddNetPhoto = delegate(string url)
                {
                    // SelectedText replaces the current selection, or inserts at the caret when
                    // nothing is selected.
                    this.txtHtml.SelectedText = "<img src=\"" + url + "\" />";
                };
                addNetImage.ShowDialog(this);
            }
        }
    }
}
