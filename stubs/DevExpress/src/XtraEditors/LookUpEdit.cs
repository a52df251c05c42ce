// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.LookUpEdit and ComboBoxEdit) on the WinForms
// combo box. Properties.DataSource/DisplayMember/ValueMember (LookUpEdit) and Properties.Items
// (ComboBoxEdit) fill the list; EditValue is the chosen value. Choosing another entry raises
// EditValueChanging while the old entry still shows; a cancelled change keeps the old entry.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>What the drop-down editors share: the value, its events and the switch to the chosen entry.</summary>
    public abstract class PopupEditBase : ComboBox, IPropertiesOwner
    {
        private object editValue;
        private bool syncing;

        protected PopupEditBase()
        {
            this.DropDownStyle = ComboBoxStyle.DropDown;
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        /// <summary>The edited value: the value of the chosen entry.</summary>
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
                ChangingEventArgs changing = new ChangingEventArgs(this.editValue, value);
                this.OnEditValueChanging(changing);
                if (changing.Cancel)
                {
                    return;
                }
                this.editValue = changing.NewValue;
                this.ShowValue(this.editValue);
                this.OnEditValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>The value that the entry at <paramref name="index"/> stands for.</summary>
        protected abstract object ValueAt(int index);

        /// <summary>The index of the entry whose value is <paramref name="value"/>, or -1.</summary>
        protected int IndexOfValue(object value)
        {
            if (value == null)
            {
                return -1;
            }
            for (int i = 0; i < this.Items.Count; i++)
            {
                object itemValue = this.ValueAt(i);
                if (object.Equals(itemValue, value))
                {
                    return i;
                }
            }
            // A value given as text (e.g. "2" for 2) still finds its entry.
            string text = Convert.ToString(value);
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (Convert.ToString(this.ValueAt(i)) == text)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Shows the entry of <paramref name="value"/> without raising the edit events.</summary>
        protected void ShowValue(object value)
        {
            this.syncing = true;
            try
            {
                int index = this.IndexOfValue(value);
                this.SelectedIndex = index;
                if (index < 0)
                {
                    // ComboBox may keep the old entry on a first -1.
                    this.SelectedIndex = -1;
                    if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                    {
                        this.Text = value == null ? string.Empty : Convert.ToString(value);
                    }
                }
            }
            finally
            {
                this.syncing = false;
            }
        }

        /// <summary>Runs <paramref name="action"/> (a change of the list) without raising the edit events, then shows EditValue again.</summary>
        protected void ChangeListQuietly(Action action)
        {
            this.syncing = true;
            try
            {
                action();
            }
            finally
            {
                this.syncing = false;
            }
            this.ShowValue(this.editValue);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.syncing)
            {
                return;
            }
            int newIndex = this.SelectedIndex;
            object newValue = newIndex < 0 ? null : this.ValueAt(newIndex);
            if (object.Equals(newValue, this.editValue))
            {
                base.OnSelectedIndexChanged(e);
                return;
            }
            if (this.EditValueChanging != null)
            {
                // The handlers see the old entry while they decide.
                this.ShowValue(this.editValue);
                ChangingEventArgs changing = new ChangingEventArgs(this.editValue, newValue);
                this.OnEditValueChanging(changing);
                if (changing.Cancel)
                {
                    return;
                }
                this.syncing = true;
                try
                {
                    this.SelectedIndex = newIndex;
                }
                finally
                {
                    this.syncing = false;
                }
            }
            this.editValue = newValue;
            base.OnSelectedIndexChanged(e);
            this.OnEditValueChanged(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.syncing || !this.TakesTypedText || this.DropDownStyle == ComboBoxStyle.DropDownList || this.SelectedIndex >= 0)
            {
                return;
            }
            // Typed text that is no entry is the value itself.
            string typed = this.Text;
            if (object.Equals(typed, this.editValue))
            {
                return;
            }
            ChangingEventArgs changing = new ChangingEventArgs(this.editValue, typed);
            this.OnEditValueChanging(changing);
            if (changing.Cancel)
            {
                this.ShowValue(this.editValue);
                return;
            }
            this.editValue = typed;
            this.OnEditValueChanged(EventArgs.Empty);
        }

        /// <summary>Whether typed text that is no entry becomes the value.</summary>
        protected virtual bool TakesTypedText
        {
            get { return false; }
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            ChangingEventHandler handler = this.EditValueChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EventHandler handler = this.EditValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            this.OnPropertiesChanged(name);
        }

        internal virtual void OnPropertiesChanged(string name)
        {
        }

        internal void ApplyTextEditStyle(TextEditStyles style)
        {
            // HideTextEditor is treated like DisableTextEditor here and gives a box that can't be
            // typed into, unlike DevExpress, which hides the text region and leaves only the
            // buttons.
            this.DropDownStyle = style == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>A drop-down editor that picks a value out of a data source.</summary>
    public class LookUpEdit : PopupEditBase
    {
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();

        public LookUpEdit()
        {
            this.properties.Owner = this;
            this.MaxDropDownItems = this.properties.DropDownRows;
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return this.properties; }
        }

        protected override object ValueAt(int index)
        {
            object item = this.Items[index];
            return this.properties.ValueMember.Length == 0 ? item : this.FilterItemOnProperty(item, this.properties.ValueMember);
        }

        /// <summary>
        /// Columns, ShowHeader and PopupFormMinSize never send a change name, so the drop-down
        /// stays a plain list of DisplayMember texts, unlike DevExpress, whose LookUpEdit pops up a
        /// table with one column per visible LookUpColumnInfo.
        /// </summary>
        internal override void OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "DataSource":
                    this.ChangeListQuietly(delegate { this.DataSource = this.properties.DataSource; });
                    break;
                case "DisplayMember":
                    this.ChangeListQuietly(delegate { this.DisplayMember = this.properties.DisplayMember; });
                    break;
                case "ValueMember":
                    this.ChangeListQuietly(delegate { this.ValueMember = this.properties.ValueMember; });
                    break;
                case "DropDownRows":
                    this.MaxDropDownItems = Math.Max(1, Math.Min(100, this.properties.DropDownRows));
                    break;
                case "TextEditStyle":
                    this.ApplyTextEditStyle(this.properties.TextEditStyle);
                    break;
                case "ReadOnly":
                    // ReadOnly disables the whole control in this stub, greying it out and taking
                    // away focus, unlike DevExpress, where a read-only editor stays enabled and
                    // only refuses changes.
                    this.Enabled = !this.properties.ReadOnly;
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }
    }

    /// <summary>A drop-down editor that offers the entries of Properties.Items.</summary>
    public class ComboBoxEdit : PopupEditBase
    {
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

        public ComboBoxEdit()
        {
            this.properties.Owner = this;
            this.properties.Items.Attach(this);
        }

        public RepositoryItemComboBox Properties
        {
            get { return this.properties; }
        }

        protected override object ValueAt(int index)
        {
            return this.Items[index];
        }

        protected override bool TakesTypedText
        {
            get { return true; }
        }

        internal override void OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "TextEditStyle":
                    this.ApplyTextEditStyle(this.properties.TextEditStyle);
                    break;
                case "ReadOnly":
                    // As in LookUpEdit, ReadOnly disables the control here, where DevExpress keeps
                    // a read-only editor enabled.
                    this.Enabled = !this.properties.ReadOnly;
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }
    }
}
