/*
 * Holds the current tool-search conditions, at most one for each condition type, and shows each as
 * a label whose trailing "×" removes it. SetCondition adds, replaces or removes a condition and
 * ignores calls that change nothing. Every real change redraws the labels and passes a copy of the
 * condition list to the handlers added through AddTriggerSearch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ListConditionDelegates;
using ToolFilters;

namespace ToolFinderView
{
    /// <summary>
    /// 当前查找条件：每类条件至多一个，各带一个“×”用以取消；条件有变化时触发查找
    /// </summary>
    internal class ConditionSearchBox : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 条件项之间的间距
        /// </summary>
        private const int SPACE = 8;

        private IList<ToolFilter> _conditions = new List<ToolFilter>();
        private ListConditionHandler _triggerSearch = null;

        public ConditionSearchBox()
        {
        }

        /// <summary>
        /// 条件有变化时调用，参数为当前条件
        /// </summary>
        public void AddTriggerSearch(ListConditionHandler handler)
        {
            _triggerSearch += handler;
        }

        /// <summary>
        /// 当前条件（副本）
        /// </summary>
        public IList<ToolFilter> GetQueryData()
        {
            // A copy is returned, so handlers and callers cannot change the stored list behind the
            // control's back.
            return new List<ToolFilter>(_conditions);
        }

        /// <summary>
        /// 设置一个条件：替换同类条件，值为空时去掉同类条件；条件有变化时触发查找
        /// </summary>
        public void SetCondition(ToolFilter condition)
        {
            if (condition == null)
            {
                return;
            }

            // Finds the existing condition of the same type; only the first is taken, because
            // SetCondition never stores two of one type.
            ToolFilter old = null;
            foreach (ToolFilter item in _conditions)
            {
                if (item.GetConType() == condition.GetConType())
                {
                    old = item;
                    break;
                }
            }

            // An empty value means remove the condition. If there is nothing to remove, no search
            // is triggered.
            if (string.IsNullOrEmpty(condition.GetValue()))
            {
                if (old == null)
                {
                    return;
                }
                _conditions.Remove(old);
            }
            else
            {
                // A condition with the same value and the same display text as the stored one
                // changes nothing, so no redraw or search happens.
                if (old != null && old.GetValue() == condition.GetValue() && old.GetConValue() == condition.GetConValue())
                {
                    return;
                }
                if (old != null)
                {
                    // The new condition replaces the old one in place, so the label keeps its
                    // position in the row.
                    _conditions[_conditions.IndexOf(old)] = condition;
                }
                else
                {
                    _conditions.Add(condition);
                }
            }

            OnConditionsChanged();
        }

        private void OnConditionsChanged()
        {
            DisplayConditions();
            if (_triggerSearch != null)
            {
                _triggerSearch(GetQueryData());
            }
        }

        private void DisplayConditions()
        {
            while (base.Controls.Count > 0)
            {
                Control o = base.Controls[0];
                base.Controls.Remove(o);
                o.Dispose();
            }

            int left = 0;
            foreach (ToolFilter condition in _conditions)
            {
                LinkLabel lnk = new LinkLabel();
                lnk.Text = condition.GetConValue() + " ×";
                lnk.Tag = condition;
                lnk.AutoSize = true;
                // Only the "×" is a link.
                lnk.LinkArea = new LinkArea(lnk.Text.Length - 1, 1);
                lnk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCondition_LinkClicked);
                base.Controls.Add(lnk);
                lnk.Left = left;
                lnk.Top = 3;
                // The labels are placed left to right with 8 pixels between them, starting at x =
                // 0.
                left = lnk.Right + SPACE;
            }
        }

        private void lnkCondition_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lnk = sender as LinkLabel;
            // The search is triggered only if the tagged condition was actually removed, so a
            // stale label does nothing.
            if (lnk != null && lnk.Tag is ToolFilter && _conditions.Remove((ToolFilter)lnk.Tag))
            {
                OnConditionsChanged();
            }
        }
    }
}
