/*
 * Shows one search result row for a tool: icon, title with summary and a package note, detail
 * link, popularity, charge mode, system images and an open button. Initial stores the code and
 * name and passes the data to the child controls; the constructor wires the open button and the
 * title so that either one raises OpenToolClick with the stored code and name, while the detail
 * link raises ToolNameClick with the code only. None of these events fires until Initial has
 * supplied a non-empty tool code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Business;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具查询面板
    /// </summary>
    internal partial class ToolPanel :DevExpress.XtraEditors.XtraUserControl
    {
        #region 事件
        /// <summary>
        /// 工具名称点击事件
        /// </summary>
        public event ToolNameClickEventHandler ToolNameClick;

        /// <summary>
        /// 工具打开事件
        /// </summary>
        public event OpenToolClickEventHandler OpenToolClick;


        /// <summary>
        /// 工具名称事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        void toolTitle_ToolNameClick(object sender, EventArgs e)
        {
            // Clicking the title opens the tool the same way as the open button, rather than
            // raising ToolNameClick.
            if ((string.IsNullOrEmpty(_toolCode) == false) && (this.OpenToolClick != null))
            {
                this.OpenToolClick(_toolCode, _tooName);
            }
        }


        #endregion

        /// <summary>
        /// 工具编码
        /// </summary>
        string _toolCode = null;

        /// <summary>
        /// 工具打开按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        void openToolButton_OpenToolClick(object sender, EventArgs e)
        {

            // An empty or missing code means Initial has not supplied a tool, so the click is
            // dropped.
            if ((string.IsNullOrEmpty(_toolCode) == false) && (this.OpenToolClick != null))
            {
                this.OpenToolClick(_toolCode, _tooName);
            }
        }

        /// <summary>
        /// 获取或者设置底部边框是否显示
        /// </summary>
        public bool DilayBoder
        {
            // The border is pictureBox1, a 1-pixel-high image docked at the top of the panel.
            get { return this.pictureBox1.Visible; }
            set { this.pictureBox1.Visible = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolSummary">工具简介</param>
        /// <param name="chargemode">收费模式</param>
        /// <param name="useCount">使用量</param>
        /// <param name="toolImg">工具图片</param>
        /// <param name="sysImgs">系统图片集合</param>
        /// <param name="infoImgs">信息图片集合</param>
        /// <param name="toolType">工具类型</param>
        /// <param name="exeName">工具可执行程序名称</param>
        public void Initial(string toolCode, string toolName, string toolSummary, string chargemode,
            int useCount, Image toolImg, IList<Image> sysImgs, IList<Image> infoImgs, int toolType, string exeName)
        {
            this._toolCode   = toolCode;
            this._tooName    = toolName;
            String packageStr = String.Empty;

            if (toolCode != null)
            {

                // Normalises the code for matching: " snatch_4plus" becomes "SNATCH", so the 4PLUS
                // variant gets the same package note as the base tool.
                var toolCodeNoSuffix = toolCode.ToUpper().Trim().Replace("_4PLUS", "");
                // Free or public-test modes are checked first, so such a tool shows no package
                // note even if its code is in a list below; a null toolCode also leaves the note
                // empty.
                if (chargemode == "免费" ||
                    chargemode.IndexOf("公测", StringComparison.OrdinalIgnoreCase) >= 0)

                    packageStr = "";
                else if (toolCodeNoSuffix == "SNATCH")
                    packageStr = "（本工具属于三合一套餐和裂变套餐以及超级套餐）";
                else if (toolCodeNoSuffix == "SHOPCOPY" ||
                         toolCodeNoSuffix == "TRANSPACKAGE")
                    packageStr = "（本工具属于三合一套餐和超级套餐）";
                else if (toolCodeNoSuffix == "ITEMFISSION" ||
                         toolCodeNoSuffix == "GATHERSORTBRAND")
                    packageStr = "（本工具属于裂变套餐和超级套餐）";
                else if (
                    toolCodeNoSuffix == "SNATCHOTHER" ||
                    toolCodeNoSuffix == "CREATEVIDEO" ||
                    toolCodeNoSuffix == "COPYTO_ALIBABA" ||
                    toolCodeNoSuffix == "SNATCHPIC" ||
                    toolCodeNoSuffix == "SNATCH2WEIDIAN" ||
                    toolCodeNoSuffix == "NOFLOWDELETE" ||
                    toolCodeNoSuffix == "SNATCH2WEIDIAN" ||
                    toolCodeNoSuffix == "SPACEPICTURECLEAR" ||
                    toolCodeNoSuffix == "UPLOADMOGUJIE" ||
                    toolCodeNoSuffix == "UPLOADTOYF" ||
                    toolCodeNoSuffix == "SNATCH2QUAVEZA" ||
                    toolCodeNoSuffix == "CREATEVIDEO" ||
                    toolCodeNoSuffix == "UPLOADMGJXIAODIAN" ||
                    toolCodeNoSuffix == "SNATCHPDD" ||
                    toolCodeNoSuffix == "SNATCHJD")
                    packageStr = "（本工具属于超级套餐）";
                else
                    packageStr = "（本工具不属于任何套餐，需额外订购）";
                                   
            }

            // The package note is handed to the title control together with the name, summary and
            // info images.
            this.toolTitle.Initial(toolName, toolSummary, infoImgs, packageStr);
            
            this.imgSys.AddImages(sysImgs);
            this.picToolImg.Image = toolImg;
            this.lblChargemode.Text = chargemode;
            // The open button receives the code, name, type and executable name it needs to open
            // the tool.
            this.openToolButton.InitialCtl(toolCode, toolName, toolType, exeName);
            // Shows two lines, e.g. a useCount of 2500 displays the caption, a line break, then
            // 2500.
            this.lblUseCount.Text = "热门指数" + Environment.NewLine + useCount.ToString();
            
        }

        /// <summary>
        /// “详情”按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lnkDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(_toolCode) == false && this.ToolNameClick != null)
            {
                // Only the code is passed for the detail link.
                this.ToolNameClick(_toolCode);
            }
        }


        #region webdesigner
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ToolPanel()
        {
            InitializeComponent();
            // The border is shown by default; callers can hide it through DilayBoder.
            this.DilayBoder = true;

            // These subscriptions are what connect the child controls' clicks to this panel's
            // OpenToolClick event.
            this.openToolButton.OpenToolClick += new EventHandler(this.openToolButton_OpenToolClick);
            this.toolTitle.ToolNameClick += new EventHandler(this.toolTitle_ToolNameClick);
        }

        #endregion

        #region 字段
        /// <summary>
        /// Tool name stored by Initial and sent with OpenToolClick.
        /// </summary>
        private string _tooName = null;
        #endregion
    }
}
