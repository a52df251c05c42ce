/*
 * Loads nine check boxes (four image scopes, five file formats) from the "SnatchOptions" and
 * "SnatchPicType" user config sections, saves them back when Next is clicked, and then tells the
 * presenters how to continue. The constructor fills the boxes and the reDownPic snapshot from
 * config. btnNext_Click validates the selection, compares it with the snapshot, saves, and
 * branches on _restart, which only ReShowView sets. On a first visit the download list is always
 * rebuilt. After a re-show it is rebuilt only if a box changed; otherwise the picture handler is
 * simply started again.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.Common;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.SnatchPicture.View
{
    public partial class ConditionsSettingView : DevExpress.XtraEditors.XtraUserControl,
        IConditionsSettingView
    {
        /// <summary>
        /// Snapshot of the stored settings, taken in the constructor and refreshed on each save,
        /// compared by CheckIsChange. Order: main, PC, mobile, sell, then .jpg, .jpeg, .png, .bmp, .gif.
        /// TagsPic is not part of it.
        /// </summary>
        private bool reDownPic1=false, reDownPic2 = false, reDownPic3 = false,
            reDownPic4 = false, reDownPic5 = false, reDownPic6 = false,
            reDownPic7 = false, reDownPic8 = false, reDownPic9 = false;
        /// <summary>
        /// Set by ReShowView and never cleared in this class, so once the view has been re-shown,
        /// every later Next click takes the restart branch.
        /// </summary>
        private bool _restart;

        /// <summary>
        /// Backing field for PictureHandlePresenter; null until that property is first read.
        /// </summary>
        private IPictureHandlePresenter _pictureHandlePresenter;

        public ConditionsSettingView()
        {
            // Must run before GetConfigurationFile, because the check boxes exist only after
            // InitializeComponent.
            InitializeComponent();
            // Stored values replace the designer's Checked = true defaults. A key that is missing
            // reads as "false", so with an empty config every box starts unchecked.
            GetConfigurationFile();
        }

        #region IConditionSettingView 成员

        /// <summary>
        /// Must be assigned before either button is clicked, because both click handlers call it
        /// without a null check.
        /// </summary>
        public IConditionsSettingPresenter ConditionsSettingPresenter { get; set; }

        public void ShowView()
        {
            // If no tool view is registered for CommonData.ToolCode, nothing is displayed and no
            // error is raised.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// Same display path as ShowView, but it also marks the view as revisited, so the next Next
        /// click compares against the snapshot instead of always rebuilding.
        /// </summary>
        public void ReShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }

            // Set even when no tool view was found and nothing was shown.
            _restart = true;
        }

        private IPictureHandlePresenter PictureHandlePresenter
        {
            get
            {
                if (_pictureHandlePresenter == null)
                {
                    // Resolved on first access only; in this class that happens only on the
                    // unchanged-restart path of btnNext_Click.
                    _pictureHandlePresenter = ObjectGetter.GetPresenter<IPictureHandlePresenter>();
                }
                return _pictureHandlePresenter;
            }
        }

        #endregion

        /// <summary>
        /// True as soon as any one of the nine boxes differs from the snapshot of the last
        /// saved settings.
        /// </summary>
        private bool CheckIsChange()
        {
            if (ckbMainPic.Checked != reDownPic1)
            {
                return true;
            }
            if (ckbPcPic.Checked != reDownPic2)
            {
                return true;
            }
            if (ckbMobilePic.Checked != reDownPic3)
            {
                return true;
            }
            if (ckbSellPic.Checked != reDownPic4)
            {
                return true;
            }
            if (ckbJpg.Checked != reDownPic5)
            {
                return true;
            }
            if (ckbJpeg.Checked != reDownPic6)
            {
                return true;
            }
            if (ckbPng.Checked != reDownPic7)
            {
                return true;
            }
            if (ckbBmp.Checked != reDownPic8)
            {
                return true;
            }
            if (ckbGif.Checked != reDownPic9)
            {
                return true;
            }

            return false;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // At least one scope box must be checked. The hidden TagsPic box does not count toward
            // this requirement.
            if (ckbMainPic.Checked == true ||
                ckbPcPic.Checked == true ||
                ckbSellPic.Checked == true ||
                ckbMobilePic.Checked == true 
                )
            {
                // At least one format box must also be checked. If either group is empty, control
                // falls through to the message box below.
                if (ckbJpg.Checked == true ||
                ckbJpeg.Checked == true ||
                ckbPng.Checked == true ||
                ckbBmp.Checked == true ||
                ckbGif.Checked == true)
                {
                    // The change check runs before saving, because saving also refreshes the
                    // snapshot that CheckIsChange compares with.
                    bool isChange = CheckIsChange();
                    // Saving happens before any presenter call, so the settings are persisted even
                    // if a presenter call then throws.
                    SetConfigurationFile();

                    // Example: after ReShowView, unchecking only .gif makes ckbGif differ from
                    // reDownPic9, so the list is rebuilt. Leaving every box as it was only calls
                    // Start.
                    if (_restart)
                    {

                        if (isChange)
                        {
                            // The order is: clear, then recompute the waiting items under the new
                            // settings, then advance. Each call is expected to see the result of
                            // the previous one.
                            ConditionsSettingPresenter.ClearAll();
                            ConditionsSettingPresenter.UpdateWaitDownloadItem();
                            ConditionsSettingPresenter.NextStep();
                        }
                        else
                        {//未发生任何改变，只暂停后重启执行
                            PictureHandlePresenter.Start();
                        }

                        return;
                    }

                    // Always true when reached, because the restart branch above has already
                    // returned.
                    if (_restart == false)
                    {
                        ConditionsSettingPresenter.ClearAll();
                        ConditionsSettingPresenter.UpdateWaitDownloadItem();
                        ConditionsSettingPresenter.NextStep();
                    }

                    return;
                }
            }

            // Reached only when the scope group or the format group has no checked box; nothing is
            // saved in that case.
            XtraMessageBox.Show("请选择抓取选项和下载条件", "提示信息", 
                MessageBoxButtons.OK);
          
        }

        /// <summary>
        /// 获取配置文件
        /// </summary>
        private void GetConfigurationFile()
        {
            // The "MianPic" key must stay identical to the one written in SetConfigurationFile, or
            // the setting will not round-trip.
            ckbMainPic.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "MianPic", "false"));
            ckbPcPic.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "PcPic", "false"));
            ckbMobilePic.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "MobilePic", "false"));
            ckbSellPic.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "SellPic", "false"));
            // ckbTagsPic is loaded but hidden, and it is left out of both the snapshot and the
            // validation.
            ckbTagsPic.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "TagsPic", "false"));

            ckbJpg.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".jpg", "false"));
            ckbJpeg.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".jpeg", "false"));
            ckbPng.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".png", "false"));
            ckbBmp.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".bmp", "false"));
            ckbGif.Checked = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".gif", "false"));

            // The snapshot reads config a second time instead of copying the boxes. The two agree
            // only because nothing writes config between the two reads.
            reDownPic1 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "MianPic", "false"));
            reDownPic2 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "PcPic", "false"));
            reDownPic3 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "MobilePic", "false"));
            reDownPic4 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions",
                "SellPic", "false"));

            reDownPic5 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".jpg", "false"));
            reDownPic6 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".jpeg", "false"));
            reDownPic7 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".png", "false"));
            reDownPic8 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".bmp", "false"));
            reDownPic9 = DataConvert.ToBoolean(
                ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType",
                ".gif", "false"));
        }

        /// <summary>
        /// 保存设置到配置文件
        /// </summary>
        private void SetConfigurationFile()
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchOptions",
                "MianPic", ckbMainPic.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchOptions",
                "PcPic", ckbPcPic.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchOptions",
                "MobilePic", ckbMobilePic.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchOptions",
                "SellPic", ckbSellPic.Checked.ToString());
            // TagsPic is always stored as "false", whatever the hidden box shows.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchOptions",
                "TagsPic", "false");

            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchPicType",
                ".jpg", ckbJpg.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchPicType",
                ".jpeg", ckbJpeg.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchPicType",
                ".png", ckbPng.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchPicType",
                ".bmp", ckbBmp.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnatchPicType",
                ".gif", ckbGif.Checked.ToString());

            // Refreshing the snapshot means that a second Next click with no edits after a restart
            // counts as unchanged.
            reDownPic1 = ckbMainPic.Checked;
            reDownPic2 = ckbPcPic.Checked;
            reDownPic3 = ckbMobilePic.Checked;
            reDownPic4 = ckbSellPic.Checked;
            reDownPic5 = ckbJpg.Checked;
            reDownPic6 = ckbJpeg.Checked;
            reDownPic7 = ckbPng.Checked;
            reDownPic8 = ckbBmp.Checked;
            reDownPic9 = ckbGif.Checked;

        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Goes back without saving, so any box edits are neither persisted nor copied into the
            // snapshot.
            ConditionsSettingPresenter.LastStep();
        }

        private void lklPicNape_Click(object sender, EventArgs e)
        {
            // Checks every CheckBox inside groupBox1, including the hidden ckbTagsPic. Labels and
            // the link label fail the as-cast and are skipped.
            for (int i = 0; i < groupBox1.Controls.Count; i++)
            {
                CheckBox ckb = groupBox1.Controls[i] as CheckBox;
                if(ckb!=null && !ckb.Checked)
                {
                    ckb.Checked = true;
                }
            }
        }

        private void lklPicLayout_Click(object sender, EventArgs e)
        {
            // Same select-all loop for groupBox2, which holds the five format boxes.
            for (int i = 0; i < groupBox2.Controls.Count; i++)
            {
                CheckBox ckb = groupBox2.Controls[i] as CheckBox;
                if (ckb != null && !ckb.Checked)
                {
                    ckb.Checked = true;
                }
            }
        }
    }
}
