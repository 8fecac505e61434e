using System;
using System.Collections;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Compares two ListViewItems by the text of the column SortColumn, ignoring case.
    /// Descending reverses the result; None keeps the current order.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int sortColumn = 0;
        private SortOrder order = SortOrder.None;
        private CaseInsensitiveComparer objectCompare = new CaseInsensitiveComparer();

        public int Compare(object x, object y)
        {
            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;

            // Mono sorts on every Items.Add, before a new row has its sub items, so a missing
            // cell counts as empty text.
            int compareResult = objectCompare.Compare(cellText(listviewX), cellText(listviewY));

            if (order == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (order == SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                return 0;
            }
        }

        private string cellText(ListViewItem item)
        {
            return sortColumn < item.SubItems.Count ? item.SubItems[sortColumn].Text : "";
        }

        public int SortColumn
        {
            set
            {
                sortColumn = value;
            }
            get
            {
                return sortColumn;
            }
        }

        public SortOrder Order
        {
            set
            {
                order = value;
            }
            get
            {
                return order;
            }
        }
    }
}
