/*
 * Defines a DataGridView column whose cells are DataGridViewCheckBoxTextCell instances and which
 * carries a Text value that survives cloning.
 */
using System;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    internal class DataGridViewCheckBoxTextColumn : DataGridViewColumn
    {
        public DataGridViewCheckBoxTextColumn()
        {
            this.CellTemplate = new DataGridViewCheckBoxTextCell();
        }

        /// <summary>
        /// 覆盖基类属性
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {  
                return base.CellTemplate;   
            }
            set
            {
                // Accepts null, or a template whose runtime type DataGridViewCheckBoxTextCell can
                // be assigned to; any other cell type throws.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewCheckBoxTextCell)))
                {
                    throw new Exception("这个列里面必须绑定MyDataGridViewCheckBoxCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 克隆这个字段
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            DataGridViewCheckBoxTextColumn dataGridViewCheckBoxTextColumn = (DataGridViewCheckBoxTextColumn)base.Clone();
            // The base clone copies only the standard column properties, so Text has to be copied
            // here by hand.
            dataGridViewCheckBoxTextColumn.Text = this.Text;
            return dataGridViewCheckBoxTextColumn;
        }

        public string Text { get; set; }
    }
}
