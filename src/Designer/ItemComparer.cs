/*
 * Orders ListView items by comparing the text of the subitem at Column under the current culture's
 * rules, and reverses that order when Order is Descending.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Designer
{
    /// <summary>
    /// Sorts ListView items by the text of one column.
    /// </summary>
    public class ItemComparer : IComparer
    {
        public int Column { get; set; }
        public SortOrder Order { get; set; }

        public ItemComparer(int column)
        {
            Column = column;
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(((ListViewItem)x).SubItems[Column].Text, ((ListViewItem)y).SubItems[Column].Text, StringComparison.CurrentCulture);
            // Any Order other than Descending, None included, leaves the ascending result
            // unchanged.
            return Order == SortOrder.Descending ? -result : result;
        }
    }
}
