/*
 * Fills and lays out one tool's title row: a clickable name link, a grey summary label with a
 * tooltip, an image panel just right of the link, and an optional red remark after the images.
 * Initial sets the text and positions, and clicking the link raises ToolNameClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
   internal partial class ToolTitleUcl : DevExpress.XtraEditors.XtraUserControl
    {
       public ToolTitleUcl()
       {
           InitializeComponent();
       }

       public event EventHandler ToolNameClick;

       public void  Initial(string toolName,string toolSummary,IList<Image>imgList,string remark)
       {
           //LinkLabel标题
           if (toolName == "抓取1号店")
           {
               //抓取1号店下架
               this.lnkToolName.Text = "抓取其他平台";
           } 
           else 
           {
               this.lnkToolName.Text = toolName;
           }
           
           //摘要文本
           this.lblToolSummary.Text = toolSummary;

           //设置自适应
           this.lblToolSummary.AutoEllipsis = true;
           this.lblToolSummary.ToolTip = toolSummary;

           //图标列表
           imgTool.AddImages(imgList);

           //动态定位图片容器
           imgTool.Left = lnkToolName.Left + lnkToolName.Width + 3;

           if (!string.IsNullOrEmpty(remark))
           {
               lblRemark.Visible = true;
               lblRemark.Top = this.lnkToolName.Top;
               // The remark is placed after the image panel, so this follows AddImages.
               lblRemark.Left = imgTool.Left + imgTool.Width + 3;
               lblRemark.Text = remark;
           }
           else
           {
               lblRemark.Visible = false;
           }

       }

       private void lnkToolName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
       {
           // The null check skips raising the event when no handler is subscribed.
           if (ToolNameClick != null)
           {
               ToolNameClick(this, new EventArgs());
           }
       }
    }
}
