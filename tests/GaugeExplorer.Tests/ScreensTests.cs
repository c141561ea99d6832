/*
 * Drives the program's forms and two custom controls without user input, reaching private fields
 * and protected or private methods by reflection. Tests that need data first build a SimTree,
 * which points the shared settings at a temp folder tree, and then either scan it through
 * SimTree.Scan or let the main window rescan it. Application.DoEvents pumps the message queue so
 * that shown forms lay out and handle queued work before assertions read them. Field and
 * ClickColumn are the shared helpers that the list-sorting tests rely on.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
			// GetType gives the runtime type, and with these flags only fields declared on that
			// type are found; a wrong name yields null and GetValue then throws, and a wrong T
			// throws on the cast.
			return (T)p_Form.GetType().GetField(p_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Form);
		}

		/// <summary>
		/// Clicks a column header of p_List and returns that column's texts, top to bottom.
		/// </summary>
		public static string[] ClickColumn(ListView p_List, int p_Column)
		{
			// OnColumnClick is protected, so it is invoked by reflection to raise ColumnClick as a
			// header click would, letting the form's own handler sort the list.
			typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(p_List, new object[] { new ColumnClickEventArgs(p_Column) });
			ArrayList l_Texts = new ArrayList();
			// Items are read after the sort, in their displayed order; SubItems[0] is the item's
			// own text, so column 0 gives the first column.
			foreach (ListViewItem l_Item in p_List.Items)
				l_Texts.Add(l_Item.SubItems[p_Column].Text);
			// The typed overload of ToArray returns string[] rather than object[].
			return (string[])l_Texts.ToArray(typeof(string));
		}

		[Fact]
		public void EveryScreenOpens()
		{
			SimTree l_Tree = new SimTree();
			GESettings.Instance.AutoStartScanning = false;
			GaugePanelAnalyzer l_Analyzer = l_Tree.Scan();
			// The cast relies on the scan having stored the SimTree's a.gau under that key.
			Gauge l_Gauge = (Gauge)l_Analyzer.GaugeCollection.Gauges["a.gau"];
			// The values are copied into an ArrayList only to index the first panel, the one from
			// the Panel.cfg that SimTree writes.
			Panel l_Panel = (Panel)new ArrayList(l_Analyzer.PanelCollection.Panels.Values)[0];
			// Factories rather than instances, so that each form is built only when its turn comes
			// and is disposed before the next is built.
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
				// using disposes the form even when the assertion fails.
				using (Form l_Form = l_Screen())
				{
					l_Form.Show();
					Application.DoEvents();
					// The type name is the failure message, so it identifies which screen did not
					// show.
					Assert.True(l_Form.Visible, l_Form.GetType().Name);
					l_Form.Close();
				}
			}
		}

		[Fact]
		public void InfoLogAppliesItalicAndItemFormattingToTheText()
		{
			using (RichTextBox l_Box = new RichTextBox())
			using (ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper l_Log = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper())
			{
				l_Log.RichTextBoxControl = l_Box;
				// The "<i>" tag makes the following text italic and is not itself inserted, since
				// the text check expects only "slantred".
				l_Log.AppendTagged("<i>slant");
				// Formatting is passed as item and value pairs, here a colour item followed by its
				// colour.
				l_Log.Append("red", new object[] { ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper.EItem.eColor, System.Drawing.Color.Red });
				Assert.Equal("slantred", l_Box.Text);
				// Characters 0 to 4 are "slant"; characters 5 to 7 are "red".
				l_Box.Select(0, 5);
				Assert.True(l_Box.SelectionFont.Italic);
				l_Box.Select(5, 3);
				// Colours are compared by ToArgb because Color equality also compares whether a
				// colour is named, and the selection's colour need not be the named Color.Red.
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), l_Box.SelectionColor.ToArgb());
			}
		}

		/// <summary>
		/// The layout rectangle of a scrolling item.
		/// </summary>
		private static System.Drawing.RectangleF Rect(ZalroVia.UserControls.ScrollingBoxItem p_Item)
		{
			return (System.Drawing.RectangleF)typeof(ZalroVia.UserControls.ScrollingBoxItem).GetField("rectF", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Item);
		}

		[Fact]
		public void ScrollingBoxLaysOutAssignedItemsAndScrollsOnlyOnItsThreadUntilDisposed()
		{
			// The box is created outside the using block so that its state can still be read after
			// the form, and with it the box, is disposed.
			ZalroVia.UserControls.ScrollingBox l_Box = new ZalroVia.UserControls.ScrollingBox();
			using (Form l_Form = new Form())
			{
				// Scrolling stays off while the items are laid out, so their first positions can
				// be measured before anything moves.
				l_Box.ScrollEnabled = false;
				l_Box.Size = new System.Drawing.Size(200, 100);
				l_Form.Controls.Add(l_Box);
				l_Box.Items = new ZalroVia.UserControls.ScrollingBoxCollection();
				l_Box.Items.Add("one");
				l_Box.Items.Add("two");
				l_Form.Show();
				Application.DoEvents();
				System.Drawing.RectangleF l_First = Rect(l_Box.Items[0]);
				Assert.True(l_First.Height > 0);
				// The second item starts exactly where the first ends, so the items are stacked
				// with no gap.
				Assert.Equal(l_First.Y + l_First.Height, Rect(l_Box.Items[1]).Y);

				l_Box.ScrollEnabled = true;
				// The test thread sleeps without pumping messages, so no scrolling can run during
				// the wait and the first item must still be where it was.
				Thread.Sleep(300);
				Assert.Equal(l_First.Y, Rect(l_Box.Items[0]).Y);
				// Messages are pumped until the first item moves or ten seconds pass.
				DateTime l_End = DateTime.Now.AddSeconds(10);
				while (Rect(l_Box.Items[0]).Y == l_First.Y && DateTime.Now < l_End)
					Application.DoEvents();
				// Scrolling moves the items upward, lowering their Y.
				Assert.True(Rect(l_Box.Items[0]).Y < l_First.Y);
			}
			// Disposing the form has turned scrolling off.
			Assert.False(l_Box.ScrollEnabled);
		}

		[Fact]
		public void PanelDetailsSortsTheUsedColumnAsNumbers()
		{
			GaugeCollection l_Gauges = new GaugeCollection();
			Panel l_Panel = new Panel("Panel.cfg");
			// As text, 9, 10 and 2 would sort to "10", "2", "9"; as numbers they sort to "2", "9",
			// "10".
			foreach (int l_Used in new int[] { 9, 10, 2 })
			{
				Gauge l_Gauge = new Gauge(EGaugeLocation.eGaugeFolder, "g" + l_Used + ".gau", "");
				l_Gauge.GaugeType = EGaugeType.eGaugefile;
				l_Gauge.Used = l_Used;
				l_Gauges.Gauges[l_Gauge.Key] = l_Gauge;
				// The panel refers to each gauge by its name without the extension.
				l_Panel.UsedGauges["g" + l_Used] = 1;
			}
			using (PanelDetails l_Details = new PanelDetails(l_Panel, l_Gauges))
			{
				l_Details.Show();
				ListView l_List = Field<ListView>(l_Details, "m_ListViewUsedGauges");
				Assert.Equal(new string[] { "2", "9", "10" }, ClickColumn(l_List, 2));
				// A second click on the same column reverses the order.
				Assert.Equal(new string[] { "10", "9", "2" }, ClickColumn(l_List, 2));
			}
		}

		[Fact]
		public void MainWindowStartsDisabledAndSortsGaugesByNumberAndDate()
		{
			SimTree l_Tree = new SimTree();
			GESettings.Instance.AutoStartScanning = false;
			// n.gau is added so that it and b.gau get large use counts from the ten panels below.
			File.WriteAllText(Path.Combine(l_Tree.Gauges, "n.gau"), "n");
			// Ten panels p0 to p9 each use b, and p0 to p8 also use n, so n's count is 9 and b's
			// is 10, the case where text order would put "10" before "9".
			for (int i = 0; i < 10; i++)
				File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Tree.Root, "Aircraft", "p" + i, "panel")).FullName, "Panel.cfg"),
					new string[] { "[Window00]", "gauge00=b!x, 1, 1", i < 9 ? "gauge01=n!x, 1, 1" : "" });
			// Fixed timestamps make a.gau older than b.gau, so the date sort has a known order.
			File.SetLastWriteTime(Path.Combine(l_Tree.Gauges, "a.gau"), new DateTime(2019, 10, 1));
			File.SetLastWriteTime(Path.Combine(l_Tree.Gauges, "b.gau"), new DateTime(2020, 2, 1));
			using (GaugeExplorerMainForm l_Form = new GaugeExplorerMainForm())
			{
				l_Form.Show();
				// Before any scan the details, properties and edit buttons are disabled.
				Assert.False(Field<ToolBarButton>(l_Form, "m_ToolBarButtonDetails").Enabled);
				Assert.False(Field<ToolBarButton>(l_Form, "m_ToolBarButtonProperties").Enabled);
				Assert.False(Field<ToolBarButton>(l_Form, "m_ToolBarButtonEdit").Enabled);

				// The private rescan is started by reflection, as the menu would start it.
				typeof(GaugeExplorerMainForm).GetMethod("RescanGauges", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l_Form, null);
				DateTime l_End = DateTime.Now.AddSeconds(60);
				// The loop pumps messages and polls until the form clears m_CurrentScan, capped at
				// 60 seconds.
				while (Field<ScanBase>(l_Form, "m_CurrentScan") != null && DateTime.Now < l_End)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				// The gauges tab is selected and messages pumped once more before its list is
				// read.
				Field<TabControl>(l_Form, "m_TabControl").SelectedTab = Field<TabPage>(l_Form, "m_TabPageGauges");
				Application.DoEvents();
				ListView l_List = Field<ListView>(l_Form, "m_ListViewGauges");
				Assert.Equal(6, l_List.Items.Count);

				string[] l_Used = ClickColumn(l_List, 2);
				// Comparing the column with its own numeric ordering proves that the sort is
				// numeric and ascending.
				Assert.Equal(l_Used.OrderBy(int.Parse), l_Used);
				Assert.Equal(new string[] { "9", "10" }, l_Used.Skip(4));

				string[] l_Created = ClickColumn(l_List, 6);
				// DateTime.Parse uses the current culture, the culture in which the list wrote the
				// dates.
				Assert.Equal(l_Created.OrderBy(DateTime.Parse), l_Created);
				string[] l_Names = l_List.Items.Cast<ListViewItem>().Select(l_Item => l_Item.Text).ToArray();
				Assert.True(Array.IndexOf(l_Names, "a.gau") < Array.IndexOf(l_Names, "b.gau"));
			}
		}
	}
}
