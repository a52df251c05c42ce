// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.SpinEdit) on the WinForms NumericUpDown.
// EditValue is the number; a change raises EditValueChanging first, and a cancelled change puts
// the old number back. Properties.MinValue/MaxValue (both 0: no limits) and IsFloatValue reach the
// control.
using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A number editor with spin buttons.</summary>
    public class SpinEdit : System.Windows.Forms.NumericUpDown, IPropertiesOwner
    {
        private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
        private decimal lastValue;
        private bool quiet;

        public SpinEdit()
        {
            this.properties.Owner = this;
            this.ApplyRange();
            this.ApplyDecimalPlaces();
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public RepositoryItemSpinEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The edited value: the number, as a decimal.</summary>
        [Browsable(false)]
        public object EditValue
        {
            get { return this.Value; }
            set
            {
                // Null and DBNull become 0 here and EditValue always reads back a decimal, while
                // DevExpress keeps a null EditValue and leaves the box empty.
                decimal number = value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, number));
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (this.quiet)
            {
                return;
            }
            ChangingEventArgs changing = new ChangingEventArgs(this.lastValue, this.Value);
            ChangingEventHandler handler = this.EditValueChanging;
            if (handler != null)
            {
                handler(this, changing);
            }
            // Only Cancel is read in this stub and a handler's change to NewValue is ignored,
            // while DevExpress takes the changed NewValue as the value.
            if (changing.Cancel)
            {
                this.SetQuietly(this.lastValue);
                return;
            }
            this.lastValue = this.Value;
            base.OnValueChanged(e);
            EventHandler changed = this.EditValueChanged;
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "MaxValue":
                case "MinValue":
                    this.ApplyRange();
                    break;
                case "IsFloatValue":
                    this.ApplyDecimalPlaces();
                    break;
                case "ReadOnly":
                    this.ReadOnly = this.properties.ReadOnly;
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }

        private void ApplyRange()
        {
            decimal min = this.properties.MinValue;
            decimal max = this.properties.MaxValue;
            if (min == 0m && max == 0m)
            {
                min = decimal.MinValue;
                max = decimal.MaxValue;
            }
            else if (max < min)
            {
                max = min;
            }
            // A new range may move the value into it; that is no edit.
            this.quiet = true;
            try
            {
                this.Maximum = decimal.MaxValue;
                this.Minimum = min;
                this.Maximum = max;
                this.lastValue = this.Value;
            }
            finally
            {
                this.quiet = false;
            }
        }

        private void ApplyDecimalPlaces()
        {
            this.DecimalPlaces = this.properties.IsFloatValue ? 2 : 0;
        }

        private void SetQuietly(decimal value)
        {
            this.quiet = true;
            try
            {
                this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
            }
            finally
            {
                this.quiet = false;
            }
        }
    }
}
