// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.Repository): the settings object behind an
// editor's Properties. A setting that the editor shows is handed on to the editor that owns it.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor that shows the settings of its Properties; told the name of each setting that changes.</summary>
    internal interface IPropertiesOwner
    {
        void OnPropertiesChanged(string name);
    }

    /// <summary>Settings common to every editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles borderStyle;
        private bool readOnly;
        private IPropertiesOwner owner;

        public RepositoryItem()
        {
            this.AutoHeight = true;
            this.appearance.Changed += delegate { this.OnChanged("Appearance"); };
        }

        /// <summary>Raised when the owning editor is clicked.</summary>
        public event EventHandler Click;

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        public BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; this.OnChanged("BorderStyle"); }
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; this.OnChanged("ReadOnly"); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal IPropertiesOwner Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        internal void RaiseClick(object sender, EventArgs e)
        {
            EventHandler handler = this.Click;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnChanged(string name)
        {
            if (this.owner != null)
            {
                this.owner.OnPropertiesChanged(name);
            }
        }

        /// <summary>The WinForms border that a DevExpress border style stands for.</summary>
        internal static System.Windows.Forms.BorderStyle ToWinForms(BorderStyles style, System.Windows.Forms.BorderStyle byDefault)
        {
            switch (style)
            {
                case BorderStyles.NoBorder:
                    return System.Windows.Forms.BorderStyle.None;
                case BorderStyles.Simple:
                case BorderStyles.Flat:
                    return System.Windows.Forms.BorderStyle.FixedSingle;
                default:
                    return byDefault;
            }
        }
    }

    /// <summary>Repository items kept by a bar manager or a tree list.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                this.Add(item);
            }
        }
    }

    /// <summary>Settings of a TextEdit.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        private string nullText = string.Empty;
        private readonly MaskProperties mask = new MaskProperties();

        /// <summary>Most characters that may be typed; 0 means no limit.</summary>
        public int MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; this.OnChanged("MaxLength"); }
        }

        public char PasswordChar
        {
            get { return this.passwordChar; }
            set { this.passwordChar = value; this.OnChanged("PasswordChar"); }
        }

        public string NullText
        {
            get { return this.nullText; }
            set { this.nullText = value; this.OnChanged("NullText"); }
        }

        public MaskProperties Mask
        {
            get { return this.mask; }
        }
    }

    /// <summary>Settings of a MemoEdit.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool acceptsTab;

        public ScrollBars ScrollBars
        {
            get { return this.scrollBars; }
            set { this.scrollBars = value; this.OnChanged("ScrollBars"); }
        }

        public bool AcceptsTab
        {
            get { return this.acceptsTab; }
            set { this.acceptsTab = value; this.OnChanged("AcceptsTab"); }
        }
    }

    /// <summary>Settings of an editor with buttons (combo boxes, spin edits, links).</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        private TextEditStyles textEditStyle;

        public EditorButtonCollection Buttons
        {
            get { return this.buttons; }
        }

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get { return this.textEditStyle; }
            set { this.textEditStyle = value; this.OnChanged("TextEditStyle"); }
        }
    }

    /// <summary>Settings of a ComboBoxEdit: Items are the combo box's items.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public ComboBoxItemCollection Items
        {
            get { return this.items; }
        }
    }

    /// <summary>Settings of a LookUpEdit: the list it offers and which fields it shows and returns.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;
        private int dropDownRows = 7;
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; this.OnChanged("DataSource"); }
        }

        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value ?? string.Empty; this.OnChanged("DisplayMember"); }
        }

        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value ?? string.Empty; this.OnChanged("ValueMember"); }
        }

        public LookUpColumnInfoCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>How many rows the drop-down shows.</summary>
        public int DropDownRows
        {
            get { return this.dropDownRows; }
            set { this.dropDownRows = value; this.OnChanged("DropDownRows"); }
        }

        public bool ShowHeader { get; set; }

        public bool ImmediatePopup { get; set; }

        public Size PopupFormMinSize { get; set; }
    }

    /// <summary>Settings of a SpinEdit. MinValue and MaxValue both 0 mean no limits.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal maxValue;
        private decimal minValue;
        private bool isFloatValue = true;

        public decimal MaxValue
        {
            get { return this.maxValue; }
            set { this.maxValue = value; this.OnChanged("MaxValue"); }
        }

        public decimal MinValue
        {
            get { return this.minValue; }
            set { this.minValue = value; this.OnChanged("MinValue"); }
        }

        /// <summary>Whether the value may have decimals.</summary>
        public bool IsFloatValue
        {
            get { return this.isFloatValue; }
            set { this.isFloatValue = value; this.OnChanged("IsFloatValue"); }
        }
    }

    /// <summary>Settings of a HyperLinkEdit.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private bool useParentBackground;

        public bool UseParentBackground
        {
            get { return this.useParentBackground; }
            set { this.useParentBackground = value; this.OnChanged("UseParentBackground"); }
        }
    }

    /// <summary>Settings of a CheckEdit: Caption is the text beside the box.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        private bool autoWidth;

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value ?? string.Empty; this.OnChanged("Caption"); }
        }

        /// <summary>Whether the editor's width follows its caption.</summary>
        public bool AutoWidth
        {
            get { return this.autoWidth; }
            set { this.autoWidth = value; this.OnChanged("AutoWidth"); }
        }

        internal void SetCaptionFromOwner(string text)
        {
            this.caption = text ?? string.Empty;
        }
    }

    /// <summary>Settings of a PictureEdit.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;
        private ContentAlignment pictureAlignment = ContentAlignment.MiddleCenter;

        public PictureSizeMode SizeMode
        {
            get { return this.sizeMode; }
            set { this.sizeMode = value; this.OnChanged("SizeMode"); }
        }

        public ContentAlignment PictureAlignment
        {
            get { return this.pictureAlignment; }
            set { this.pictureAlignment = value; this.OnChanged("PictureAlignment"); }
        }

        /// <summary>Whether a right click offers cut, copy, paste, load and save.</summary>
        public bool ShowMenu { get; set; }
    }

    /// <summary>The thumb shape of a zoom track bar.</summary>
    public enum ScrollThumbStyle
    {
        ArrowDownRight
    }

    /// <summary>Settings of a zoom track bar shown in a bar.</summary>
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }
}
