/*
 * Base WinForms control for a tool, which keeps its child views as a navigation stack in its own
 * Controls collection. Subclasses implement the initialize, open and close steps. DisplayView
 * shows one view while hiding the rest, replaces an earlier view of the same type, and appends new
 * views at the end. GetHistoryControl can then step backward by collection index from the visible
 * view. Code, Caption, Img and Args are plain settings, and Code is normalized when assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    public abstract class ToolViewBase : UserControl
    {
        #region===私有方法===

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ToolViewBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "ToolViewBase";
            this.ResumeLayout(false);

        }

        #endregion

        #region===抽象方法===

        public abstract void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        public abstract void OpenTool();

        public abstract void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms);

        #endregion

        #region===构造函数===

        public ToolViewBase()
        {
            InitializeComponent();
            AllowSameCode = false;
        }

        #endregion

        #region===属性===

        public bool AllowSameCode
        {
            get;
            set;
        }

        private string code = string.Empty;
        /// <summary>
        /// The setter trims input and turns null or empty into string.Empty, so Code is never null:
        /// "  ab " becomes "ab", and whitespace-only input becomes empty.
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    code = value.Trim();
                }
                else
                {
                    code = string.Empty;
                }
            }
        }

        public string Caption
        {
            get;
            set;
        }

        public Image Img
        {
            get;
            set;
        }

        public string[] Args
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Matches the exact runtime type, so subclasses of T are not found; returns the first
        /// match or null.
        /// </summary>
        public UserControl GetExistChildView<T>() where T : UserControl
        {
            UserControl tmpView = null;
            UserControl view;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(T))
                {
                    view = Controls[i] as UserControl;
                    tmpView = view;
                    break;
                }
            }
            return tmpView;
        }

        /// <summary>
        /// 返回当前显示的View
        /// </summary>
        public UserControl GetCurrentDisplayView()
        {
            // Returns the first visible child in collection order, or null when none is visible or
            // when the first visible child is not a UserControl.
            UserControl tmpView = null;
            UserControl view;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Visible)
                {
                    view = Controls[i] as UserControl;
                    tmpView = view;
                    break;
                }
            }
            return tmpView;
        }


        /// <summary>
        /// 显示历史控件,历史索引是基于当前原来的历史控换算而来
        /// </summary>
        public void DisplayHistoryControl(int historyIndex)
        {
            UserControl view = GetHistoryControl(historyIndex);
            DisplayView(view);
        }

        /// <summary>
        /// 显示历史控件,历史索引是基于当前原来的历史控换算而来
        /// </summary>
        public UserControl GetHistoryControl(int historyIndex)
        {
            // Any non-negative index is treated as -1, one step back. Example: with the visible
            // view at index 3, -2 targets index 1; -5 clamps to 0; and 4 becomes -1 and targets
            // index 2.
            if (historyIndex >= 0)
            {
                historyIndex = -1;
            }
            UserControl view = GetCurrentDisplayView();
            if (view != null)
            {
                int index = Controls.IndexOf(view);
                // When the visible view is first in the collection, or no view is visible, the
                // current view (possibly null) is returned unchanged.
                if (index > 0)
                {
                    int tgtIndex = index + historyIndex;
                    if (tgtIndex < 0)
                    {
                        tgtIndex = 0;
                    }
                    if (tgtIndex < Controls.Count)
                    {
                        return Controls[tgtIndex] as UserControl;
                    }
                }
            }
            return view;
        }

        /// <summary>
        /// 显示制定的控件
        /// 首先隐藏其它所有控件
        /// </summary>
        public void DisplayView(UserControl view)
        {
            if (view == null)
            {
                return;
            }
            // Finds the first child of exactly the same type as view, which decides between
            // re-showing it, adding the view, or replacing the earlier one.
            Type viewType = view.GetType();
            UserControl sameView = null;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == viewType)
                {
                    sameView = Controls[i] as UserControl;
                    break;
                }
            }
            // The same instance is already present, so every child of that type is shown, all
            // others are hidden, and nothing is added.
            if (sameView == view)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    if (Controls[i].GetType() == viewType)
                    {
                        Controls[i].Show();
                    }
                    else
                    {
                        Controls[i].Hide();
                    }
                }
                return;
            }

            if (sameView == null)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    Controls[i].Hide();
                }
                // Added controls go to the end of Controls, which is the order GetHistoryControl
                // walks backward through.
                Controls.Add(view);
                view.Dock = DockStyle.Fill;
                view.Show();
            }
            else
            {
                // The earlier view of the same type is removed, but not disposed here, before the
                // new one is appended, so it drops out of the history.
                Controls.Remove(sameView);
                for (int i = 0; i < Controls.Count; i++)
                {
                    Controls[i].Hide();
                }
                Controls.Add(view);
                view.Dock = DockStyle.Fill;
                view.Show();
            }
        }

        /// <summary>
        /// Closing disposes the control; overrides can do extra work before calling this.
        /// </summary>
        public virtual void Close()
        {
            Dispose();
        }

        /// <summary>
        /// On explicit disposal, releases the designer components container first, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
