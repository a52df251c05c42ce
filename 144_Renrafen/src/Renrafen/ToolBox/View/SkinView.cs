/*
 * Shows each skin as a clickable tile laid out in a grid inside a modal dialog, and forwards the
 * clicked tile's code to the presenter. ShowUseDialog does nothing for a null or empty dictionary.
 * Otherwise it copies the values in the dictionary's enumeration order, lays them out through
 * SortSkins, and shows the dialog. The dialog stays open after a click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 皮肤应用界面
    /// </summary>
    internal partial class SkinView : XtraForm, ISkinView, IViewBase
    {
        /// <summary>
        /// 间隔距离
        /// </summary>
        private const int INTERVAL = 20;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkinView()
        {
            InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region ISkinView成员

        /// <summary>
        /// 业务对象
        /// </summary>
        public ISkinPresenter Presenter { get; set; }

        /// <summary>
        /// 显示使用对话框
        /// </summary>
        /// <param name="dicSkin"></param>
        public void ShowUseDialog(Dictionary<string, SkinViewEntity> dicSkin)
        {
            if (dicSkin == null || dicSkin.Count <= 0)
            {
                return;
            }

            IList<SkinViewEntity> listSkin = new List<SkinViewEntity>();
            foreach (KeyValuePair<string, SkinViewEntity> item in dicSkin)
            {
                listSkin.Add(item.Value);
            }
            SortSkins(listSkin);
            base.ShowDialog();
        }

        /// <summary>
        /// 显示皮肤列表
        /// </summary>
        /// <param name="listSkin">皮肤列表</param>
        private void SortSkins(IList<SkinViewEntity> listSkin)
        {
            // Earlier tiles are removed so repeated calls do not stack layouts.
            this.Controls.Clear();
            if (listSkin == null || listSkin.Count <= 0)
            {
                return;
            }

            RenrafenTools tools = null;
            int left = INTERVAL;
            int top = INTERVAL;
            Image skinImage = null;

            for (int i = 0; i < listSkin.Count; i++)
            {
                tools = new RenrafenTools();
                // Wraps when a tile plus its right gap would pass the form width. For example, if
                // a tile were 100 wide and Width 460, tiles go at 20, 140 and 260. At 380,
                // 380+100+20 = 500 > 460, so the fourth tile starts a new row.
                if (left + tools.Width + INTERVAL > this.Width)
                {
                    top += tools.Height + INTERVAL;
                    left = INTERVAL;
                }

                // Tiles that would pass the bottom edge are still added and reached by scrolling.
                if (top + tools.Height + INTERVAL > this.Height)
                {
                    this.AutoScroll = true;
                }

                // A missing preview file gives a tile with no image instead of an exception.
                if (File.Exists(listSkin[i].SkinPreImg))
                {
                    skinImage = Image.FromFile(listSkin[i].SkinPreImg);
                }
                else
                {
                    skinImage = null;
                }
                tools.Initial(listSkin[i].SkinCode, listSkin[i].SkinName, skinImage, false, i + 1);
                tools.ToolsClicked += new ToolsClickedHandler(tools_ToolsClicked);
                this.Controls.Add(tools);
                tools.Top = top;
                tools.Left = left;

                left += tools.Width + INTERVAL;
            }
        }

        /// <summary>
        /// 工具栏点击后响应
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void tools_ToolsClicked(string toolCode, string toolName)
        {
            // toolCode is the SkinCode passed to Initial when the tile was built.
            this.Presenter.OnChangeSkin(toolCode);
        }
        #endregion
    }
}
