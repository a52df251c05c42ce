/*
 * Wraps a docked HtmlEditor so item description HTML can be read and written through BodyHtml,
 * which passes straight through to the editor. Removing unused pictures is handed to the
 * presenter, which must be assigned to DescPresenter before that call. Messages are shown in a
 * dialog only when they contain non-whitespace text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 宝贝描述
    /// </summary>
    internal class DescView : XtraUserControl,IDescView
    {
        private System.ComponentModel.IContainer components;

        private Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor htmlEditor;

        /// <summary>
        /// 初始化
        /// </summary>
        public DescView()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 宝贝描述Presenter
        /// </summary>
        public IDescPresenter DescPresenter { get; set; }

        /// <summary>
        /// 获取或设置宝贝详情
        /// </summary>
        public string BodyHtml
        {
            get
            {
                return htmlEditor.BodyHtml;
            }

            set
            {
                htmlEditor.BodyHtml = value;
            }
        }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 移除无效图片
        /// </summary>
        public void RemoveUselessPictures()
        {
            // DescPresenter has no default value, so this call throws if no presenter was
            // assigned.
            DescPresenter.OnRemoveUselessPictures();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ShowMessage(string msg)
        {
            // A null msg throws on Trim, and a message of only whitespace shows nothing.
            if (!string.IsNullOrEmpty(msg.Trim()))
            {
                XtraMessageBox.Show(msg, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion 方法

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htmlEditor = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.SuspendLayout();
            // 
            // htmlEditor
            // 
            this.htmlEditor.BodyHtml = null;
            this.htmlEditor.BodyText = null;
            this.htmlEditor.Dock = DockStyle.Fill;
            this.htmlEditor.EditorBackColor = Color.FromArgb(255, 255, 255);
            this.htmlEditor.EditorForeColor = Color.FromArgb(0, 0, 0);
            this.htmlEditor.FontSize = Renrafen.Tool.ComModule.Commom.HtmlEditor.FontSize.Two;
            this.htmlEditor.Location = new Point(0, 0);
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.Size = new Size(440, 320);
            this.htmlEditor.TabIndex = 0;
            // 
            // DescView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.htmlEditor);
            this.Name = "DescView";
            this.Size = new Size(440, 320);
            this.ResumeLayout(false);
        }
    }
}
