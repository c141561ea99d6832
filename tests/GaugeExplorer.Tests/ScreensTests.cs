using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalroVia.GaugeExplorer;
using Panel = ZalroVia.GaugeExplorer.Panel;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// The program's screens under the test display.
	/// </summary>
	public class ScreensTests
	{
		/// <summary>
		/// A private field of a form, such as one of its lists.
		/// </summary>
		public static T Field<T>(object p_Form, string p_Name)
		{
			return (T)p_Form.GetType().GetField(p_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Form);
		}

		/// <summary>
		/// Clicks a column header of p_List and returns that column's texts, top to bottom.
		/// </summary>
		public static string[] ClickColumn(ListView p_List, int p_Column)
		{
			typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(p_List, new object[] { new ColumnClickEventArgs(p_Column) });
			ArrayList l_Texts = new ArrayList();
			foreach (ListViewItem l_Item in p_List.Items)
				l_Texts.Add(l_Item.SubItems[p_Column].Text);
			return (string[])l_Texts.ToArray(typeof(string));
		}

		[Fact]
		public void EveryScreenOpens()
		{
			SimTree l_Tree = new SimTree();
			GESettings.Instance.AutoStartScanning = false;
			GaugePanelAnalyzer l_Analyzer = l_Tree.Scan();
			Gauge l_Gauge = (Gauge)l_Analyzer.GaugeCollection.Gauges["a.gau"];
			Panel l_Panel = (Panel)new ArrayList(l_Analyzer.PanelCollection.Panels.Values)[0];
			Func<Form>[] l_Screens = {
				() => new GaugeExplorerMainForm(),
				() => new SettingsDialog(),
				() => new AboutDialog(),
				() => new DeleteMoveDialog(l_Analyzer),
				() => new ConfirmDeleteDialog(l_Gauge.Path),
				() => new ConfirmMoveDialog("exists", l_Gauge.Path, "1.0", "today", Path.Combine(l_Tree.Backup, "a.gau"), "0.9", "yesterday", ConfirmMoveDialog.EDefaultAction.eMove),
				() => new GaugeDetails(l_Gauge),
				() => new PanelDetails(l_Panel, l_Analyzer.GaugeCollection) };
			foreach (Func<Form> l_Screen in l_Screens)
			{
				using (Form l_Form = l_Screen())
				{
					l_Form.Show();
					Application.DoEvents();
					Assert.True(l_Form.Visible, l_Form.GetType().Name);
					l_Form.Close();
				}
			}
		}

		[Fact]
		public void PanelDetailsSortsTheUsedColumnAsNumbers()
		{
			GaugeCollection l_Gauges = new GaugeCollection();
			Panel l_Panel = new Panel("Panel.cfg");
			foreach (int l_Used in new int[] { 9, 10, 2 })
			{
				Gauge l_Gauge = new Gauge(EGaugeLocation.eGaugeFolder, "g" + l_Used + ".gau", "");
				l_Gauge.GaugeType = EGaugeType.eGaugefile;
				l_Gauge.Used = l_Used;
				l_Gauges.Gauges[l_Gauge.Key] = l_Gauge;
				l_Panel.UsedGauges["g" + l_Used] = 1;
			}
			using (PanelDetails l_Details = new PanelDetails(l_Panel, l_Gauges))
			{
				l_Details.Show();
				ListView l_List = Field<ListView>(l_Details, "m_ListViewUsedGauges");
				Assert.Equal(new string[] { "2", "9", "10" }, ClickColumn(l_List, 2));
				Assert.Equal(new string[] { "10", "9", "2" }, ClickColumn(l_List, 2));
			}
		}
	}
}
