/*
 * Checks GaugePanelAnalyzer, PanelCollection and GaugeCollection against the sample simulator tree
 * that SimTree creates. It covers which gauges count as used, unused, missing or backed up; how
 * panel configs in additional aircraft folders are read; how scan errors and stops are reported;
 * and how repeated scans and panel paths map onto gauge keys. SimTree.Run returns the event args
 * of the scan's end, and the tests inspect their Exception and Aborted values.
 */
using System.Collections;
using System.IO;
using Xunit;
using ZalroVia.GaugeExplorer;
using ZalroVia.GaugeExplorer.Helper;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// The scan job as the main window chains it.
	/// </summary>
	public class ScanTests
	{
		[Fact]
		public void ScanFindsUsedUnusedMissingAndBackupGauges()
		{
			SimTree l_Tree = new SimTree();
			GaugePanelAnalyzer l_Analyzer = l_Tree.Scan();

			Hashtable l_Gauges = l_Analyzer.GaugeCollection.Gauges;
			// Gauges are keyed by file name. A gauge inside the panel folder is keyed by its
			// relative path, and an XML gauge folder is keyed by its folder name.
			Assert.Equal(5, l_Gauges.Count);
			Assert.Equal(1, ((Gauge)l_Gauges["a.gau"]).Used);
			Assert.Equal(1, ((Gauge)l_Gauges["c.cab"]).Used);
			Assert.Equal(EGaugeType.eXMLFolder, ((Gauge)l_Gauges["xmlg"]).GaugeType);
			Assert.Equal(1, ((Gauge)l_Gauges["xmlg"]).Used);
			Assert.Equal(1, ((Gauge)l_Gauges[@"plane\panel\local.gau"]).Used);
			Assert.Equal(0, ((Gauge)l_Gauges["b.gau"]).Used);
			// The four used gauges are a.gau, c.cab, xmlg and local.gau. b.gau is the one unused
			// gauge, and "missing" is the one missing gauge.
			Assert.Equal(4, l_Analyzer.MaxUsedGauges);
			Assert.Equal(1, l_Analyzer.MaxUnusedGauges);
			Assert.Equal(1, l_Analyzer.MaxMissingGauges);

			Panel l_Panel = (Panel)Assert.Single(l_Analyzer.PanelCollection.Panels.Values);
			// UsedGauges maps the gauge name without its extension to a count, and the sample
			// panel refers to "a" twice.
			Assert.Equal(2, (int)l_Panel.UsedGauges["a"]);
			Assert.Equal(new string[] { "missing" }, new ArrayList(l_Panel.MissingGauges.Keys).ToArray());
			Assert.Equal("b.gau", ((Gauge)l_Analyzer.GetUnusedGauges()[0]).Name);
			Assert.Equal("old.gau", ((Gauge)l_Analyzer.GetBackupGauges()[0]).Name);
		}

		[Fact]
		public void PanelScanReadsAdditionalFoldersSkipsAliasesAndReportsMissingFolders()
		{
			SimTree l_Tree = new SimTree();
			string l_Extra = Path.Combine(l_Tree.Root, "extra");
			string l_Missing = Path.Combine(l_Tree.Root, "nowhere");
			// plane2 uses b in its VCockpit section. Its Window Titles line is expected not to
			// count as a gauge use, and the copy panel, which carries an alias line, is expected
			// not to count, so plane2 lists only "b".
			File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Extra, "plane2", "panel")).FullName, "Panel.cfg"),
				new string[] { "[Window Titles]", "gauge00=c!Title", "[VCockpit01]", "gauge00=b!Lamp, 1, 1" });
			File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Extra, "copy", "panel")).FullName, "Panel.cfg"),
				new string[] { "[fltsim]", "alias=plane2/panel", "[Window00]", "gauge00=a!Airspeed, 1, 1" });
			// Two folders are separated by ';', and the second one does not exist.
			GESettings.Instance.AdditionalAircraftFolders = new FolderCollection(l_Extra + ";" + l_Missing);
			ArrayList l_Errors = new ArrayList();
			PanelCollection l_Panels = new PanelCollection();

			SimTree.Run(l_Panels, delegate(object sender, GuiInformationServicesEventArgs e) { if (e.Exception != null) l_Errors.Add(e.Message); });

			// The two panels are SimTree's own plane and plane2.
			Assert.Equal(2, l_Panels.Panels.Count);
			Panel l_Plane2 = null;
			foreach (Panel l_Panel in l_Panels.Panels.Values)
				if (l_Panel.Path.Contains("plane2")) l_Plane2 = l_Panel;
			Assert.Equal(new object[] { "b" }, new ArrayList(l_Plane2.UsedGauges.Keys).ToArray());
			// Exactly one error is expected, and it names the missing folder.
			Assert.Contains(l_Missing + " does not exist!!", (string)Assert.Single(l_Errors));
		}

		[Fact]
		public void PanelScanKeepsOverlappingFoldersOnceAndReportsToStaticHandlers()
		{
			SimTree l_Tree = new SimTree();
			// The additional folder lies inside the main Aircraft folder, so the same panel is
			// reached twice and must be kept only once.
			GESettings.Instance.AdditionalAircraftFolders = new FolderCollection(Path.Combine(l_Tree.Root, "Aircraft", "plane"));
			PanelCollection l_Panels = new PanelCollection();
			s_Messages = 0;
			// The handler here is a static method, counted through s_Messages.
			Assert.Null(SimTree.Run(l_Panels, CountMessage).Exception);
			Assert.Single(l_Panels.Panels);
			Assert.True(s_Messages > 0);

			// Once the Aircraft folder is gone, the next run must end with an Exception.
			Directory.Delete(Path.Combine(l_Tree.Root, "Aircraft"), true);
			Assert.NotNull(SimTree.Run(l_Panels).Exception);
		}

		/// <summary>
		/// The counter is static because CountMessage is static, so the test resets it before each
		/// run.
		/// </summary>
		private static int s_Messages;
		private static void CountMessage(object sender, GuiInformationServicesEventArgs e)
		{
			s_Messages++;
		}

		[Fact]
		public void RepeatedPanelFolderScanAddsNewXmlGaugesAndPanelPathsMatchScannedGauges()
		{
			SimTree l_Tree = new SimTree();
			GaugeCollection l_Gauges = new GaugeCollection();
			l_Gauges.ShowMessage = false;
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Tree.Panel, "x1")).FullName, "g.xml"), "<Gauge/>");
			// The second scan runs after x2 is added and must pick up the new XML folder under the
			// key plane\panel\x2.
			l_Gauges.ScanGauges(null, l_Tree.Panel, false, true, l_Tree.Panel);
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Tree.Panel, "x2")).FullName, "g.xml"), "<Gauge/>");
			l_Gauges.ScanGauges(null, l_Tree.Panel, false, true, l_Tree.Panel);
			Assert.True(l_Gauges.Gauges.ContainsKey(@"plane\panel\x2"));

			// A panel path into a Gauges subfolder names the gauge the scan found there.
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(l_Tree.Gauges, "sub")).FullName, "s.gau"), "s");
			Assert.Null(SimTree.Run(l_Gauges).Exception);
			int l_Count = l_Gauges.Gauges.Count;
			// The panel path ..\Gauges\sub\s must resolve to the already scanned key sub\s.gau, so
			// the gauge count stays the same.
			l_Gauges.AddGauge(@"..\Gauges\sub\s");
			Assert.Equal(l_Count, l_Gauges.Gauges.Count);
			Assert.True(l_Gauges.Gauges.ContainsKey(@"sub\s.gau"));
		}

		[Fact]
		public void StopScanEndsTheGaugeScanAsAborted()
		{
			new SimTree();
			GaugeCollection l_Gauges = new GaugeCollection();
			// The handler calls StopScan at the first report. The scan is then expected to end as
			// Aborted with exactly one gauge collected.
			GuiInformationServicesEventArgs l_End = SimTree.Run(l_Gauges, delegate(object sender, GuiInformationServicesEventArgs e) { l_Gauges.StopScan(); });
			Assert.True(l_End.Aborted);
			Assert.Single(l_Gauges.Gauges);
		}
	}
}
