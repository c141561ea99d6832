using System.Collections;
using System.IO;
using System.Threading;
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
			ArrayList l_Messages = new ArrayList();
			ManualResetEvent l_Done = new ManualResetEvent(false);
			GuiInformationServices l_Services = new GuiInformationServices(null,
				delegate(object sender, GuiInformationServicesEventArgs e) { l_Done.Set(); },
				delegate(object sender, GuiInformationServicesEventArgs e) { l_Messages.Add(((Gauge)e.Object).Name + ": " + e.Message); });
			GaugeCleaner l_Cleaner = new GaugeCleaner(null, p_Tree.Scan(), l_Services);
			l_Cleaner.StartCleaning(p_Type);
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
			GESettings.Instance.UseRecycleBin = false;
			Assert.Equal(new object[] { "b.gau: Deleted" }, Clean(l_Tree, GaugeCleaner.ECleaningType.eDelete).ToArray());
			Assert.False(File.Exists(Path.Combine(l_Tree.Gauges, "b.gau")));
			Assert.False(File.Exists(Path.Combine(l_Tree.Backup, "b.gau")));
		}

		[Fact]
		public void ReadOnlyGaugeIsIgnoredWhenTheSettingSaysNothing()
		{
			SimTree l_Tree = new SimTree();
			File.SetAttributes(Path.Combine(l_Tree.Gauges, "b.gau"), FileAttributes.ReadOnly);
			Assert.Equal(new object[] { "b.gau: Ignored" }, Clean(l_Tree, GaugeCleaner.ECleaningType.eMove).ToArray());
			Assert.True(File.Exists(Path.Combine(l_Tree.Gauges, "b.gau")));
			Assert.False(File.Exists(Path.Combine(l_Tree.Backup, "b.gau")));
		}
	}
}
