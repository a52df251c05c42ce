/*
 * A wizard step page that lets the user choose how product description images are handled before
 * moving on: either download and process them (text or picture watermark, plus hidden protection
 * options), or rewrite their addresses through up to five Weibo accounts. ShowView resets the
 * page, loads saved choices from ConfigData and hands the page to the tool's view model. Each
 * option change redraws a live watermark preview on a sample picture through PictureWaterMark.
 * btnNextStep_Click validates the chosen mode, writes the settings back to ConfigData and calls
 * the matching Present.OnNext overload. Present must be assigned before ShowView or any button
 * handler runs, because nearly every path reads Present.ToolCode or calls into the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.Properties;
using Renrafen.Tool.ComModule.TransDetail.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Log=Renrafen.CommonUtil.Log;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public partial class PicWaterMarkUcView : XtraUserControl, IPicWaterMarkUcView
    {
        /// <summary>
        /// Presenter that owns the wizard flow, the token exchange and the edition check. The
        /// handlers here dereference it without a null check.
        /// </summary>
        public IPicWaterMarkUcPresenter Present { get; set; }
        //如果是通用的水印，则使用这个图片
        private Image _exampleImage = Resources.examplePic;

        /// <summary>
        /// Replacement sample used for the preview when the tool code contains "AGENT".
        /// AgentToolSettings copies it into _exampleImage, so every later preview draws on it.
        /// </summary>
        private Image _agentExampleImage = Resources.agentExamplePic;

        /// <summary>
        /// Placeholder shown in picboxWaterPic when no watermark picture is chosen. AddPic,
        /// picboxWaterPic_BackgroundImageChanged and btnNextStep_Click compare it by reference, not
        /// by content, so this one instance is what means "no picture".
        /// </summary>
        private Image _noPicture = Resources.NoPicture;
        /// <summary>
        /// Current shrink rule passed to PictureWaterMark. The constructor overwrites this
        /// initializer: setting cbCompressSize to index 0 ("1/4") and checking rdbtncompress both
        /// map it to 原图的1_4 before the page is shown.
        /// </summary>
        CompressSize _compressSize = CompressSize.不缩小;
        /// <summary>
        /// Corner or centre used for text watermarks. The CheckedChanged handlers of the five rdbtn
        /// radio buttons keep it in step, and its integer value is saved as TextMarkLocation.
        /// </summary>
        private MarkLocation _textMarkLocation = MarkLocation.左上角;
        /// <summary>
        /// Same role for picture watermarks, driven by radioButton1 to radioButton5 and saved as
        /// PicMarkLocation.
        /// </summary>
        private MarkLocation _picMarkLocation = MarkLocation.左上角;
        /// <summary>
        /// Set by ShowView. When true, the protection and Weibo options are forced off and
        /// disabled, and SetUserSelectButton does not write IsProtectPic.
        /// </summary>
        private bool _isPaipai;

        /// <summary>
        /// Resets and fills the page each time it is shown, then asks the tool's view model to
        /// display it. isWaterPic locks the Weibo option off, and isSelectedWeibo pre-checks it.
        /// AgentToolSettings runs first so the agent sample is already in _exampleImage when the
        /// preview is first drawn.
        /// </summary>
        public void ShowView(bool isPaipai, bool isWaterPic, bool isSelectedWeibo)
        {
            //改变默认
            AgentToolSettings(Present.ToolCode);
            this._isPaipai = isPaipai;

            // If no view model exists for the tool code, nothing is reset and the page is not
            // displayed.
            ToolViewBase viewModel = ToolInfo.GetToolView(Present.ToolCode);
            if (viewModel != null)
            {
                // Unchecking both mode boxes fires their CheckedChanged handlers, which hide both
                // panels. The explicit Visible = false lines below cover the case where a box was
                // already unchecked and no event fired.
                this.ckbWeibo.Checked = false;
                this.ckbDownPic.Checked = false;
               
                this.plWeibo.Visible = false;
                this.plWater.Visible = false;

                // Gives the colour selector plColor as its target. plColor's BackColorChanged
                // handler redraws the text preview, so a colour change made there reaches the
                // preview.
                this.colorSelector1.paintControl = this.plColor;

                // Checking the text radio button fires rdBtnAddText_CheckedChanged, which shows
                // plText, hides plPic and draws the text preview.
                this.rdBtnAddText.Checked = true;
                this.pictureBox1.Image = _exampleImage;
                // Assigning the placeholder fires picboxWaterPic_BackgroundImageChanged, but that
                // handler skips the placeholder, so no picture preview is drawn here.
                this.picboxWaterPic.BackgroundImage = _noPicture;
                // Loads the saved font, colour, opacities, positions and text. Several of these
                // assignments raise handlers that redraw the preview along the way.
                GetDefault();

                //获取和设置默认
                GetUserSelectButton();
                // Fills the five account and token rows from the UseShortUrl section of the
                // config.
                this.GetDefaultUser();
                //是否是拍拍的，拍拍的保护图片和加水印都没有
                if (_isPaipai)
                {
                    // When _isPaipai is set, protection, anti-protection and Weibo rewriting are
                    // all turned off and locked, leaving only download processing with watermarks.
                    chkProtectPic.Checked = false;
                    chkProtectPic.Enabled = false;

                    chxFangBaoHu.Checked = false;
                    chxFangBaoHu.Enabled = false;

                    ckbWeibo.Checked = false;
                    ckbWeibo.Enabled = false;

                }
                // isSelectedWeibo is applied after this block. If both flags are true, the Weibo
                // box ends up checked while disabled.
                if(isWaterPic)
                {
                    this.ckbWeibo.Checked = false;
                    this.ckbWeibo.Enabled = false;
                }
                if (isSelectedWeibo)
                {
                    this.ckbWeibo.Checked = true;
                }
                // A saved ExportOrFenxiao of "1" or "2" hides the Weibo box and its hint label.
                // The checked state set above is kept.
                string exportOrFenxiao =ConfigData.GetUserConfig("AppConfig", "DefaultConfig",
                                                              "ExportOrFenxiao", "");
                if (exportOrFenxiao == "1" || exportOrFenxiao == "2")
                {
                    ckbWeibo.Visible = false;
                    this.label19.Visible = false;
                }
                // The view model receives this control only after all values are in place.
                viewModel.DisplayView(this);
            }
        }

        public PicWaterMarkUcView()
        {
            InitializeComponent();

            // The watermark settings panel stays hidden until chkPicAddWater is checked (see
            // chkPicAddWater_CheckedChanged).
            this.panelControl2.Visible = false;

            // Moving from no selection to index 0 fires cbCompressSize_SelectedIndexChanged, which
            // sets _compressSize and calls AddPic. With no watermark picture yet, AddPic only
            // shows the sample. Checking rdbtncompress then maps the same "1/4" again.
            this.cbCompressSize.SelectedIndex = 0;
            this.rdbtncompress.Checked = true;

            //原图下载方式
            int methodIndex = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig",
                                                 "DefaultExprotMethods", "Methods", "0"));
            // A stored method index of 0, which is also the default when nothing is saved,
            // disables the download processing box. Any other number leaves it enabled, and
            // nothing later in this class re-enables it.
            bool isYuanTuDown = methodIndex == 0 ? false : true;

            if (isYuanTuDown == false)
            {
                ckbDownPic.Enabled = false;
            }
        }

        #region 事件处理
        private void lnkRestart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks for confirmation, with the tool's name in the title. Only OK calls
            // Present.OnRestart; Cancel leaves the page unchanged.
            DialogResult tips =
                    XtraMessageBox.Show(
                        "重新开始后，会把当前已下载和编辑的商品数据删除，您确定要重新开始吗?",
                        ToolInfo.GetToolName(Present.ToolCode) + "提示",
                        MessageBoxButtons.OKCancel);
            if (tips.Equals(DialogResult.OK))
            {
                Present.OnRestart();
            }

        }
        #endregion


        #region 初始化界面
        /// <summary>
        /// 获取默认值
        /// </summary>
        private void GetDefault()
        {
            // Reads the saved font size and family, defaulting to 72 and 宋体, and shows them on the
            // font button as "family(size)", for example "宋体(72)".
            string size = ConfigData.GetUserConfig("AppConfig", "WaterMark", 
                "FontSize", "72");
            string family = ConfigData.GetUserConfig("AppConfig", "WaterMark", 
                "FontFamily", "宋体");
            this.sbtnFont.Text = family + "(" + size + ")";
            this.sbtnFont.ToolTipTitle = family + "(" + size + ")";

            //获取加粗
            string bold = ConfigData.GetUserConfig("AppConfig", "WaterMark", "FontBold", "false");
            //获取斜体
            string italic = ConfigData.GetUserConfig("AppConfig", "WaterMark", "FontItalic", "false");
            //获取下划线
            string underline = ConfigData.GetUserConfig("AppConfig", "WaterMark", "FontUnderline", "false");
            //获取删除线
            string strikeput = ConfigData.GetUserConfig("AppConfig", "WaterMark", "FontStrikeout", "false");

            string color = ConfigData.GetUserConfig("AppConfig", "WaterMark",
                "WaterTextColor", "");
            // Colour is stored as the signed integer from Color.ToArgb, written by
            // btnNextStep_Click. An empty value falls back to red.
            if (!string.IsNullOrEmpty(color))
            {
                this.colorSelector1.DefaultColor = Color.FromArgb(DataConvert.ToInt(color));
            }
            else
            {
                this.colorSelector1.DefaultColor = Color.Red;
            }
            // Assigning plColor.BackColor fires plColor_BackColorChanged, which calls AddText. If
            // the text box is still empty at this point, only the sample image is shown.
            this.plColor.BackColor = this.colorSelector1.DefaultColor;
            //选择加粗
            this.chkboxBold.Checked = DataConvert.ToBoolean(bold);
            // 选择斜体
            this.chkboxItalic.Checked = DataConvert.ToBoolean(italic);
            //选择删除线 
            this.chkboxStrikeout.Checked = DataConvert.ToBoolean(strikeput);
            //选择下划线 
            this.chkboxUnderline.Checked = DataConvert.ToBoolean(underline);

            // The style checkboxes above are set in code, which does not raise their Click
            // handlers, so the styled font is built here once. A size that converts to 0 or less
            // is raised to 1, because the Font constructor rejects sizes that are not positive.
            float size2 = (float)DataConvert.ToDouble(size);
            if (size2 < 0.0001)
            {
                size2 = 1;
            }
            

            // GetFontStyle reads the four checkboxes just set, so the dialog font carries the
            // saved bold, italic, strikeout and underline flags.
            Font font = new Font(family, size2, GetFontStyle());
            this.fontDialog.Font = font;

            string transparence = ConfigData.GetUserConfig("AppConfig", "WaterMark", "Transparence", "100");
            // The spin box keeps its default range of 0 to 100, and setting Value outside it
            // throws, so a saved opacity must lie in that range. Its ValueChanged handler redraws
            // the text preview.
            numFontTransparence.Value = DataConvert.ToInt(transparence);
            //位置默认值
            string location = ConfigData.GetUserConfig("AppConfig", "WaterMark", "TextMarkLocation", "5");
            // Stored codes map 1 to left-up, 2 to left-down, 3 to right-up, 4 to right-down and 5
            // to middle. Checking a button runs its handler, which sets _textMarkLocation. Any
            // other value leaves the buttons and the field unchanged. btnNextStep_Click writes
            // these codes back as the integer value of MarkLocation, so this table must agree with
            // that enum.
            switch (location)
            {
                case "5":
                    rdbtnmiddle.Checked = true;
                    break;
                case "1":
                    rdbtmleftup.Checked = true;
                    break;
                case "3":
                    rdbtnrightup.Checked = true;
                    break;
                case "2":
                    rdbtnleftdown.Checked = true;
                    break;
                case "4":
                    rdbtnrightdown.Checked = true;
                    break;
                default:
                    break;
            }

            //图片透明度
            string pictransparence = ConfigData.GetUserConfig("AppConfig", "WaterMark", "PicTransparence", "100");
            // Same 0 to 100 rule as the text opacity. Its handler calls AddPic, which shows the
            // plain sample while no picture is loaded.
            numPicTransparence.Value = DataConvert.ToInt(pictransparence);
            //图片位置
            string piclocation = ConfigData.GetUserConfig("AppConfig", "WaterMark", "PicMarkLocation", "5");
            // Same code table as for text, applied to radioButton5 (1), radioButton2 (2),
            // radioButton4 (3), radioButton1 (4) and radioButton3 (5), whose handlers set
            // _picMarkLocation.
            switch (piclocation)
            {
                case "5":
                    radioButton3.Checked = true;
                    break;
                case "1":
                    radioButton5.Checked = true;
                    break;
                case "3":
                    radioButton4.Checked = true;
                    break;
                case "2":
                    radioButton2.Checked = true;
                    break;
                case "4":
                    radioButton1.Checked = true;
                    break;
                default:
                    break;
            }
            //水印文字
            string wateText = ConfigData.GetUserConfig("AppConfig", "WaterMark", "WaterText", "");
            // Setting Text fires txtboxStr_TextChanged only when the value differs from what the
            // box already holds, for example when the page is shown a second time with the same
            // text. The explicit AddText below still redraws a non-empty saved text in that case.
            this.txtboxStr.Text = wateText;
            if (!string.IsNullOrEmpty(wateText))
            {
                AddText();
            }
        }
        #endregion

        #region 画图
        /// <summary>
        /// 添加图片水印
        /// </summary>
        private void AddPic()
        {
            // Builds the picture preview on the sample image. The 0 to 100 opacity becomes 0.0 to
            // 1.0, so 70 gives 0.7. Location and shrink rule come from the fields kept up to date
            // by the radio buttons and compress controls.
            Image image1 = this._exampleImage;
            //添加图片水印
            Image imageWater = this.picboxWaterPic.BackgroundImage;
            // With no picture, or the placeholder (compared by reference), the preview falls back
            // to the plain sample and nothing is drawn.
            if (imageWater == null || imageWater == this._noPicture)
            {
                this.pictureBox1.Image = this._exampleImage;
               
                return;
            }

            float transparence = ((float)numPicTransparence.Value) / 100;

            // PictureWaterMark draws imageWater onto the sample, and the result replaces
            // pictureBox1's image on every redraw.
            PictureWaterMark pictureWaterMark = new PictureWaterMark(image1, imageWater, transparence, this._picMarkLocation, _compressSize);
            Image outimage = pictureWaterMark.MarkByLocation();
            pictureBox1.Image = outimage;
        }

        private void combxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddText();
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        private void AddText()
        {
            // Text counterpart of AddPic. It takes the font from fontDialog, the colour from
            // plColor.BackColor, the opacity from numFontTransparence divided by 100, and
            // _textMarkLocation. The same _compressSize is passed as for pictures.
            Image image1 = this._exampleImage;
            string path = this.txtboxStr.Text;
            // An empty watermark text (held in path) shows the plain sample instead of drawing.
            if (string.IsNullOrEmpty(path))
            {
                this.pictureBox1.Image = this._exampleImage;
                
                return;
            }

            Font font = this.fontDialog.Font;
            Color fontColor = this.plColor.BackColor;
            float transparence = ((float)numFontTransparence.Value) / 100;

            PictureWaterMark pictureWaterMark =
                new PictureWaterMark(image1, path, font, fontColor, transparence, this._textMarkLocation, _compressSize);
            Image outimage = pictureWaterMark.MarkByLocation();
            pictureBox1.Image = outimage;
        }

        /// <summary>
        /// 选择图片水印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectPic_Click(object sender, EventArgs e)
        {
            // Restricts the dialog to existing gif, jpg, bmp and png files.
            OpenFileDialog od = new OpenFileDialog();
            od.Title = "选择文件(Open)";
            od.Filter = "Gif图片;Jpg图片;Bmp图片;Png图片|*.gif;*.jpg;*.bmp;*.png";
            od.ValidateNames = true;
            od.CheckFileExists = true;
            od.CheckPathExists = true;

            try
            {
                if (od.ShowDialog() == DialogResult.OK)
                {
                    // Assigning the loaded image as BackgroundImage fires
                    // picboxWaterPic_BackgroundImageChanged, which redraws in picture mode. A file
                    // that cannot be read as an image lands in the catch, its message is shown,
                    // and the current picture stays.
                    Image img = Image.FromFile(od.FileName);

                    picboxWaterPic.BackgroundImage = img;
                }
            }
            catch (Exception ct)
            {

                XtraMessageBox.Show(ct.Message.ToString());
            }
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdBtnAddText_CheckedChanged(object sender, EventArgs e)
        {
            // Both mode buttons share panel3, so checking one unchecks the other and both handlers
            // run. Each sets the two panels from its own state, and only the newly checked one
            // redraws.
            this.plText.Visible = this.rdBtnAddText.Checked;
            this.plPic.Visible = !this.rdBtnAddText.Checked;

            if (rdBtnAddText.Checked)
            {
                AddText();
            }
        }
        #endregion

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            // Going back is left entirely to the presenter; nothing on this page is saved.
            Present.OnBeforeStep();
        }

        /// <summary>
        /// 选择图片水印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdBtnAddPic_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of rdBtnAddText_CheckedChanged for picture mode.
            this.plText.Visible = !this.rdBtnAddPic.Checked;
            this.plPic.Visible = this.rdBtnAddPic.Checked;

            if (rdBtnAddPic.Checked)
            {
                AddPic();
            }
        }

        #region 水印文字改变事件
        private void txtboxStr_TextChanged(object sender, EventArgs e)
        {
            // Each text change rebuilds fontDialog.Font from its current name and size plus the
            // checkbox styles before redrawing, so the preview uses exactly the styles the
            // checkboxes show.
            FontStyle fs = GetFontStyle();

            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;

            AddText();
        }

        private FontStyle GetFontStyle()
        {
            // ORs the checked flags onto Regular. Bold and underline checked gives Bold |
            // Underline; nothing checked gives Regular.
            FontStyle fs = FontStyle.Regular;
            //粗体
            if (this.chkboxBold.Checked)
            {
                fs = fs| FontStyle.Bold;
            }
            //斜体
            if (this.chkboxItalic.Checked)
            {
                fs = fs | FontStyle.Italic;
            }
            //删除线
            if (this.chkboxStrikeout.Checked)
            {
                fs = fs | FontStyle.Strikeout;
            }
            //下划线
            if (this.chkboxUnderline.Checked)
            {
                fs = fs | FontStyle.Underline;
            }
            return fs;
        }

        private void plColor_BackColorChanged(object sender, EventArgs e)
        {
            // Runs on every colour change of plColor, including the assignment in GetDefault, and
            // redraws the text preview.
            AddText();
        }

        private void rdbtnmiddle_CheckedChanged(object sender, EventArgs e)
        {
            // All five text-location handlers follow one pattern. The event from the button being
            // unchecked is ignored, and the newly checked button stores its MarkLocation and
            // redraws, so each selection change redraws once.
            if (rdbtnmiddle.Checked)
            {
                _textMarkLocation = MarkLocation.中间;
                AddText();
            }
        }

        private void rdbtnrightup_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtnrightup.Checked)
            {
                _textMarkLocation = MarkLocation.右上角;
                AddText();
            }
        }

        private void rdbtnrightdown_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtnrightdown.Checked)
            {
                _textMarkLocation = MarkLocation.右下角;
                AddText();
            }
        }

        private void rdbtnleftdown_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtnleftdown.Checked)
            {
                _textMarkLocation = MarkLocation.左下角;
                AddText();
            }
        }

        private void rdbtmleftup_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtmleftup.Checked)
            {
                _textMarkLocation = MarkLocation.左上角;
                AddText();
            }
        }

        private void numFontTransparence_ValueChanged(object sender, EventArgs e)
        {
            // Any opacity change, including the one made in GetDefault, redraws the text preview.
            AddText();
        }

        private void numPicTransparence_ValueChanged(object sender, EventArgs e)
        {
            // Redraws the picture preview with the new opacity, or shows the plain sample while no
            // picture is chosen.
            AddPic();
        }
        #endregion

        private void btnDeletePic_Click(object sender, EventArgs e)
        {
            // Restores the placeholder. The BackgroundImageChanged handler skips the placeholder,
            // so AddPic is called here to reset the preview to the plain sample.
            this.picboxWaterPic.BackgroundImage = _noPicture;
            AddPic();
        }

        #region 图片位置

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // Picture-location handlers follow the same pattern as the text ones, writing
            // _picMarkLocation and redrawing with AddPic.
            if (radioButton5.Checked)
            {
                _picMarkLocation = MarkLocation.左上角;
                AddPic();
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                _picMarkLocation = MarkLocation.右上角;
                AddPic();
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                this._picMarkLocation = MarkLocation.中间;
                AddPic();
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                this._picMarkLocation = MarkLocation.左下角;
                AddPic();
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                this._picMarkLocation = MarkLocation.右下角;
                AddPic();
            }
        }
        #endregion

        /// <summary>
        /// 处理背景图片改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picboxWaterPic_BackgroundImageChanged(object sender, EventArgs e)
        {
            // Redraws only in picture mode and only for a real picture. The placeholder case is
            // covered by btnDeletePic_Click calling AddPic itself.
            if (rdBtnAddPic.Checked)
            {
                if (this.picboxWaterPic.BackgroundImage != this._noPicture)
                {
                    AddPic();
                }
            }
            
        }

        private void sbtnFont_Click(object sender, EventArgs e)
        {
           
            // Before opening, the dialog font is rebuilt with the checkbox styles, so the dialog
            // opens showing what the checkboxes say.
            FontStyle fs = GetFontStyle();
            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;

            
            // On OK, the chosen styles are copied back into the checkboxes. Setting Checked in
            // code does not raise their Click handlers, so the font is not rebuilt again. The
            // button text becomes, for example, "宋体(72)". Cancel keeps the font built above.
            if (this.fontDialog.ShowDialog() == DialogResult.OK)
            {
                //加粗
                bool bold = this.fontDialog.Font.Bold;
                //斜体
                bool italic = this.fontDialog.Font.Italic;
                //下划线
                bool underline = this.fontDialog.Font.Underline;
                //删除线
                bool strikeput = this.fontDialog.Font.Strikeout;

                this.chkboxBold.Checked = bold;
                this.chkboxItalic.Checked = italic;
                this.chkboxStrikeout.Checked = strikeput;
                this.chkboxUnderline.Checked = underline;
                this.sbtnFont.Text = this.fontDialog.Font.Name + "(" + this.fontDialog.Font.Size + ")";
                this.sbtnFont.ToolTipTitle = this.fontDialog.Font.Name + "(" + this.fontDialog.Font.Size + ")";
                this.AddText();
            }
            
            
        }

        /// <summary>
        /// 加粗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkboxBold_Click(object sender, EventArgs e)
        {
            // A CheckBox raises Click after it has toggled Checked, so GetFontStyle already sees
            // the new state. The italic, underline and strikeout handlers repeat the same three
            // steps.
            FontStyle fs = GetFontStyle();
            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;
            AddText();
        }

        /// <summary>
        /// 斜体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkboxItalic_Click(object sender, EventArgs e)
        {
            FontStyle fs = GetFontStyle();
            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;
            AddText();
        }

        /// <summary>
        /// 下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkboxUnderline_Click(object sender, EventArgs e)
        {
            FontStyle fs = GetFontStyle();
            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;
            AddText();
        }

        /// <summary>
        /// 删除线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkboxStrikeout_Click(object sender, EventArgs e)
        {
            FontStyle fs = GetFontStyle();
            Font font = new Font(this.fontDialog.Font.Name, this.fontDialog.Font.Size, fs);
            fontDialog.Font = font;
            AddText();
        }

        /// <summary>
        /// 描述图片是否添加水印被改变之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPicAddWater_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the watermark settings panel only while watermarking is checked.
            if (chkPicAddWater.Checked)
            {
                this.panelControl2.Visible = true;
            }
            else
            {
                this.panelControl2.Visible = false;
            }
        }

        private void plColor_Click(object sender, EventArgs e)
        {
            // Clicking the colour strip toggles the selector. Clicking elsewhere on plText hides
            // it (see plText_MouseClick).
            if (!this.colorSelector1.Visible)
            {
                this.colorSelector1.Visible = true;
            }
            else
            {
                this.colorSelector1.Visible = false;
            }
        }
        /// <summary>
        /// Writes the resolved token back into the token box of row index, so a code or pasted
        /// address entered by the user is replaced by the token that passed verification. Indexes
        /// outside 1 to 5 change nothing.
        /// </summary>
        private void ReSetTokenText(int index, string factToken)
        {
            if (index == 1)
            {
                this.txtWeiboToken1.Text = factToken;
                return;
            }
            if (index == 2)
            {
                this.txtWeiboToken2.Text = factToken;
                return;
            }
            if (index == 3)
            {
                this.txtWeiboToken3.Text = factToken;
                return;
            }
            if (index == 4)
            {
                this.txtWeiboToken4.Text = factToken;
                return;
            }
            if (index == 5)
            {
                this.txtWeiboToken5.Text = factToken;
                return;
            }
        }
        /// <summary>
        /// Validates one account row. It returns an empty message on success or for a blank row
        /// (with isEmpty true), and otherwise returns the message to show. factToken is set only
        /// when the token passes Present.VerifyUserNameAndToken.
        /// </summary>
        private string CheckWeiboInfo(int index, string userName, string tokenStr, out bool isEmpty, out string factToken)
        {
            isEmpty = false;
            factToken = string.Empty;
            string returnMsg = string.Empty;
            // Both boxes blank means an unused row, not an error.
            if(string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(tokenStr))
            {
                isEmpty = true;
                return returnMsg;
            }

            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(tokenStr))
            {
                //解析授权码
                //1. 有"="号
                int pre = tokenStr.IndexOf("=");
                string userToken = string.Empty;
                string code = string.Empty;
                // Input with '=' and at least 32 characters after it counts as a returned address,
                // and the 32 characters after the first '=' are the code. For 37 characters with
                // '=' at index 4, 4 < 37 − 32 = 5 holds, and Substring(5, 32) takes the last 32.
                // For 40 characters with '=' at index 10, 10 < 8 fails, and the whole input is
                // used as a token.
                if(pre >= 0 && pre < tokenStr.Length - 32 )
                {    
                    code = tokenStr.Substring(pre + 1, 32).ToString();
                    try
                    {
                        // The code is exchanged through the presenter. Any exception is logged and
                        // treated as an empty token, which yields the "incorrect code" message
                        // below.
                        userToken = Present.GetUserTokenFromCode(code);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        userToken = string.Empty;
                    }
                }
                else if (pre < 0 && tokenStr.Length == 32)
                {
                    //用户有可能直接输入的为授权码
                    code = tokenStr;
                    // Input of exactly 32 characters without '=' is taken as a bare code.
                    try
                    {
                        userToken = Present.GetUserTokenFromCode(code);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        userToken = string.Empty;

                    }
                }
                else
                {
                    // Anything else is assumed to be a token already.
                    userToken = tokenStr;
                }
                if (string.IsNullOrEmpty(userToken))
                {
                    returnMsg = "【新浪授权码" + index + "】中输入的授权码不正确。请重新获取并输入。" + Environment.NewLine +
                                Environment.NewLine +"如果不会获取，请单击查看帮助“如何获取授权码?”";
                }
                else
                {
                    // Only a non-empty token is checked against the user name. A failure is
                    // reported as a wrong or expired code.
                    bool verifyFlag = Present.VerifyUserNameAndToken(userName, userToken);
                    if( !verifyFlag)
                    {
                        returnMsg = "【新浪授权码" + index + "】中输入的授权码不正确或者已过期。请重新获取并输入。" + Environment.NewLine +
                                    Environment.NewLine + "如果不会获取，请单击查看帮助“如何获取授权码?”";
                    }
                    else
                    {
                        factToken = userToken;
                    }
                }
            }
            else if (string.IsNullOrEmpty(userName))
            {
                // Exactly one of the two boxes is filled, and the message names the row and the
                // missing box.
                returnMsg = "请在【新浪微博账号" + index + "】中输入微博帐号";
            }
            else if (string.IsNullOrEmpty(tokenStr))
            {
                returnMsg = "请在【新浪授权码" + index + "】中输入微博帐号“" + userName + "”对应的授权码";
            }
            return returnMsg;
        }
        /// <summary>
        /// Checks one row and records it in userTokenDic, keyed by user name. It returns false only
        /// after showing an error; blank rows return true without adding anything. A user name
        /// already in the dictionary returns true at once, so a later row with the same name is not
        /// checked and its token is not used.
        /// </summary>
        private bool CheckWeibo(int index, string weiboUsername, 
            string weiboToken, ref Dictionary<string, string> userTokenDic)
        {
            //key:用户名   value:授权码
            string factToken = string.Empty;
            bool isEmpty = false;
            if (userTokenDic.ContainsKey(weiboUsername))
            {
                factToken = userTokenDic[weiboUsername];
                return true;
            }
            string returnMsg = this.CheckWeiboInfo(index, weiboUsername, weiboToken, out isEmpty, out factToken);
            if (!isEmpty)
            {
                if (!string.IsNullOrEmpty(returnMsg))
                {
                    XtraMessageBox.Show(returnMsg);
                    return false;
                }
                else
                {
                    //设置需要转义的url
                    ReSetTokenText(index, factToken);
                    // The verified token, not the raw input, is stored. This is what
                    // SetDefaultWeibo later saves and what Present.OnNext receives.
                    userTokenDic[weiboUsername] = factToken;
                    return true;
                }
            }
            return true;
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // There are three paths: download processing, Weibo rewriting, or plain next step. The
            // two mode checkboxes uncheck each other, so at most one of the first two applies.
            if (ckbDownPic.Checked)
            {
                bool protectPic = false;
                bool isChange = false;

                bool isWateRMark = false;
                bool isProtectPic = false;
                AddWaterMarkEntity addWaterMarkEntity = null;

                // The presenter supplies the folder for processed pictures. An empty path stops
                // here, and a folder that cannot be created stops after logging.
                string savePath = Present.GetDefaultWaterPath();
                if (string.IsNullOrEmpty(savePath))
                {
                    XtraMessageBox.Show("请选择图片路径！", "提示");
                    return;
                }
                try
                {
                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }
                }
                catch (Exception exception)
                {
                    Log.WriteLog(exception);
                    XtraMessageBox.Show("创建图片存放路径出现异常", "提示");
                    return;
                }


                isProtectPic = chxFangBaoHu.Checked;

                isWateRMark = chkPicAddWater.Checked;

                protectPic = chkProtectPic.Checked;

                // isChange is true only when watermarking, protection or anti-protection is
                // chosen. With none chosen, the step still calls OnNext, with isChange false and a
                // null entity.
                if (isProtectPic || isWateRMark || protectPic)
                {
                    isChange = true;

                    // If the presenter reports that a higher edition is needed, processing is
                    // turned off (which hides its panel) and the step does not advance.
                    bool needOrderHighVer = Present.NeedOrderHighVer();
                    if (needOrderHighVer)
                    {
                        ckbDownPic.Checked = false;
                        return;
                    }

                    // Watermarking needs content: non-empty text in text mode, or a picture other
                    // than the placeholder in picture mode.
                    if (isWateRMark)
                    {
                        if (this.rdBtnAddText.Checked)
                        {
                            if (string.IsNullOrEmpty(this.txtboxStr.Text))
                            {
                                XtraMessageBox.Show("请先输入水印文字", "提示信息");
                                return;
                            }
                        }
                        else if(this.rdBtnAddPic.Checked)
                        {
                            if (this.picboxWaterPic.BackgroundImage == _noPicture)
                            {
                                XtraMessageBox.Show("请先选择水印图片", "提示信息");
                                return;
                            }
                        }
                    }
                    
                    //询问用户是否同意下载
                    string message =
                        "对描述图片进行处理时，系统会自动将描述图片都下载到您的电脑中，再进行处理。这个过程比较耗时，请耐心等候！";
                    if (isProtectPic)
                    {
                        message += Environment.NewLine + "同时，进行防描述图片保护，会导致您的电脑暂时性变慢，处理完后会恢复正常。";
                    }
                    message = message + Environment.NewLine + Environment.NewLine +
                              "您确认现在就开始处理描述图片吗？";
                    // OK is the default button here; any other answer stops the step.
                    DialogResult dresult = XtraMessageBox.Show(message,
                                            "处理描述图片提示",
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1);
                    if (dresult != DialogResult.OK)
                    {
                        return;
                    }
                    //检查硬盘空间剩余量
                    try
                    {
                        // The drive holding savePath must have at least 500 × 1024 × 1024 =
                        // 524,288,000 bytes free. That product fits in an int before being widened
                        // to Int64. Below it, the folder size view is shown and the step stops.
                        // Errors while reading the drive are logged, and the check is skipped.
                        DirectoryInfo dir = new DirectoryInfo(savePath);
                        String rootdir = dir.Root.Name;
                        DriveInfo drive = new DriveInfo(rootdir);
                        Int64 freeSpace = drive.AvailableFreeSpace;
                        Int64 needSpace = 500 * 1024 * 1024;
                        //剩余空间不足500M
                        if (freeSpace < needSpace)
                        {
                            ShowDirectorySizeView view = new ShowDirectorySizeView(savePath);
                            view.ShowDialog();
                            return;
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception);
                    }
                }
                // Settings are saved only after every check and the confirmation have passed, so a
                // cancelled run keeps the previous config.
                if (isWateRMark)
                {
                    if (this.rdBtnAddText.Checked)
                    {
                        //记录水印文字
                        string testString = this.txtboxStr.Text;
                        // Saves text, font and colour so GetDefault restores them next time.
                        // Colour is written as the ToArgb integer that GetDefault turns back into
                        // a colour with Color.FromArgb.
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "WaterText", testString);

                        //记录水印字体大小
                        double size = DataConvert.ToDouble(this.fontDialog.Font.Size);
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontSize", size.ToString());
                        //记录水印字体
                        string family = this.fontDialog.Font.Name;
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontFamily", family);

                        //加粗
                        bool bold = this.fontDialog.Font.Bold;
                        //斜体
                        bool italic = this.fontDialog.Font.Italic;
                        //下划线
                        bool underline = this.fontDialog.Font.Underline;
                        //删除线
                        bool strikeput = this.fontDialog.Font.Strikeout;

                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontBold", DataConvert.ToString(bold));
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontItalic", DataConvert.ToString(italic));
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontUnderline", DataConvert.ToString(underline));
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontStrikeout", DataConvert.ToString(strikeput));

                        //记录水印字体颜色
                        Color color = this.plColor.BackColor;

                        int colorArgb = color.ToArgb();
                        string colorString = DataConvert.ToString(colorArgb);
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "WaterTextColor", colorString);

                        //记录水印透明度
                        float alpha = ((float)numFontTransparence.Value) / 100;

                        bool b = bold;
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "FontBold", DataConvert.ToString(b));

                        // Opacity is saved back on the 0 to 100 scale that GetDefault feeds into
                        // numFontTransparence.
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "Transparence",
                                                 DataConvert.ToString(alpha*100));

                        //记录水印位置
                        ConfigData.SetUserConfig("AppConfig", "WaterMark", "TextMarkLocation",
                                                 DataConvert.ToString((int) this._textMarkLocation));

                        Font waterTextFont = this.fontDialog.Font;
                        bool isAddWaterToo = this.ckboxAddWaterToo.Checked;
                        // The entity carries what the processing step needs for a text watermark,
                        // with aexeType "txt" marking the kind. isNotAddWaterToo takes
                        // ckboxAddWaterToo, whose label says pictures that already carry a
                        // watermark get no second one.
                        addWaterMarkEntity = new AddWaterMarkEntity()
                                                   {
                                                       isNotAddWaterToo = isAddWaterToo,
                                                       aexeType = "txt",
                                                       awaterText = testString,
                                                       atextFont = waterTextFont,
                                                       atextColor = color,
                                                       atransparence = alpha,
                                                       amarkLocation = this._textMarkLocation,
                                                       compressSize = this._compressSize
                                                   };
                    }
                    else if (this.rdBtnAddPic.Checked)
                    {
                        //水印图片
                        float transparence = ((float)numPicTransparence.Value) / 100;
                        // The picture is passed as the in-memory image and is not saved to config;
                        // only its opacity and location are.
                        Image waterImage = this.picboxWaterPic.BackgroundImage;

                        ConfigData.SetUserConfig("AppConfig", "WaterMark",
                                                 "PicTransparence", DataConvert.ToString(transparence * 100));

                        ConfigData.SetUserConfig("AppConfig", "WaterMark",
                            "PicMarkLocation", DataConvert.ToString((int)this._picMarkLocation));

                        bool isAddWaterToo = this.ckboxAddWaterToo.Checked;
                        // Picture counterpart of the text entity, marked "pic" and carrying the
                        // watermark image instead of text, font and colour.
                        addWaterMarkEntity = new AddWaterMarkEntity()
                                                 {
                                                     isNotAddWaterToo = isAddWaterToo,
                                                     aexeType = "pic",
                                                     atransparence = transparence,
                                                     awaterImg = waterImage,
                                                     amarkLocation = this._picMarkLocation,
                                                     compressSize = _compressSize
                                                 };
                    }
                    
                    
                }
                // The three processing choices are saved only on this path, just before control
                // passes to the presenter.
                SetUserSelectButton();
                Present.OnNext(isChange, savePath, isProtectPic, isWateRMark, addWaterMarkEntity, protectPic);
            }
            else if (ckbWeibo.Checked)
            {
                //检查用户名和授权码
                try
                {
                    // When the address rewriting box is off, the page moves on without any
                    // accounts.
                    if (this.chkIsUseSinaWeibo.Checked)
                    {
                        bool needOrderHighVer = Present.NeedOrderHighVer();
                        if (needOrderHighVer)
                        {
                            ckbWeibo.Checked = false;
                            return;
                        }
                        // Rows are checked in order 1 to 5, and the first failing row stops the
                        // step after showing its message.
                        Dictionary<string, string> userTokenDic = new Dictionary<string, string>();
                        //1
                        bool checkFlag = this.CheckWeibo(1, this.txtWeiboUserName1.Text.Trim(), this.txtWeiboToken1.Text.Trim(), ref userTokenDic);
                        if (!checkFlag)
                        {
                            return;
                        }
                        //2
                        checkFlag = this.CheckWeibo(2, this.txtWeiboUserName2.Text.Trim(), this.txtWeiboToken2.Text.Trim(), ref userTokenDic);
                        if (!checkFlag)
                        {
                            return;
                        }
                        //3
                        checkFlag = this.CheckWeibo(3, this.txtWeiboUserName3.Text.Trim(), this.txtWeiboToken3.Text.Trim(), ref userTokenDic);
                        if (!checkFlag)
                        {
                            return;
                        }
                        //4
                        checkFlag = this.CheckWeibo(4, this.txtWeiboUserName4.Text.Trim(), this.txtWeiboToken4.Text.Trim(), ref userTokenDic);
                        if (!checkFlag)
                        {
                            return;
                        }
                        //5
                        checkFlag = this.CheckWeibo(5, this.txtWeiboUserName5.Text.Trim(), this.txtWeiboToken5.Text.Trim(), ref userTokenDic);
                        if (!checkFlag)
                        {
                            return;
                        }
                        // At least one complete, verified row is required.
                        if (userTokenDic.Count <= 0)
                        {
                            XtraMessageBox.Show("请至少输入一个新浪微博帐号及其对应的授权码");
                            return;
                        }
                        // Cancel is the default button here, so pressing Enter does not start the
                        // rewriting.
                        DialogResult result = XtraMessageBox.Show("本功能仅推荐制作代销数据包时使用，制作自用数据包时不推荐。" + Environment.NewLine +
                                                      Environment.NewLine + Environment.NewLine + "您确定要将描述图片进行新浪微博转义吗？", "图片转义提示",
                                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                        // Accounts are saved before the presenter is called, taking slots from 1
                        // upward in the dictionary's enumeration order.
                        this.SetDefaultWeibo(userTokenDic);
                        //可以进行微博转义
                        Present.OnNext(userTokenDic);
                    }
                    else
                    {
                        Present.OnNext();
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from the checks or presenter calls on this path is logged and
                    // reported with one generic message.
                    Log.WriteLog(exception);
                    XtraMessageBox.Show("进行微博转义时出现未知异常", "提示信息");
                }
                
            }
            else
            {
                Present.OnNext();
            }
           
        }

        /// <summary>
        /// 获取用户界面选择状态
        /// </summary>
        private void GetUserSelectButton()
        {
            // Restores the processing choices from the ContentWaterMark section, then hides the
            // protection options. For protection and anti-protection, any saved value leaves the
            // box unchecked; only IsPicAddWater is applied as a boolean.
            string protectPic;
            if (!_isPaipai)
            {
                //防盗图
                protectPic = ConfigData.GetUserConfig("AppConfig", "ContentWaterMark", "IsProtectPic", "");
                if(!string.IsNullOrEmpty(protectPic))
                {
                    chkProtectPic.Checked = false;
                }
            }
            //防保护
            string fangbaohu = ConfigData.GetUserConfig("AppConfig", "ContentWaterMark", "IsFangBaoHu", "");
            if (!string.IsNullOrEmpty(fangbaohu))
            {
                chxFangBaoHu.Checked = false;
            }
            //添加水印
            string isAddWater = ConfigData.GetUserConfig("AppConfig", "ContentWaterMark", "IsPicAddWater", "");
            if(!string.IsNullOrEmpty(isAddWater))
            {
                chkPicAddWater.Checked = DataConvert.ToBoolean(isAddWater);
            }

            // The two protection rows are hidden, and chkPicAddWater and label4 move to the
            // top-row coordinates used by chkProtectPic and label6, so watermarking is the only
            // visible processing option.
            this.chkProtectPic.Visible = false;
            this.pictureBox3.Visible = false;

            this.label6.Visible = false;
            this.chxFangBaoHu.Visible = false;

            this.label3.Visible = false;

            this.chkPicAddWater.Location = new Point(5, 3);
            this.label4.Location = new Point(146, 4);
        }

        /// <summary>
        /// 设置用户界面选择状态
        /// </summary>
        private void SetUserSelectButton()
        {
            //记录是否进行对描述图片进行处理
            string protectPic;
            // Writes each choice as "true" or "false", the form GetUserSelectButton reads with
            // DataConvert.ToBoolean. IsProtectPic is not written when _isPaipai is set.
            if (!_isPaipai)
            {
                //防盗图
                protectPic = string.Empty;
                if (chkProtectPic.Checked)
                {
                    protectPic = "true";
                }
                else
                {
                    protectPic = "false";
                }
                if (!string.IsNullOrEmpty(protectPic))
                {
                    ConfigData.SetUserConfig("AppConfig", "ContentWaterMark", "IsProtectPic", protectPic);
                }
            }
            //防保护
            string fangbaohu = string.Empty;
            if (chxFangBaoHu.Checked)
            {
                fangbaohu = "true";
            }
            else
            {
                fangbaohu = "false";
            }
            if (!string.IsNullOrEmpty(fangbaohu))
            {
                ConfigData.SetUserConfig("AppConfig", "ContentWaterMark", "IsFangBaoHu", fangbaohu);
            }
            //添加水印
            string isAddWater = string.Empty;
            if (chkPicAddWater.Checked)
            {
                isAddWater = "true";
            }
            else
            {
                isAddWater = "false";
            }
            if (!string.IsNullOrEmpty(isAddWater))
            {
                ConfigData.SetUserConfig("AppConfig", "ContentWaterMark", "IsPicAddWater", isAddWater);
            }
        }

        private void plText_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the text panel background closes the colour selector opened by
            // plColor_Click.
            this.colorSelector1.Visible = false;
        }

       #region  微博相关
        private void lkSignUpWeibo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://weibo.com/signup/signup.php";
            // Opens the Weibo sign-up page in the default browser.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void chkIsUseSinaWeibo_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the account rows only while address rewriting is on.
            this.panelControl6.Visible = chkIsUseSinaWeibo.Checked;
        }

        /// <summary>
        /// Saves each pair as WeiboUserName{n} and WeiboUserToken{n}, with n counting from 1; two
        /// accounts fill slots 1 and 2. GetDefaultUser reads slots 1 to 5, and slots above the
        /// count are not written here.
        /// </summary>
        public void SetDefaultWeibo(IDictionary<string, string> userWeiBoInfoList)
        {
            //记录微博帐号及授权码
            int index = 1;
            foreach (KeyValuePair<string, string> kvPair in userWeiBoInfoList)
            {
                ConfigData.SetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName" + index, kvPair.Key);
                ConfigData.SetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken" + index, kvPair.Value);
                index++;
            }
        }
        /// <summary>
        /// Loads the five saved rows with whitespace trimmed. Missing entries give blank boxes,
        /// which CheckWeiboInfo treats as unused rows.
        /// </summary>
        private void GetDefaultUser()
        {
            string weiboName = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName1", "");
            this.txtWeiboUserName1.Text = weiboName.Trim();

            string weiboToken = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken1", "");
            this.txtWeiboToken1.Text = weiboToken.Trim();

            string weiboName2 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName2", "");
            this.txtWeiboUserName2.Text = weiboName2.Trim();

            string weiboToken2 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken2", "");
            this.txtWeiboToken2.Text = weiboToken2.Trim();

            string weiboName3 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName3", "");
            this.txtWeiboUserName3.Text = weiboName3.Trim();

            string weiboToken3 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken3", "");
            this.txtWeiboToken3.Text = weiboToken3.Trim();

            string weiboName4 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName4", "");
            this.txtWeiboUserName4.Text = weiboName4.Trim();

            string weiboToken4 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken4", "");
            this.txtWeiboToken4.Text = weiboToken4.Trim();

            string weiboName5 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserName5", "");
            this.txtWeiboUserName5.Text = weiboName5.Trim();

            string weiboToken5 = ConfigData.GetUserConfig("AppConfig", "UseShortUrl", "WeiboUserToken5", "");
            this.txtWeiboToken5.Text = weiboToken5.Trim();

        }
        #endregion
        private void ckbWeibo_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the Weibo box unchecks download processing. That box's handler then only
            // hides its panel, since it is no longer checked, so the two modes are never on
            // together.
            if (ckbWeibo.Checked)
            {
                ckbDownPic.Checked = false;
                plWater.Visible = false;
            }
            this.plWeibo.Visible = this.ckbWeibo.Checked;
        }

        private void ckbWeibo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 选择下载图片仍然会处理描述图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbDownPic_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of ckbWeibo_CheckedChanged: checking download processing unchecks and hides
            // the Weibo mode.
            if (this.ckbDownPic.Checked)
            {
                this.ckbWeibo.Checked = false;
                this.plWeibo.Visible = false;

            }
            this.plWater.Visible = this.ckbDownPic.Checked;
        }

        /// <summary>
        /// 不缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbtnNotCompress_CheckedChanged(object sender, EventArgs e)
        {
            // Selects CompressSize.不缩小 and redraws the picture preview. What that value does to
            // the watermark is decided inside PictureWaterMark.
            if (rdbtnNotCompress.Checked)
            {
                this._compressSize = CompressSize.不缩小;
                AddPic();
            }
        }
        /// <summary>
        /// 原图大小/n
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbtncompress_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtncompress.Checked)
            {
                // Maps the combo text to a fraction of the original, for example "1/9" to 原图的1_9.
                // Anything unexpected, including no selection, falls back to 不缩小.
                string unit = DataConvert.ToString(cbCompressSize.SelectedItem);
                switch (unit)
                {
                        case "1/4":
                        this._compressSize = CompressSize.原图的1_4;
                        break;
                    case "1/9":
                        this._compressSize = CompressSize.原图的1_9;
                        break;
                    case "1/16":
                        this._compressSize = CompressSize.原图的1_16;
                        break;
                    case "1/25":
                        this._compressSize = CompressSize.原图的1_25;
                        break;
                    case "1/36":
                        this._compressSize = CompressSize.原图的1_36;
                        break;
                    default:
                        this._compressSize = CompressSize.不缩小;
                        break;
                }
                AddPic();
            }
        }

        private void cbCompressSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every combo change, including the one in the constructor. It uses the same
            // mapping as rdbtncompress_CheckedChanged and redraws the picture preview.
            string unit = DataConvert.ToString(cbCompressSize.SelectedItem);
            switch (unit)
            {
                case "1/4":
                    this._compressSize = CompressSize.原图的1_4;
                    break;
                case "1/9":
                    this._compressSize = CompressSize.原图的1_9;
                    break;
                case "1/16":
                    this._compressSize = CompressSize.原图的1_16;
                    break;
                case "1/25":
                    this._compressSize = CompressSize.原图的1_25;
                    break;
                case "1/36":
                    this._compressSize = CompressSize.原图的1_36;
                    break;
                default:
                    this._compressSize = CompressSize.不缩小;
                    break;
            }
            AddPic();
        }

        private void btnGetToken_Click(object sender, EventArgs e)
        {
            // Opens the authorization page that returns a code. What the user copies back, either
            // the address containing '=' or the bare 32-character code, is what CheckWeiboInfo
            // parses.
            string url = "https://api.weibo.com/oauth2/authorize?client_id=YOUR_CLIENT_ID&response_type=code&redirect_uri=http://www.vendor.example&forcelogin=true";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lkGetToken_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/help/3944.html";
            // Opens the help page on getting the authorization code.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #region 代销数据包标题切换时平台选择按钮和二维码显示与否
        /// <summary>
        /// 代销数据包标题切换时平台选择按钮和二维码显示与否
        /// </summary>
        /// <param name="toolCode"></param>
        private void AgentToolSettings(string toolCode)
        {
            // A case-sensitive Contains on the tool code. A match swaps the sample image used by
            // every later preview and shortens the processing box label. A null tool code throws
            // here, before ShowView reaches the view model lookup.
            if (toolCode.Contains("AGENT"))
            {
                _exampleImage = _agentExampleImage;
                ckbDownPic.Text = "处理描述图片";
            }
        } 
        #endregion
    }
}
