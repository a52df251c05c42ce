/*
 * A progress panel for a running check, driven through the IItemCheckView interface. InitialView
 * sets the task text and the value range on the embedded progress bar, and SetProgress moves it to
 * a value with a message. Stopping reaches the ItemCheckPresenter in two ways: the cancel button
 * asks the user to confirm first, while Stop calls it directly. CheckViewDispose lets a caller
 * release the control through the interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public class ItemCheckView : DevExpress.XtraEditors.XtraUserControl, IItemCheckView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.BaseButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(636, 43);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 21);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "停止检测";
            this.btnCancel.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 19);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(627, 72);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // ItemCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ItemCheckView";
            this.Size = new System.Drawing.Size(733, 107);
            this.ResumeLayout(false);

        }

        public ItemCheckView()
        {
            InitializeComponent();
        }

        #region IItemCheckView 成员

        /// <summary>
        /// Set from outside. Stop skips the call when this is null, but the cancel button's handler
        /// calls it directly.
        /// </summary>
        public IItemCheckPresenter ItemCheckPresenter
        {
           get ;
           set;
        }

        /// <summary>
        /// The maximum comes before the minimum, and both go to the progress bar unchanged.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo,maxValue,minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
           this.renrafenProgressBar.SetCurrentProgress(curValue,progressInfo);
        }
        #endregion

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Button2 (Cancel) is the default button, so pressing Enter closes the prompt without
            // stopping. Only OK reaches the presenter.
            DialogResult rs = DevExpress.XtraEditors.XtraMessageBox.Show("您确定要停止检测吗？", "停止检测提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (rs == DialogResult.OK)
            {
                this.ItemCheckPresenter.Stop();
            }
        }

        /// <summary>
        /// Unlike the button path, this stops without asking the user.
        /// </summary>
        public void Stop()
        {
            if (ItemCheckPresenter != null)
            {
                ItemCheckPresenter.Stop();
            };
        }
        /// <summary>
        /// Disposing the control also runs Dispose(bool), which releases components when it exists.
        /// </summary>
        public void CheckViewDispose()
        {
            this.Dispose();
        }
        
    }
}
