/*
 * Shows a row of clickable LinkLabels, one for each Bean, and keeps a single selected item that is
 * drawn bold and without underline. Items are matched by their Value, but the stored selection is
 * always the instance from the bound list. The labels are rebuilt whenever the items or the
 * selection change. Subscribers added through AddSelectedChanged are notified after binding with a
 * match, and after any change of selection made by a click or by SetSelected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Bean.Events;
using Renrafen.CommonUtil;

namespace ToolFinderView
{
    /// <summary>
    /// 一行可点击的条件项（作者、平台、排序），其中一项为选中；选中项改变时通知
    /// </summary>
    internal class BeanSelector : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 条件项之间的间距
        /// </summary>
        private const int SPACE = 8;

        private IList<Renrafen.CommonUtil.Bean> _items = new List<Renrafen.CommonUtil.Bean>();
        private Renrafen.CommonUtil.Bean _selected = null;
        private BeanEventHandler _selectedChanged = null;

        public BeanSelector()
        {
        }

        /// <summary>
        /// 选中项改变（点击或 SetSelected）时调用
        /// </summary>
        public void AddSelectedChanged(BeanEventHandler handler)
        {
            _selectedChanged += handler;
        }

        /// <summary>
        /// 显示条件项并选中 selected（按值找；找不到时不选中）；选中了一项时通知，
        /// 查找工具页的排序行由此开始第一次查找
        /// </summary>
        public void BindData(IList<Renrafen.CommonUtil.Bean> items, Renrafen.CommonUtil.Bean selected)
        {
            _items = items == null ? new List<Renrafen.CommonUtil.Bean>() : items;
            // The selection is re-resolved against the new list. A bean whose Value is not in the
            // list leaves nothing selected and raises no notification.
            _selected = FindItem(selected);
            DisplayItems();
            if (_selected != null && _selectedChanged != null)
            {
                // Binding raises the event even when the same value was selected before, unlike
                // SetSelected, which stays silent when nothing changes.
                _selectedChanged(this, _selected);
            }
        }

        /// <summary>
        /// 选中项的值；没有选中项时为空串
        /// </summary>
        public string GetSelectedValue()
        {
            return _selected == null ? string.Empty : _selected.Value;
        }

        /// <summary>
        /// 选中值与 bean 相同的项；选中项有变化时通知
        /// </summary>
        public void SetSelected(Renrafen.CommonUtil.Bean bean)
        {
            Renrafen.CommonUtil.Bean item = FindItem(bean);
            // An unknown value, or the already-selected item, returns without redrawing or
            // notifying, so clicking the current item does nothing.
            if (item == null || item == _selected)
            {
                return;
            }
            _selected = item;
            DisplayItems();
            if (_selectedChanged != null)
            {
                _selectedChanged(this, item);
            }
        }

        private Renrafen.CommonUtil.Bean FindItem(Renrafen.CommonUtil.Bean bean)
        {
            if (bean == null)
            {
                return null;
            }
            foreach (Renrafen.CommonUtil.Bean item in _items)
            {
                // Returns the first item with an equal Value, so items with duplicate values
                // cannot be told apart. The returned instance is the one DisplayItems compares by
                // reference.
                if (item.Value == bean.Value)
                {
                    return item;
                }
            }
            return null;
        }

        private void DisplayItems()
        {
            // The old labels are removed and disposed one at a time before the row is rebuilt, so
            // their handlers and fonts do not pile up.
            while (base.Controls.Count > 0)
            {
                Control o = base.Controls[0];
                base.Controls.Remove(o);
                o.Dispose();
            }

            int left = 0;
            foreach (Renrafen.CommonUtil.Bean item in _items)
            {
                LinkLabel lnk = new LinkLabel();
                lnk.Text = item.Name;
                lnk.Tag = item;
                lnk.AutoSize = true;
                if (item == _selected)
                {
                    lnk.LinkBehavior = LinkBehavior.NeverUnderline;
                    lnk.Font = new Font(lnk.Font, FontStyle.Bold);
                }
                lnk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkItem_LinkClicked);
                base.Controls.Add(lnk);
                lnk.Left = left;
                lnk.Top = 3;
                // The labels are laid out left to right from x = 0. For example, a first label 40
                // pixels wide ends at 40, so the next one starts at 48.
                left = lnk.Right + SPACE;
            }
        }

        private void lnkItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lnk = sender as LinkLabel;
            if (lnk != null && lnk.Tag is Renrafen.CommonUtil.Bean)
            {
                SetSelected((Renrafen.CommonUtil.Bean)lnk.Tag);
            }
        }
    }
}
