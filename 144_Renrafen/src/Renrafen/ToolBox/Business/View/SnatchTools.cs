/*
 * A tool control that opens a context menu of tool entries when it is clicked, then reports the
 * chosen entry's code and name through SnatchToolsClicked. The constructor routes the base class's
 * click to the menu display and creates an empty menu, which AddMenu and AddSeparator fill.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Controls;

namespace Renrafen.ToolBox.Business.View
{
    public class SnatchTools : RenrafenTools
    {
        private System.ComponentModel.IContainer components = null;

        public event ToolsClickedHandler SnatchToolsClicked;
        /// <summary>
        /// 初始化
        /// </summary>
        public SnatchTools()
        {
            InitializeComponent();
            // The code and name passed by the base click are ignored; every click only opens the
            // menu.
            base.ToolsClicked += new ToolsClickedHandler(Event_Clicked);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.ImageScalingSize = new System.Drawing.Size(14, 14);
            ContextMenuStrip.RenderMode = ToolStripRenderMode.Professional;
        }

        /// <summary>
        /// 添加菜单
        /// </summary>
        public void AddMenu(string toolCode, string toolName, Image img)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            menu.Text = toolName;
            // The tool code is kept in Tag so the click handler can read it back.
            menu.Tag = toolCode;
            menu.Image = img;
            menu.Click += new EventHandler(toolStripMenuItem_Click);
            this.ContextMenuStrip.Items.Add(menu);
        }

        /// <summary>
        /// 添加分隔符
        /// </summary>
        public void AddSeparator()
        {
            ToolStripSeparator menu = new ToolStripSeparator();
            this.ContextMenuStrip.Items.Add(menu);
        }

        /// <summary>
        /// 菜单点击事件
        /// </summary>
        void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                string toolCode = menu.Tag as string;
                string toolName = menu.Text;
                // Items with a null or empty code raise nothing, and nothing happens when there
                // are no subscribers.
                if (!string.IsNullOrEmpty(toolCode) && SnatchToolsClicked != null)
                {
                    SnatchToolsClicked(toolCode, toolName);
                }

            }
        }

        /// <summary>
        /// 工具被点击
        /// </summary> 
        void Event_Clicked(string filterCode, string filterName)
        {
            ShowMenu();
        }

        /// <summary>
        /// 显示菜单
        /// </summary>
        private void ShowMenu()
        {
            Point point1 = this.PointToScreen(this.Location);
            Point point2 = Control.MousePosition;
            // This gives the mouse position relative to the control's own origin. For example,
            // origin at screen (100,50), Location (10,20) and mouse at (130,90) give (130-110+10,
            // 90-70+20) = (30,40).
            Point point = new Point(point2.X - point1.X + this.Location.X, point2.Y - point1.Y + this.Location.Y);
            this.ContextMenuStrip.Show(this, point);
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
