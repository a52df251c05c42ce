// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.HyperLinkEdit) on the WinForms link label.
// EditValue is the link text; clicking the link raises Properties.Click (unless read-only).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A hyperlink editor.</summary>
    public class HyperLinkEdit : LinkLabel, IPropertiesOwner
    {
        private readonly RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
        private object editValue;

        public HyperLinkEdit()
        {
            this.properties.Owner = this;
            this.AutoSize = false;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemHyperLinkEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The edited value: the link's text.</summary>
        [Browsable(false)]
        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (object.Equals(this.editValue, value))
                {
                    return;
                }
                this.editValue = value;
                this.Text = Convert.ToString(value);
                EventHandler handler = this.EditValueChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Clicking only raises Properties.Click, and raises nothing while read-only; no link is
        /// ever opened here, unlike DevExpress, which raises OpenLink and then starts the link.
        /// </summary>
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            if (!this.properties.ReadOnly)
            {
                this.properties.RaiseClick(this, EventArgs.Empty);
            }
            base.OnLinkClicked(e);
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "UseParentBackground":
                    if (this.properties.UseParentBackground)
                    {
                        this.BackColor = System.Drawing.Color.Transparent;
                    }
                    break;
                case "BorderStyle":
                    base.BorderStyle = RepositoryItem.ToWinForms(this.properties.BorderStyle, System.Windows.Forms.BorderStyle.None);
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }
    }
}
