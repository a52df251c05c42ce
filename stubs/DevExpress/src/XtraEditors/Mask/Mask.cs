// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.Mask): the input mask of a text editor. A
// Numeric mask lets only digits (and one decimal point when EditMask has one) be typed.
namespace DevExpress.XtraEditors.Mask
{
    /// <summary>The kind of input mask.</summary>
    public enum MaskType
    {
        None,
        Numeric
    }

    /// <summary>Input mask settings of a text editor.</summary>
    public class MaskProperties
    {
        public MaskProperties()
        {
            this.EditMask = string.Empty;
        }

        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        /// <summary>Whether a typed character may go into the text <paramref name="text"/>.</summary>
        internal bool Accepts(char c, string text)
        {
            if (this.MaskType != MaskType.Numeric || char.IsControl(c) || char.IsDigit(c))
            {
                return true;
            }
            if (c == '.' && (this.EditMask ?? string.Empty).Contains(".") && !(text ?? string.Empty).Contains("."))
            {
                return true;
            }
            return false;
        }
    }
}
