// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.CheckEdit) on the WinForms check box.
// EditValue is the check state (true or false); Properties.Caption is the text beside the box.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box editor.</summary>
    public class CheckEdit : System.Windows.Forms.CheckBox, IPropertiesOwner
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            this.properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The edited value: whether the box is checked.</summary>
        [Browsable(false)]
        public object EditValue
        {
            get { return this.Checked; }
            set { this.Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.properties.SetCaptionFromOwner(this.Text);
            base.OnTextChanged(e);
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "Caption":
                    this.Text = this.properties.Caption;
                    break;
                case "AutoWidth":
                    this.AutoSize = this.properties.AutoWidth;
                    break;
                case "ReadOnly":
                    this.AutoCheck = !this.properties.ReadOnly;
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }
    }
}
