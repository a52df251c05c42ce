// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.Controls): the enums, event arguments and
// helper objects that the editors' settings use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Border of a control or an editor's buttons.</summary>
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat
    }

    /// <summary>How PictureEdit fits its image.</summary>
    public enum PictureSizeMode
    {
        Clip,
        Zoom
    }

    /// <summary>Whether the text box of a drop-down editor may be typed into.</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    /// <summary>The kind of an editor button.</summary>
    public enum ButtonPredefines
    {
        Combo
    }

    /// <summary>Arguments of EditValueChanging: the old and the new value; Cancel keeps the old one.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>A button shown inside an editor (the drop-down arrow of a combo box, the spin buttons).</summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    /// <summary>The buttons of an editor.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                this.Add(button);
            }
        }
    }

    /// <summary>A column of the LookUpEdit drop-down: which field it shows and under which caption.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            this.Visible = true;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>The columns of a LookUpEdit drop-down.</summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(IEnumerable<LookUpColumnInfo> columns)
        {
            foreach (LookUpColumnInfo column in columns)
            {
                this.Add(column);
            }
        }
    }
}
