/*
 * Modal dialog for choosing a worker thread count of 5, 10, 15 or 20 and which of three tools it
 * applies to. Settings are stored under the "AppConfig"/"ToolSpeedSet" user config keys. ShowView
 * loads the saved values into the controls and opens the dialog only while the don't-remind flag
 * is unset. OK writes every setting back and closes; Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public partial class AdJustToolSpeedView : XtraForm,IAdJustToolSpeedView
    {
        public AdJustToolSpeedView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 显示弹出窗口
        /// </summary>
        public void ShowView()
        { 
            InitView();
            // InitView runs first, but if IsRemindSpeedSet is true the method returns before
            // ShowDialog, so the dialog never appears once the user has ticked chkRemind and
            // confirmed.
            var isRemindSpeedSet = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "IsRemindSpeedSet", "false"));
            if (isRemindSpeedSet)
                return; 
            this.ShowDialog();
        }

        private void InitView()
        {
            // Missing keys fall back to "5" for the thread count and "false" for the flags. This
            // overrides the designer's default of checked tool boxes.
            int MaxThreadNum = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "MaxThreadNum", "5"));
            var isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "SnatchToolSpeed", "false"));
            this.chkSNATCH.Checked = isSnatch;
            var isCA = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "CAToolSpeed", "false"));
            this.chkCOPYTOALIBABA.Checked = isCA;
            var isSnatchJD = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "SnatchJDToolSpeed", "false"));
            this.chkSNATCHJD.Checked = isSnatchJD;
            // A stored count other than 5, 10, 15 or 20 matches no case. The designer's default
            // then stays selected: rdoDefault, labelled 5.
            switch (MaxThreadNum)
            {
                case 5:
                    this.rdoDefault.Checked = true;
                    break;
                case 10:
                    this.rdoS.Checked = true;
                    break;
                case 15:
                    this.rdoSW.Checked = true;
                    break;
                case 20:
                    this.rdoRS.Checked = true;
                    break;

            }

            var isRemindSpeedSet = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "IsRemindSpeedSet", "false"));
            this.chkRemind.Checked = isRemindSpeedSet;
            
        }

        /// <summary>
        /// chkRemind is saved with bool.ToString, giving "True" or "False", while the three tool
        /// flags below are lowercased. All are read back through DataConvert.ToBoolean.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //设定提示或不提示
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ToolSpeedSet", "IsRemindSpeedSet", this.chkRemind.Checked.ToString());
            //最大线程数
            int MaxThreadNum = 0;
            // The radio buttons share the form as container, so only one is checked. If none of
            // the first three is checked, the else branch stores 20.
            if (this.rdoDefault.Checked)
                MaxThreadNum = 5;
            else if (this.rdoS.Checked)
                MaxThreadNum = 10;
            else if (this.rdoSW.Checked)
                MaxThreadNum = 15;
            else
                MaxThreadNum = 20;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ToolSpeedSet", "MaxThreadNum", MaxThreadNum.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ToolSpeedSet", "SnatchToolSpeed", this.chkSNATCH.Checked.ToString().ToLower());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ToolSpeedSet", "CAToolSpeed", this.chkCOPYTOALIBABA.Checked.ToString().ToLower());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ToolSpeedSet", "SnatchJDToolSpeed", this.chkSNATCHJD.Checked.ToString().ToLower());
            XtraMessageBox.Show("设定成功!");
            this.Close();

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
