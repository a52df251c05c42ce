using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 条件选择层：一行可点击的条件项（类型、平台、排序），其中一项为选中
    /// </summary>
    internal class ConditionLayoutPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 条件项之间的间距
        /// </summary>
        private const int SPACE = 8;

        /// <summary>
        /// 当前选中的条件项
        /// </summary>
        private Bean _selectedItem = null;

        /// <summary>
        /// 选中的条件项改变（点击或 SelectItem）时发生
        /// </summary>
        public event ConditionClickHandler ConditionClick;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ConditionLayoutPanel()
        {
        }

        /// <summary>
        /// 选中项的值；未选中时为空
        /// </summary>
        public string SelectedValue
        {
            get { return _selectedItem == null ? null : _selectedItem.Value; }
        }

        /// <summary>
        /// 显示条件项并选中默认项（会引发 ConditionClick）
        /// </summary>
        /// <param name="listItem">条件项</param>
        /// <param name="defaultItem">默认项，按值匹配</param>
        public void DisplayItems(IList<Bean> listItem, Bean defaultItem)
        {
            // Removing a control shifts the later ones down, so the same index is read again.
            while (base.Controls.Count > 0)
            {
                Control o = base.Controls[0];
                base.Controls.Remove(o);
                o.Dispose();
            }
            _selectedItem = null;

            int left = 0;
            if (listItem != null)
            {
                for (int i = 0; i < listItem.Count; i++)
                {
                    if (listItem[i] == null)
                    {
                        continue;
                    }
                    LinkLabel lnk = new LinkLabel();
                    lnk.Text = listItem[i].Name;
                    lnk.Tag = listItem[i];
                    lnk.AutoSize = true;
                    lnk.LinkBehavior = LinkBehavior.HoverUnderline;
                    lnk.Click += new EventHandler(this.lnkItem_Click);
                    base.Controls.Add(lnk);
                    lnk.Left = left;
                    lnk.Top = 3;
                    left = lnk.Right + SPACE;
                }
            }

            SelectItem(defaultItem);
        }

        /// <summary>
        /// 按值选中条件项；选中项改变时引发 ConditionClick，传出列表中的那一项
        /// </summary>
        /// <param name="bean">要选中的项，按值匹配，名称不参与</param>
        public void SelectItem(Bean bean)
        {
            if (bean == null)
            {
                return;
            }

            LinkLabel found = null;
            for (int i = 0; i < base.Controls.Count; i++)
            {
                LinkLabel lnk = base.Controls[i] as LinkLabel;
                if (lnk != null && lnk.Tag is Bean && (lnk.Tag as Bean).Value == bean.Value)
                {
                    found = lnk;
                    break;
                }
            }
            // A value that is not listed, or the item already selected, changes nothing.
            if (found == null || (_selectedItem != null && _selectedItem.Value == bean.Value))
            {
                return;
            }

            _selectedItem = found.Tag as Bean;
            for (int i = 0; i < base.Controls.Count; i++)
            {
                LinkLabel lnk = base.Controls[i] as LinkLabel;
                if (lnk != null)
                {
                    // The selected item is shown as plain red text, the others as links.
                    lnk.LinkArea = lnk == found ? new LinkArea(0, 0) : new LinkArea(0, lnk.Text.Length);
                    lnk.ForeColor = lnk == found ? Color.Red : SystemColors.ControlText;
                }
            }

            if (this.ConditionClick != null)
            {
                this.ConditionClick(this, _selectedItem);
            }
        }

        /// <summary>
        /// 条件项点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lnkItem_Click(object sender, EventArgs e)
        {
            LinkLabel lnk = sender as LinkLabel;
            if (lnk != null)
            {
                SelectItem(lnk.Tag as Bean);
            }
        }
    }
}
