/*
 * Start page shown for an earlier, unfinished session: it names the step that was reached and
 * offers to continue from there or to restart. ShowView stores the step in _stepEnum, and the
 * Continue button hands it back to the presenter unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 上次操作：继续上次的步骤或重新开始
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView
    {
        private LabelControl lblInfo;
        private SimpleButton btnContinue;
        private SimpleButton btnRestart;

        /// <summary>
        /// Defaults to ChooseItems, so clicking Continue before ShowView has run resumes from the
        /// first step.
        /// </summary>
        private SnatchPicStepEnum _stepEnum = SnatchPicStepEnum.ChooseItems;

        public LastOpeView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.btnContinue = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 30);
            this.lblInfo.Size = new Size(620, 40);

            this.btnContinue.Location = new Point(20, 90);
            this.btnContinue.Size = new Size(120, 26);
            this.btnContinue.Text = "继续上次操作";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);

            this.btnRestart.Location = new Point(160, 90);
            this.btnRestart.Size = new Size(120, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRestart);
            this.Name = "LastOpeView";
            this.Size = new Size(660, 140);
            this.ResumeLayout(false);
        }

        #region ILastOpeView 成员

        public ILastOpePresenter Presenter { get; set; }

        public void ShowView(SnatchPicStepEnum stepEnum)
        {
            _stepEnum = stepEnum;
            this.lblInfo.Text = "您上次操作到“" + GetStepName(stepEnum) + "”，是否继续上次的操作？";

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private static string GetStepName(SnatchPicStepEnum stepEnum)
        {
            switch (stepEnum)
            {
                case SnatchPicStepEnum.ConditionsSetting:
                    return "抓取条件设置";
                case SnatchPicStepEnum.PictureHandle:
                    return "图片处理";
                case SnatchPicStepEnum.ExportPicture:
                    return "导出图片";
                case SnatchPicStepEnum.ExportPicComplete:
                    return "导出完成";
                // ChooseItems and any value not listed above are both shown as the item-choosing
                // step.
                default:
                    return "选择商品";
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Presenter.OnContinueLastOperation(_stepEnum);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnRestart();
        }
    }
}
