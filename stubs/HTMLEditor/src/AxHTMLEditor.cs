// Stand-in for the HTMLEditor ActiveX control (AxHTMLEditorLib.AxHTMLEditor, a WYSIWYG HTML
// editor). It edits the HTML as text: GetContent/SetContent read and write it, its "插入图片"
// button raises OnInsertImage, and InsertImage puts an <img> tag for the file at the caret.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxHTMLEditorLib
{
    public delegate void _IHTMLEditorEvents_OnInsertImageEventHandler(object sender, _IHTMLEditorEvents_OnInsertImageEvent e);

    /// <summary>
    /// 插入图片事件
    /// </summary>
    public class _IHTMLEditorEvents_OnInsertImageEvent
    {
    }

    /// <summary>
    /// HTML编辑器
    /// </summary>
    public class AxHTMLEditor : Control, ISupportInitialize
    {
        private readonly TextBox _text = new TextBox();

        public event _IHTMLEditorEvents_OnInsertImageEventHandler OnInsertImage;

        public AxHTMLEditor()
        {
            _text.Multiline = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.WordWrap = true;
            _text.Dock = DockStyle.Fill;
            ToolStrip tools = new ToolStrip();
            tools.Dock = DockStyle.Top;
            tools.Items.Add("插入图片", null, delegate
            {
                if (OnInsertImage != null)
                {
                    OnInsertImage(this, new _IHTMLEditorEvents_OnInsertImageEvent());
                }
            });
            this.Controls.Add(_text);
            this.Controls.Add(tools);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string GetContent()
        {
            return _text.Text;
        }

        public void SetContent(string content)
        {
            _text.Text = content ?? string.Empty;
        }

        public void InsertImage(string path)
        {
            _text.SelectedText = "<img src=\"" + path + "\" />";
        }
    }
}
