/*
 * Draws each entry itself: an optional picture fitted to a square as tall as the row, then the
 * item's display text after it. The constructor turns on variable-height owner drawing and a list
 * the user cannot type into, so OnMeasureItem sizes every row and OnDrawItem paints it. GetImage
 * is the only place that looks at the item's type, so an item with no usable Img property is drawn
 * as text alone.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带图片的下拉框：each item is drawn as its picture (the item's Img property, such as a
    /// BeanWithImg's platform logo) followed by its display text.
    /// </summary>
    public class RenrafenComboBoxWithImg : ComboBox
    {
        public RenrafenComboBoxWithImg()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // The row is at least 16 pixels tall plus a 2-pixel margin. For example, a font 12
            // pixels high gives max(12, 16) + 2 = 18, and the picture drawn in OnDrawItem is then
            // 18 - 2 = 16 pixels square.
            e.ItemHeight = System.Math.Max(this.Font.Height, 16) + 2;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the closed box shows no selection, so only the background and the
            // focus rectangle are painted.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                object item = this.Items[e.Index];
                int x = e.Bounds.Left + 1;
                Image img = GetImage(item);
                if (img != null)
                {
                    int size = e.Bounds.Height - 2;
                    e.Graphics.DrawImage(img, new Rectangle(x, e.Bounds.Top + 1, size, size));
                    // Text starts 3 pixels to the right of the picture. With no picture, it starts
                    // 1 pixel in from the left edge.
                    x += size + 3;
                }
                Rectangle textBounds = new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, this.GetItemText(item), e.Font, textBounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        /// <summary>
        /// The item's public Img property when it has one that is an Image.
        /// </summary>
        private static Image GetImage(object item)
        {
            if (item == null)
            {
                return null;
            }
            // The property is looked up by name through reflection on every draw, so any item type
            // with a public instance Img property of an Image type gets a picture.
            PropertyInfo property = item.GetType().GetProperty("Img", BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !typeof(Image).IsAssignableFrom(property.PropertyType))
            {
                return null;
            }
            return property.GetValue(item, null) as Image;
        }
    }
}
