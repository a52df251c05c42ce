/*
 * Keeps the active search conditions, at most one per ConditionType, and shows each as a link
 * label whose trailing "×" removes it. SetCondition and a click on "×" are the only ways the list
 * changes; both end in OnConditionChanged, which rebuilds all labels and then raises
 * ConditionChanged with a copy of the list. Setting an unchanged value or clearing an absent one
 * raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 当前查找条件层：每类条件至多一个，各带一个“×”用以取消
    /// </summary>
    internal class CurConditionLayoutPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 条件项之间的间距
        /// </summary>
        private const int SPACE = 8;

        /// <summary>
        /// 当前条件
        /// </summary>
        private IList<ConditionViewEntity> _listCondition = new List<ConditionViewEntity>();

        /// <summary>
        /// 当前条件改变时发生
        /// </summary>
        public event ConditionChangedHandler ConditionChanged;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CurConditionLayoutPanel()
        {
        }

        /// <summary>
        /// 当前条件（副本）
        /// </summary>
        /// <returns>当前条件</returns>
        public IList<ConditionViewEntity> GetCurrentConditions()
        {
            // A new list is made each time, so callers and event handlers cannot change the
            // panel's own list.
            return new List<ConditionViewEntity>(_listCondition);
        }

        /// <summary>
        /// 设置一个条件：替换同类条件，值为空时去掉同类条件；条件有变化时引发 ConditionChanged
        /// </summary>
        /// <param name="condition">条件</param>
        public void SetCondition(ConditionViewEntity condition)
        {
            if (condition == null)
            {
                return;
            }

            ConditionViewEntity old = null;
            for (int i = 0; i < _listCondition.Count; i++)
            {
                if (_listCondition[i].ConditionType == condition.ConditionType)
                {
                    old = _listCondition[i];
                    break;
                }
            }

            // An empty or null value means the condition of this type is removed.
            if (string.IsNullOrEmpty(condition.ConditionValue))
            {
                if (old == null)
                {
                    return;
                }
                _listCondition.Remove(old);
            }
            else
            {
                // Only the value is compared, so a condition with the same value but a different
                // name is neither stored nor redisplayed.
                if (old != null && old.ConditionValue == condition.ConditionValue)
                {
                    return;
                }
                if (old != null)
                {
                    // Replacing in place keeps the label in its old position instead of moving it
                    // to the end.
                    _listCondition[_listCondition.IndexOf(old)] = condition;
                }
                else
                {
                    _listCondition.Add(condition);
                }
            }

            OnConditionChanged();
        }

        /// <summary>
        /// 取消一个条件（点击了“×”）
        /// </summary>
        /// <param name="condition">条件</param>
        private void CancelCondition(ConditionViewEntity condition)
        {
            // Remove returns false for a condition no longer in the list, and then no event is
            // raised.
            if (_listCondition.Remove(condition))
            {
                OnConditionChanged();
            }
        }

        /// <summary>
        /// 重新显示条件并通知
        /// </summary>
        private void OnConditionChanged()
        {
            // The labels are rebuilt before handlers run, so the panel already shows the new state
            // when they are called.
            DisplayConditions();

            if (this.ConditionChanged != null)
            {
                this.ConditionChanged(GetCurrentConditions());
            }
        }

        /// <summary>
        /// 显示当前条件
        /// </summary>
        private void DisplayConditions()
        {
            while (base.Controls.Count > 0)
            {
                Control o = base.Controls[0];
                base.Controls.Remove(o);
                // Removing a control from Controls does not dispose it, so each old label is
                // disposed here.
                o.Dispose();
            }

            int left = 0;
            for (int i = 0; i < _listCondition.Count; i++)
            {
                LinkLabel lnk = new LinkLabel();
                lnk.Text = _listCondition[i].ConditionName + " ×";
                lnk.Tag = _listCondition[i];
                lnk.AutoSize = true;
                // Only the "×" is a link.
                lnk.LinkArea = new LinkArea(lnk.Text.Length - 1, 1);
                lnk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCondition_LinkClicked);
                base.Controls.Add(lnk);
                lnk.Left = left;
                lnk.Top = 3;
                // Labels sit in one row: a label 60 pixels wide at left 0 puts the next one at 68.
                left = lnk.Right + SPACE;
            }
        }

        /// <summary>
        /// “×”点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lnkCondition_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lnk = sender as LinkLabel;
            // Ignores clicks from anything other than a label tagged with a condition.
            if (lnk != null && lnk.Tag is ConditionViewEntity)
            {
                CancelCondition(lnk.Tag as ConditionViewEntity);
            }
        }
    }
}
