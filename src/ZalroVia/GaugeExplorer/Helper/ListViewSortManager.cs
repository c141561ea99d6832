using System;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// Sorts a ListView when a column header is clicked, with that column's comparer type; a
	/// second click on the same column reverses the order.
	/// </summary>
	public class ListViewSortManager
	{
		private ListView m_ListView;
		private Type[] m_ComparerTypes;
		private int m_Column = -1;
		private bool m_Ascending = true;

		/// <param name="p_ListView">The list to sort.</param>
		/// <param name="p_ComparerTypes">One comparer type a column, each created with (int column, bool ascending).</param>
		public ListViewSortManager(ListView p_ListView, Type[] p_ComparerTypes)
		{
			m_ListView = p_ListView;
			m_ComparerTypes = p_ComparerTypes;
			m_ListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
		}

		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column >= m_ComparerTypes.Length)
				return;
			m_Ascending = e.Column == m_Column ? !m_Ascending : true;
			m_Column = e.Column;
			m_ListView.ListViewItemSorter = (System.Collections.IComparer)Activator.CreateInstance(m_ComparerTypes[m_Column], m_Column, m_Ascending);
			m_ListView.Sort();
		}
	}
}
