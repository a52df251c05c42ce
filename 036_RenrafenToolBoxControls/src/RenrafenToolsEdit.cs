using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 工具编辑条：the strip laid over a tool tile while it can be edited, with move left, edit,
    /// delete and move right.
    /// </summary>
    public class RenrafenToolsEdit : UserControl
    {
        private Label lblLeft;
        private Label lblEdit;
        private Label lblDel;
        private Label lblRight;

        /// <summary>
        /// 删除
        /// </summary>
        public event EventHandler ClickDel;
        /// <summary>
        /// 编辑
        /// </summary>
        public event EventHandler ClickEdit;
        /// <summary>
        /// 左移
        /// </summary>
        public event EventHandler ClickLeft;
        /// <summary>
        /// 右移
        /// </summary>
        public event EventHandler ClickRight;

        public RenrafenToolsEdit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblLeft = CreateButton("<", "左移");
            this.lblEdit = CreateButton("改", "编辑");
            this.lblDel = CreateButton("×", "删除");
            this.lblRight = CreateButton(">", "右移");
            this.lblLeft.Click += delegate(object sender, EventArgs e) { Raise(ClickLeft, e); };
            this.lblEdit.Click += delegate(object sender, EventArgs e) { Raise(ClickEdit, e); };
            this.lblDel.Click += delegate(object sender, EventArgs e) { Raise(ClickDel, e); };
            this.lblRight.Click += delegate(object sender, EventArgs e) { Raise(ClickRight, e); };

            this.SuspendLayout();
            // The last control added docks first, so adding them backwards shows <, 改, ×, >.
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblDel);
            this.Controls.Add(this.lblEdit);
            this.Controls.Add(this.lblLeft);
            this.BackColor = Color.FromArgb(230, 230, 230);
            this.Name = "RenrafenToolsEdit";
            this.Size = new Size(90, 18);
            this.ResumeLayout(false);
        }

        private Label CreateButton(string text, string tip)
        {
            Label label = new Label();
            label.Text = text;
            label.Name = "lbl" + tip;
            label.Dock = DockStyle.Left;
            label.Width = 22;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Cursor = Cursors.Hand;
            new ToolTip().SetToolTip(label, tip);
            // Leaving a button for the strip itself must not count as leaving the strip.
            label.MouseLeave += delegate(object sender, EventArgs e) { this.OnMouseLeave(e); };
            return label;
        }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
