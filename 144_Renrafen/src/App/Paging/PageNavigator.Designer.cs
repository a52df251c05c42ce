using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace App.Paging
{
    partial class PageNavigator
    {
        private Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler pageChanged;

        private System.ComponentModel.IContainer components = null;

        public void AddPageChanged(Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler handler)
        {
            Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler current = this.pageChanged;
            Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler previous;
            do
            {
                previous = current;
                Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler combined = (Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler)System.Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.pageChanged, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void RemovePageChanged(Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler handler)
        {
            Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler current = this.pageChanged;
            Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler previous;
            do
            {
                previous = current;
                Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler reduced = (Renrafen.ToolBox.View.FindToolViewUCL.PageChangedHandler)System.Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.pageChanged, reduced, previous);
            }
            while ((object)current != (object)previous);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = Resources2.StringTable.GetText2(89096);
            this.Size = new System.Drawing.Size(493, 31);
            this.ResumeLayout(false);
        }
    }
}
