/*
 * Two DataGridView pieces: a column-header cell that draws a checkbox beside its header text and
 * toggles a stored boolean when clicked, and a column type whose cell template is restricted to
 * DataGridViewCheckBoxTextCell. The header cell keeps its state in Value. Paint turns Value into a
 * CheckBoxState and draws it on top of the base header, and OnMouseClick flips Value and then
 * raises checkboxClick with the cell itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.View.UCL
{
    /// <summary>
    /// 表头复选框控件
    /// </summary>
    public class DataGridViewColumnCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {

        public delegate void CheckBoxClick(DataGridViewColumnCheckBoxHeaderCell dataGridViewColumnCheckBoxHeaderCell);
        /// <summary>
        /// Raised after Value has been flipped, so subscribers read the new state from Value.
        /// </summary>
        public event CheckBoxClick checkboxClick;

        public DataGridViewColumnCheckBoxHeaderCell()
        {

        }

        /// <summary>
        /// 记录当前表头复选框位置的属性
        /// </summary>
        private System.Drawing.Rectangle CheckBoxLocation { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Recomputed from Value on every Paint, so any value set from outside is overwritten at
        /// the next paint.
        /// </summary>
        public System.Windows.Forms.VisualStyles.CheckBoxState CheckBoxTestState { get; set; }

        /// <summary>
        /// 记录当前表头复选框选中状态的属性
        /// </summary>
        public bool Value { get; set; }

        /// <summary>
        /// 记录表头文本的属性
        /// </summary>
        public string HeadrText { get; set; }
        /// <summary>
        /// Returns this cell when name equals a non-empty Name, and null otherwise, including when
        /// Name is null or empty.
        /// </summary>
        public DataGridViewColumnCheckBoxHeaderCell this[string name]
        {
            get
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    if (name == Name)
                    {
                        return this;
                    }

                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 设置边框颜色
        /// </summary>
        private System.Drawing.Color CellBorderColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(172, 168, 153);
            }
        }

        /// <summary>
        /// 重载Paint方法绘制带复选框的表头
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="dataGridViewElementState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, System.Windows.Forms.DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, System.Windows.Forms.DataGridViewPaintParts paintParts)
        {
            //1绘制全选状态的单选框
            bool result = this.Value;
            // Checked when Value is true, unchecked when it is false.
            this.CheckBoxTestState = result ?
                            System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal :
                            System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;

            // A non-empty HeadrText replaces the formatted value, so base.Paint draws it as the
            // header text.
            if (!string.IsNullOrEmpty(this.HeadrText))
            {
                formattedValue = this.HeadrText;
            }

            //1.1用背景色填充Cell 
            if (paintParts == System.Windows.Forms.DataGridViewPaintParts.Background ||
                    paintParts == System.Windows.Forms.DataGridViewPaintParts.All)
            {
                // paintParts is compared for equality rather than tested as flags, so the
                // background here and the border below are drawn only when exactly that part or
                // All is requested.
                graphics.FillRectangle(new System.Drawing.SolidBrush(cellStyle.BackColor), cellBounds);
            }
            //1.2画边框 
            if (paintParts == System.Windows.Forms.DataGridViewPaintParts.Border ||
                            paintParts == System.Windows.Forms.DataGridViewPaintParts.All)
            {
                graphics.DrawRectangle(new System.Drawing.Pen(this.CellBorderColor), cellBounds);
            }
            //1.3高亮显示列表头 
            if (paintParts == System.Windows.Forms.DataGridViewPaintParts.SelectionBackground || this.Selected)
            {
                // Also runs when the cell is selected, whatever paintParts holds.
                graphics.FillRectangle(new System.Drawing.SolidBrush(cellStyle.SelectionBackColor), cellBounds);
            }
            //1.4画checkbox
            System.Drawing.Point point = new System.Drawing.Point(cellBounds.X + 9,
                                                                  cellBounds.Y + cellBounds.Height / 4);
            // The box is 20 by 20, its corner 9 pixels in from the left edge and a quarter of the
            // height down. For cellBounds (100, 0, 80, 24), the point is (109, 6).
            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point, new System.Drawing.Size(20, 20));
            // Recorded on each paint, but OnMouseClick does not read it, so a click anywhere in
            // the header cell toggles the box. base.Paint runs after the manual fills, and the
            // checkbox is drawn last so it stays on top of the text.
            this.CheckBoxLocation = rectangle;
            //1.5绘制单元格文本及边框 
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                       errorText, cellStyle, advancedBorderStyle, paintParts);
            //1.6绘制checkbox  
            System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(graphics, point, rectangle, "",
                                                               new System.Drawing.Font("宋体", 12), false,
                                                               this.CheckBoxTestState);


        }


        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Value is flipped only when checkboxClick has a subscriber; with none, a click leaves
            // the box unchanged.
            if (checkboxClick != null)
            {
                this.Value = !this.Value;
                checkboxClick(this);
            }
            base.OnMouseClick(e);
        }


    }


    /// <summary>
    /// 自定义一个Column类
    /// </summary>
    class DataGridViewCheckBoxTextColumn : DataGridViewColumn
    {
        public DataGridViewCheckBoxTextColumn()
            : base()
        {
            // Each new column starts with a DataGridViewCheckBoxTextCell template, which the
            // setter below accepts.
            this.CellTemplate = new DataGridViewCheckBoxTextCell();
        }
        public string Text { get; set; }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Accepts null or a template whose runtime type is DataGridViewCheckBoxTextCell or one
            // of its base types; any other type throws before the base template is changed.
            set
            {
                // Ensure that the cell used for the template is a DataGridViewCheckBoxTextCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewCheckBoxTextCell)))
                {
                    throw new System.Exception("这个列里面必须绑定MyDataGridViewCheckBoxCell");
                }
                base.CellTemplate = value;
            }
        }
        public override object Clone()
        {
            // base.Clone creates an instance of this column's own runtime type and copies the
            // standard column properties, so the cast holds. Text belongs only to this class and
            // is copied by hand.
            DataGridViewCheckBoxTextColumn dataGridViewColumn = (DataGridViewCheckBoxTextColumn)base.Clone();
            dataGridViewColumn.Text = this.Text;
            return dataGridViewColumn;
        }
    }
}
