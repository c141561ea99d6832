/*
 * Builds a fresh SimTree, scans it and hands the result to GaugeCleaner, whose work ends
 * asynchronously and is reported through GuiInformationServices callbacks. The tests expect b.gau
 * to be the only unused gauge of the sample tree. They check the message reported for it, where
 * the file ends up after a move, a delete or a read-only skip, and that DeleteMoveDialog finishes
 * deleting 100 more gauges while its message loop keeps running.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalroVia.GaugeExplorer;
using ZalroVia.GaugeExplorer.Helper;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// Cleaning the unused gauges into the backup folder.
	/// </summary>
	public class GaugeCleanerTests
	{
		/// <summary>
		/// Cleans the unused gauges of a fresh scan; returns the messages reported for them.
		/// </summary>
		private static ArrayList Clean(SimTree p_Tree, GaugeCleaner.ECleaningType p_Type)
		{
			// Reports arrive as "name: message" strings. ArrayList.ToArray gives an object[],
			// which is compared with the expected array.
			ArrayList l_Messages = new ArrayList();
			// As wired here, the first callback signals the end of cleaning and the second records
			// each gauge's report.
			ManualResetEvent l_Done = new ManualResetEvent(false);
			GuiInformationServices l_Services = new GuiInformationServices(null,
				delegate(object sender, GuiInformationServicesEventArgs e) { l_Done.Set(); },
				delegate(object sender, GuiInformationServicesEventArgs e) { l_Messages.Add(((Gauge)e.Object).Name + ": " + e.Message); });
			GaugeCleaner l_Cleaner = new GaugeCleaner(null, p_Tree.Scan(), l_Services);
			l_Cleaner.StartCleaning(p_Type);
			// The wait is bounded at 30 s, so a cleaning that never ends fails the test instead of
			// blocking it.
			Assert.True(l_Done.WaitOne(30000), "cleaning did not end");
			return l_Messages;
		}

		[Fact]
		public void MoveAndDeleteCleanTheUnusedGauge()
		{
			SimTree l_Tree = new SimTree();
			Assert.Equal(new object[] { "b.gau: Moved" }, Clean(l_Tree, GaugeCleaner.ECleaningType.eMove).ToArray());
			Assert.False(File.Exists(Path.Combine(l_Tree.Gauges, "b.gau")));
			Assert.Equal("b.gau", File.ReadAllText(Path.Combine(l_Tree.Backup, "b.gau")));

			l_Tree = new SimTree();
			// GESettings.Instance is shared by the whole process, so this value stays set for any
			// later test.
			GESettings.Instance.UseRecycleBin = false;
			Assert.Equal(new object[] { "b.gau: Deleted" }, Clean(l_Tree, GaugeCleaner.ECleaningType.eDelete).ToArray());
			Assert.False(File.Exists(Path.Combine(l_Tree.Gauges, "b.gau")));
			Assert.False(File.Exists(Path.Combine(l_Tree.Backup, "b.gau")));
		}

		[Fact]
		public void DialogDeletesHundredCheckedGaugesWithoutHanging()
		{
			SimTree l_Tree = new SimTree();
			GESettings.Instance.UseRecycleBin = false;
			// Together with b.gau, this makes 101 unused gauges for the dialog to delete.
			for (int i = 0; i < 100; i++)
				File.WriteAllText(Path.Combine(l_Tree.Gauges, "u" + i + ".gau"), "u");
			// A worker that touches the dialog can lock up the whole display connection, so the
			// pump below never returns; this ends the test run instead of hanging it.
			using (new System.Threading.Timer(delegate { Environment.FailFast("cleaning hung the dialog"); }, null, 90000, Timeout.Infinite))
			using (DeleteMoveDialog l_Dialog = new DeleteMoveDialog(l_Tree.Scan()))
			{
				l_Dialog.Show();
				// The buttons are looked up by their field names, so renaming those fields in
				// DeleteMoveDialog breaks this test.
				ScreensTests.Field<Button>(l_Dialog, "buttonSelectAll").PerformClick();
				Button l_Start = ScreensTests.Field<Button>(l_Dialog, "m_ButtonStartDelete");
				Button l_Close = ScreensTests.Field<Button>(l_Dialog, "m_ButtonClose");
				// Both waits share one 60 s deadline. The loops pump messages on this thread so
				// that the dialog's events can run.
				DateTime l_End = DateTime.Now.AddSeconds(60);
				while (!l_Start.Enabled && DateTime.Now < l_End)
					Application.DoEvents();
				l_Start.PerformClick();
				while (!l_Close.Enabled && DateTime.Now < l_End)
					Application.DoEvents();
				// If the deadline passed before Close was enabled, this assertion fails the test.
				Assert.True(l_Close.Enabled, "cleaning did not end");
			}
			// Only the used a.gau remains. b.gau and u0 to u99 were all deleted.
			Assert.Equal(new string[] { Path.Combine(l_Tree.Gauges, "a.gau") }, Directory.GetFiles(l_Tree.Gauges, "*.gau"));
		}

		[Fact]
		public void ReadOnlyGaugeIsIgnoredWhenTheSettingSaysNothing()
		{
			SimTree l_Tree = new SimTree();
			// With the read-only attribute set, the expected report is "Ignored", and the file
			// stays where it was and is not copied to the backup folder.
			File.SetAttributes(Path.Combine(l_Tree.Gauges, "b.gau"), FileAttributes.ReadOnly);
			Assert.Equal(new object[] { "b.gau: Ignored" }, Clean(l_Tree, GaugeCleaner.ECleaningType.eMove).ToArray());
			Assert.True(File.Exists(Path.Combine(l_Tree.Gauges, "b.gau")));
			Assert.False(File.Exists(Path.Combine(l_Tree.Backup, "b.gau")));
		}
	}
}
