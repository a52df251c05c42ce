/*
 * Hosts an ActiveX HTML editor that shows and edits a 1688 item description. Before building the
 * control it registers the editor's COM server if the registry does not point at an existing DLL.
 * Content comes in through InitAlibabaContent or the BodyHtml setter, and both also keep it in
 * fields. BodyHtml reads back from the editor and falls back to the Html field when the editor
 * holds only line breaks. Pictures are inserted through a file dialog, and the presenter is
 * fetched lazily on first use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 1688描述
    /// </summary>
    internal class AlibabaDescView : XtraUserControl,IAlibabaDescView
    {
        /// <summary>
        /// 1688描述Presenter
        /// </summary>
        private IAlibabaDescPresenter _alibabaDescPresenter;

        private System.ComponentModel.IContainer components;

        private AxHTMLEditorLib.AxHTMLEditor descHTMLEditor;

        /// <summary>
        /// HTML内容
        /// </summary>
        private string content = string.Empty;

        /// <summary>
        /// 注册htmleditor
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("HTMLEditor.dll")]
        public static extern int DllRegisterServer();

        public string html = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        public AlibabaDescView()
        {
            try
            {
                // The COM class ID is looked up under HKEY_CLASSES_ROOT. Registration runs when
                // the key is missing, when its InProcServer32 subkey is missing, or when that
                // subkey's default value is empty or names a file that does not exist.
                var key = Registry.ClassesRoot.OpenSubKey("CLSID\\{66B9783E-7D17-4B6A-9FF4-ABC3F6E41235}\\");
                // 未注册
                if (key == null)
                {
                    DllRegisterServer();
                }
                else
                {
                    var serverKey = key.OpenSubKey("InProcServer32");
                    if (serverKey == null)
                    {
                        DllRegisterServer();
                    }
                    else
                    {
                        // If the default value is absent, ToString throws here. The catch below
                        // then logs the error and no registration happens.
                        string str = serverKey.GetValue("").ToString();
                        if (string.IsNullOrEmpty(str) || !File.Exists(str))
                        {
                            DllRegisterServer();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so that InitializeComponent still runs.
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog("注册HTMLEditor.dll失败", ex);
                }
                catch
                {
                }
            }

            // This runs after the registration check because creating the ActiveX editor needs its
            // COM class registered.
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 获取或设置宝贝详情
        /// </summary>
        public string BodyHtml
        {
            get
            {
                // Newlines and <br> tags are stripped only to test for empty content. An editor
                // holding "<br>\n" counts as empty and yields Html, while real content is returned
                // unstripped by a second GetContent call.
                string htmlContent = this.descHTMLEditor.GetContent().Replace("\n", "").Replace("<br>", "");
                if (string.IsNullOrEmpty(htmlContent))
                {
                    return Html;
                }
                else
                {
                    return this.descHTMLEditor.GetContent();
                }
            }

            set
            {
                // The value is kept in content so FillDetails can push it back into the editor
                // later.
                content = value;
                descHTMLEditor.SetContent(content);
            }
        }

        /// <summary>
        /// HTML
        /// </summary>
        public string Html
        {
            get
            {
                return html;
            }

            set
            {
                html = value;
            }
        }
        /// <summary>
        /// 1688描述Presenter
        /// </summary>
        public IAlibabaDescPresenter AlibabaDescPresenter
        {
            get
            {
                if (_alibabaDescPresenter == null)
                {
                    // The presenter is resolved from ObjectGetter on the first read and cached; a
                    // value given to the setter replaces it.
                    _alibabaDescPresenter = ObjectGetter.GetPresenter<IAlibabaDescPresenter>();
                }

                return _alibabaDescPresenter;
            }

            set
            {
                _alibabaDescPresenter = value;
            }
        }

        #endregion 属性
        #region 事件
        /// <summary>
        /// 图片上传事件
        /// </summary>
        private void descHTMLEditor_OnInsertImage(object sender, AxHTMLEditorLib._IHTMLEditorEvents_OnInsertImageEvent e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "jpg(*.jpg)|*.jpg|gif(*.gif)|*.gif|png(*.png)|*.png";
            // Only jpg, gif and png files are offered, and cancelling the dialog inserts nothing.
            if (ofd.ShowDialog()==DialogResult.OK)
            {
                descHTMLEditor.InsertImage(ofd.FileName);
            }
        }
        #endregion
        #region IDescView接口

        /// <summary>
        /// 初始化1688详情
        /// </summary>
        /// <param name="content"></param>
        public void InitAlibabaContent(string content)
        {
            // The setter already sends the content to the editor. Html gets the same text so the
            // BodyHtml getter can fall back to it.
            this.BodyHtml = content;
            descHTMLEditor.SetContent(content);
            Html = content;
        }

        public void FillDetails()
        {
            // Reapplies the text last passed to the BodyHtml setter, or an empty string if the
            // setter was never called.
            BodyHtml = content;
        }

        #endregion IDescView接口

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
            this.descHTMLEditor = new AxHTMLEditorLib.AxHTMLEditor();
            ((System.ComponentModel.ISupportInitialize)(this.descHTMLEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // descHTMLEditor
            // 
            this.descHTMLEditor.AccessibleRole = AccessibleRole.None;
            this.descHTMLEditor.Enabled = true;
            this.descHTMLEditor.Location = new Point(3, 0);
            this.descHTMLEditor.Name = "descHTMLEditor";
            this.descHTMLEditor.Size = new Size(849, 449);
            this.descHTMLEditor.TabIndex = 3;
            this.descHTMLEditor.OnInsertImage += new AxHTMLEditorLib._IHTMLEditorEvents_OnInsertImageEventHandler(this.descHTMLEditor_OnInsertImage);
            // 
            // AlibabaDescView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.descHTMLEditor);
            this.Name = "AlibabaDescView";
            this.Size = new Size(864, 454);
            ((System.ComponentModel.ISupportInitialize)(this.descHTMLEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
