/*
 * Orders ListView rows by the text of one subitem column, for use as a ListView's
 * ListViewItemSorter. Descending order is the same comparison with its sign flipped.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace ZENROVIA.Audit.Investigation.UI
{
    class ListViewItemComparer:IComparer
    {
        private int col;
        private bool isAscended = true;

        public ListViewItemComparer()
        {
            // With no arguments, the comparer sorts column 0 ascending.
            col = 0;
        }
        public ListViewItemComparer(int column,bool isAscended)
        {
            col = column;
            this.isAscended = isAscended;
        }

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // string.Compare is culture-sensitive, and the column index must exist in both rows'
            // SubItems. Example: "b" against "a" gives a positive result ascending and a negative
            // one descending.
            if (isAscended)
                return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            else
                return -1 * string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
        }

        #endregion
    }
}
