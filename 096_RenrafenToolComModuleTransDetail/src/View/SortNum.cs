/*
 * Sorts DataGridView rows by the integer "num" cell and breaks ties with an ordinal comparison of
 * "itemName". The order given to the constructor is stored once, and GetReturnValue applies it to
 * each raw comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal class SortNum : IComparer
    {
        /// <summary>
        /// Only Ascending keeps the natural order; any other SortOrder, None included, reverses it.
        /// </summary>
        private SortOrder _order = SortOrder.Ascending;

        public SortNum(SortOrder order)
        {
            this._order = order;
        }

        /// <summary>
        /// Reduces a comparison to -1, 0 or 1 and flips the sign when the order is not Ascending;
        /// for example, -7 gives -1 ascending and 1 descending.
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
                // Both cells are read and converted before anything is compared.
                int num = DataConvert.ToInt(dataGridViewRow.Cells["num"].Value);
                int num2 = DataConvert.ToInt(dataGridViewRow2.Cells["num"].Value);
                if (num < num2)
                {
                    return this.GetReturnValue(-1);
                }
                // Equal numbers fall back to the names; num 3 and 3 with "A" and "B" gives
                // CompareOrdinal below zero, so -1 ascending and 1 descending.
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
                // A non-row argument makes the as-cast yield null, and the cell access then
                // throws; the error is logged and the pair counts as equal.
                Log.WriteLog(ex);
                return 0;
            }
        }
    }
}
