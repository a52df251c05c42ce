/*
 * Compares two DataGridViewRow objects for grid sorting: first by the AfterName cell read as an
 * integer, then by the ItemName cell in ordinal string order. GetReturnValue turns the raw sign
 * into the result for the SortOrder given to the constructor.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ComModule.TransSort.View
{
    class SortAfterName:IComparer
    {
        private SortOrder _order = SortOrder.Ascending;

        public SortAfterName(SortOrder order)
        {
            _order = order;
        }

        /// <summary>
        /// Any order other than Ascending reverses the sign: a compare of -1 gives -1 ascending and
        /// 1 descending, and 0 stays 0.
        /// </summary>
        private int GetReturnValue(int compare)
        {
            if (compare < 0)
            {
                if (_order == SortOrder.Ascending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (compare == 0)
            {
                return 0;
            }
            else
            {
                if (_order == SortOrder.Ascending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        #region IComparer 成员

        public int Compare(object x, object y)
        {
            try
            {
                DataGridViewRow rowX = x as DataGridViewRow;
                DataGridViewRow rowY = y as DataGridViewRow;

                int intAfterNameX = DataConvert.ToInt(rowX.Cells["AfterName"].Value);
                int intAfterNameY = DataConvert.ToInt(rowY.Cells["AfterName"].Value);
                
                if (intAfterNameX < intAfterNameY)
                {
                    return GetReturnValue(-1);
                }
                else if (intAfterNameX == intAfterNameY)
                {
                    string strItemNameX = DataConvert.ToString(rowX.Cells["ItemName"].Value);
                    string strItemNameY = DataConvert.ToString(rowY.Cells["ItemName"].Value);

                    // Equal AfterName values fall back to ItemName, so with ascending order
                    // AfterName 1 comes before 2, and two rows with AfterName 2 are ordered by
                    // name.
                    return GetReturnValue(string.CompareOrdinal(strItemNameX, strItemNameY));
                }
                else
                {
                    return GetReturnValue(1);
                }
            }
            catch (Exception ex)
            {
                // A non-row argument or a missing column ends up here; the error is logged and the
                // two rows count as equal.
                Log.WriteLog(ex);
                return 0;
            }
        }

        #endregion
    }
}
