/*
 * Sorts DataGridView rows by the "price" cell read as a double and breaks ties with an ordinal
 * comparison of "itemName". The order given to the constructor is stored once, and GetReturnValue
 * applies it to each result.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal class SortPrice : IComparer
    {
        /// <summary>
        /// Only Ascending keeps the natural order; any other value reverses it.
        /// </summary>
        private SortOrder _order = SortOrder.Ascending;

        public SortPrice(SortOrder order)
        {
            this._order = order;
        }

        /// <summary>
        /// Reduces a comparison to -1, 0 or 1 and flips the sign unless the order is Ascending; a
        /// raw 1 gives 1 ascending and -1 descending.
        /// </summary>
        private int GetReturnValue(int compare)
        {
            if (compare < 0)
            {
                if (this._order == SortOrder.Ascending)
                {
                    return -1;
                }
                return 1;
            }
            if (compare == 0)
            {
                return 0;
            }
            if (this._order == SortOrder.Ascending)
            {
                return 1;
            }
            return -1;
        }
        public int Compare(object x, object y)
        {
            try
            {

                DataGridViewRow dataGridViewRow = x as DataGridViewRow;
                DataGridViewRow dataGridViewRow2 = y as DataGridViewRow;
                // The price compares as a double, so 9.5 sorts before 10 and is not placed by its
                // text.
                double num = DataConvert.ToDouble(dataGridViewRow.Cells["price"].Value);
                double num2 = DataConvert.ToDouble(dataGridViewRow2.Cells["price"].Value);
                if (num < num2)
                {
                    return this.GetReturnValue(-1);
                }
                // Equal prices fall back to the names; 12.0 and 12.0 with "B" and "A" gives a
                // positive ordinal result, so 1 ascending and -1 descending.
                if (num == num2)
                {
                    string value = DataConvert.ToString(dataGridViewRow.Cells["itemName"].Value);
                    string value2 = DataConvert.ToString(dataGridViewRow2.Cells["itemName"].Value);
                    return this.GetReturnValue(string.CompareOrdinal(value, value2));
                }
                return this.GetReturnValue(1);
            }
            catch (Exception ex)
            {
                // Any exception, for example from a non-row argument leaving a null after the
                // as-cast, is logged and the pair is treated as equal.
                Log.WriteLog(ex);
                return 0;
            }
        }
    }
}
