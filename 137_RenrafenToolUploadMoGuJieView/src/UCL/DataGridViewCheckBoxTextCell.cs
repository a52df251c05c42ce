// Copied from 064 Renrafen.Tool.ComModule.Item.View.UCL.DataGridViewCheckBoxTextCell (namespace changed): the cell that 137's DataGridViewCheckBoxTextColumn and PropertyView use.
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.View.UCL
{
    /// <summary>
    /// 复选框单元格点击事件
    /// </summary>
    /// <param name="dataGridViewCell">被点击的单元格</param>
    internal delegate void ClickCheckEventHandler(DataGridViewCell dataGridViewCell);

    /// <summary>
    /// 带文字的复选框单元格：勾选状态在Value中，复选框右侧显示Text
    /// </summary>
    internal class DataGridViewCheckBoxTextCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// 复选框右侧显示的文字
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 点击单元格、勾选状态切换后触发
        /// </summary>
        public event ClickCheckEventHandler onClickCheck;

        /// <summary>
        /// 克隆这个单元格
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // base.Clone() copies only what the base cell knows about, so Text has to be copied by
            // hand. Without this line, any cell cloned from this one would draw no label.
            DataGridViewCheckBoxTextCell cell = (DataGridViewCheckBoxTextCell)base.Clone();
            cell.Text = this.Text;
            return cell;
        }

        /// <summary>
        /// 单元格为只读（不进入编辑），点击时由单元格自己切换勾选状态
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The base handler always runs first. The check state only toggles on a left click, so
            // right or middle clicks leave Value and subscribers alone.
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Any value other than a boolean true counts as unchecked, including null. After a
            // click Value is always a real bool: null becomes true and true becomes false.
            this.Value = !(this.Value is bool && (bool)this.Value);
            // Subscribers are called after Value has changed, so the cell they receive already
            // holds the new state.
            if (this.onClickCheck != null)
            {
                this.onClickCheck(this);
            }
        }

        /// <summary>
        /// The cell is painted in two passes, so the check box sits in a square at the left while
        /// background and border still cover the whole cell. The square's side equals the cell
        /// height: a 120x22 cell gets a 22x22 box and a 98-pixel-wide text area.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // 复选框画在左侧，文字紧随其后
            Rectangle checkBounds = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Height, cellBounds.Height);
            // First pass: every requested part except the content foreground (the check glyph),
            // over the full cell bounds.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            // Second pass: only the glyph, given the square as bounds, so the base class places it
            // inside that square rather than within the whole cell.
            base.Paint(graphics, clipBounds, checkBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
            // Text is drawn only when it is non-empty, in the cell style's font and fore color. It
            // is left-aligned, vertically centered and cut with an ellipsis when too long.
            if (!string.IsNullOrEmpty(this.Text))
            {
                Rectangle textBounds = new Rectangle(checkBounds.Right, cellBounds.Y, cellBounds.Width - checkBounds.Width, cellBounds.Height);
                TextRenderer.DrawText(graphics, this.Text, cellStyle.Font, textBounds, cellStyle.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
