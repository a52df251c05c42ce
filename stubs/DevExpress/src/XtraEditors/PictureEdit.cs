// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.PictureEdit) on the WinForms picture box.
// EditValue is the picture (an Image, or the bytes of one); Properties.SizeMode, the border and the
// background colour reach the picture box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A picture editor.</summary>
    public class PictureEdit : PictureBox, IPropertiesOwner, ISupportInitialize
    {
        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        private object editValue;

        public PictureEdit()
        {
            this.properties.Owner = this;
            this.ApplySizeMode();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemPictureEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The edited value: the picture shown.</summary>
        [Browsable(false)]
        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (object.ReferenceEquals(this.editValue, value))
                {
                    return;
                }
                this.editValue = value;
                base.Image = ToImage(value);
                EventHandler handler = this.EditValueChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The picture shown; setting it sets EditValue.</summary>
        public new Image Image
        {
            get { return base.Image; }
            set { this.EditValue = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        void IPropertiesOwner.OnPropertiesChanged(string name)
        {
            switch (name)
            {
                case "SizeMode":
                case "PictureAlignment":
                    this.ApplySizeMode();
                    break;
                case "BorderStyle":
                    base.BorderStyle = RepositoryItem.ToWinForms(this.properties.BorderStyle, System.Windows.Forms.BorderStyle.None);
                    break;
                case "Appearance":
                    this.properties.Appearance.ApplyTo(this);
                    break;
            }
        }

        private void ApplySizeMode()
        {
            // Every mode but Zoom shows the picture unscaled in this stub, Stretch and Squeeze
            // included, which DevExpress scales; any PictureAlignment other than TopLeft centres
            // the picture, where DevExpress places it at that alignment.
            if (this.properties.SizeMode == PictureSizeMode.Zoom)
            {
                this.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                // Clip: the picture at its own size, placed as PictureAlignment says (the middle by default).
                this.SizeMode = this.properties.PictureAlignment == ContentAlignment.TopLeft ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.CenterImage;
            }
        }

        private static Image ToImage(object value)
        {
            Image image = value as Image;
            if (image != null)
            {
                return image;
            }
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                try
                {
                    return Image.FromStream(new MemoryStream(bytes));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }
    }
}
