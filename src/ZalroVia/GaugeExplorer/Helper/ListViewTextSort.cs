/*
 * Supplies IComparer sorters for ListView items by the text of one column. The base class fetches
 * both cells, handles missing and empty cells and the sort direction, then passes two non-empty
 * texts to the virtual OnCompare, which the subclasses override to compare them as integers or as
 * dates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Base class Comparer for ListView Columns, just compares the texts, you can override with own compare functions
    /// </summary>
    public class ListViewTextSort : IComparer
    {
        private int m_column;
        private bool m_ascending;

        public ListViewTextSort(int sortColumn, bool ascending)
        {
            m_column = sortColumn;
            m_ascending = ascending;
        }

        /// <summary>
        /// Items that are not ListViewItem compare equal. A row with fewer sub-items than the
        /// column index counts as empty text.
        /// </summary>
        public int Compare(object lhs, object rhs)
        {
            ListViewItem lhItem = lhs as ListViewItem;
            ListViewItem rhItem = rhs as ListViewItem;
            if (lhItem == null || rhItem == null)
                return 0;

            ListViewItem.ListViewSubItemCollection lhSubs = lhItem.SubItems;
            ListViewItem.ListViewSubItemCollection rhSubs = rhItem.SubItems;

            string lhCellText = (lhSubs.Count > m_column)
            ? lhSubs[m_column].Text : string.Empty;
            string rhCellText = (rhSubs.Count > m_column)
            ? rhSubs[m_column].Text : string.Empty;

            int result = 0;
            // Empty cells never reach OnCompare, so the parsing overrides never see them. An empty
            // cell sorts before any text: "" against "5" gives a negative result.
            if (lhCellText.Length == 0 || rhCellText.Length == 0)
            {
                result = lhCellText.CompareTo(rhCellText);
            }else
                result = OnCompare(lhCellText, rhCellText);

            // Descending order negates the result of either comparison path.
            if (!m_ascending)
                result = -result;
            return result;
        }

        protected virtual int OnCompare(string lhs, string rhs)
        {
            return string.Compare(lhs, rhs, false);
        }
    }

    /// <summary>
    /// Compares the texts as whole numbers.
    /// </summary>
    public class ListViewInt32Sort : ListViewTextSort
    {
        public ListViewInt32Sort(int sortColumn, bool ascending)
            : base(sortColumn, ascending)
        {
        }

        /// <summary>
        /// Int32.Parse throws on text that is not a whole number, so every non-empty cell in the
        /// column must hold one. With this override "9" sorts before "10", which plain text order
        /// would reverse.
        /// </summary>
        protected override int OnCompare(string lhs, string rhs)
        {
            return Int32.Parse(lhs).CompareTo(Int32.Parse(rhs));
        }
    }

    /// <summary>
    /// Compares the texts as dates in the current culture.
    /// </summary>
    public class ListViewDateSort : ListViewTextSort
    {
        public ListViewDateSort(int sortColumn, bool ascending)
            : base(sortColumn, ascending)
        {
        }

        protected override int OnCompare(string lhs, string rhs)
        {
            // DateTime.Parse reads the text in the current culture and throws on text it cannot
            // read as a date.
            return DateTime.Parse(lhs).CompareTo(DateTime.Parse(rhs));
        }
    }
}
