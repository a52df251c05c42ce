// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.TextEdit and MemoEdit) on the WinForms text
// box. EditValue is the text; a change raises EditValueChanging (a cancelled change keeps the old
// text) and then EditValueChanged. Properties.MaxLength, PasswordChar, ReadOnly, the border, the
// appearance and a numeric Mask reach the text box.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A one-line text editor.</summary>
    public class TextEdit : TextBox, IPropertiesOwner
    {
        private readonly RepositoryItemTextEdit properties;
        private object editValue;
        private string lastText = string.Empty;
        private bool settingText;
        private string toolTip;

        public TextEdit()
            : this(new RepositoryItemTextEdit())
        {
        }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            this.properties.Owner = this;
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public RepositoryItemTextEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The edited value; for a text editor, its text.</summary>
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
                ChangingEventArgs e = new ChangingEventArgs(this.editValue, value);
                this.OnEditValueChanging(e);
                if (e.Cancel)
                {
                    return;
                }
                this.editValue = e.NewValue;
                this.settingText = true;
                try
                {
                    base.Text = Convert.ToString(this.editValue);
                    this.lastText = base.Text;
                }
                finally
                {
                    this.settingText = false;
                }
                this.OnEditValueChanged(EventArgs.Empty);
            }
        }

        public string ToolTip
        {
            get { return this.toolTip; }
            set { this.toolTip = value; ToolTips.Set(this, value, null); }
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

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.settingText)
            {
                // Typed or set through Text: the same check as a change of EditValue.
                string newText = base.Text;
                ChangingEventArgs changing = new ChangingEventArgs(this.editValue, newText);
                this.OnEditValueChanging(changing);
                if (changing.Cancel)
                {
                    this.settingText = true;
                    try
                    {
                        base.Text = this.lastText;
                        this.SelectionStart = this.lastText.Length;
                    }
                    finally
                    {
                        this.settingText = false;
                    }
                    return;
                }
                // A handler's change to NewValue is ignored for typed text in this stub, though
                // the EditValue setter above takes it, as DevExpress does.
                this.editValue = newText;
                this.lastText = newText;
                base.OnTextChanged(e);
                this.OnEditValueChanged(EventArgs.Empty);
                return;
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !this.properties.Mask.Accepts(e.KeyChar, this.Text))
            {
                e.Handled = true;
            }
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            this.OnPropertiesChanged(name);
        }

        internal virtual void OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "MaxLength":
                    // A MaxLength of 0 or below gives the text box's default limit of 32767
                    // characters in this stub, where DevExpress takes 0 as no limit.
                    this.MaxLength = this.properties.MaxLength > 0 ? this.properties.MaxLength : 32767;
                    break;
                case "PasswordChar":
                    this.PasswordChar = this.properties.PasswordChar;
                    break;
                case "ReadOnly":
                    this.ReadOnly = this.properties.ReadOnly;
                    break;
                case "BorderStyle":
                    base.BorderStyle = RepositoryItem.ToWinForms(this.properties.BorderStyle, System.Windows.Forms.BorderStyle.Fixed3D);
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
            : base(new RepositoryItemMemoEdit())
        {
            this.Multiline = true;
            this.WordWrap = true;
            this.AcceptsReturn = true;
            this.ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        internal override void OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "ScrollBars":
                    this.ScrollBars = this.Properties.ScrollBars;
                    break;
                case "AcceptsTab":
                    this.AcceptsTab = this.Properties.AcceptsTab;
                    break;
                default:
                    base.OnPropertiesChanged(name);
                    break;
            }
        }
    }
}
