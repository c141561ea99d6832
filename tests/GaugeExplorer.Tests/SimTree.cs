/*
 * Builds a throwaway simulator folder tree under the temp path and points the shared GESettings
 * and GESettingsActions singletons at it, so every test that creates one starts from the same
 * known state. Run queues one ScanBase step on the thread pool with a GuiInformationServices whose
 * end callback stores the event args and signals a wait handle. Scan chains the four steps in
 * order, each starting only after the previous one has ended. The assembly attribute runs all
 * tests one at a time, since they share these singletons and the XDG_DATA_HOME variable.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using ZalroVia.GaugeExplorer;
using ZalroVia.GaugeExplorer.Helper;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// A small simulator tree in a temp folder, with the settings pointed at it.
	/// </summary>
	public class SimTree
	{
		public readonly string Root;
		public readonly string Gauges;
		public readonly string Panel;
		public readonly string Backup;

		public SimTree()
		{
			// The "ge" prefix and a GUID give each tree its own root.
			Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ge" + Guid.NewGuid().ToString("N"))).FullName;
			Gauges = Directory.CreateDirectory(Path.Combine(Root, "Gauges")).FullName;
			Panel = Directory.CreateDirectory(Path.Combine(Root, "Aircraft", "plane", "panel")).FullName;
			Backup = Directory.CreateDirectory(Path.Combine(Root, "backup")).FullName;
			foreach (string l_Name in new string[] { "a.gau", "b.gau", "c.cab" })
				File.WriteAllText(Path.Combine(Gauges, l_Name), l_Name);
			// xmlg is a folder of XML, the kind of gauge that is a directory rather than a file.
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(Gauges, "xmlg")).FullName, "g.xml"), "<Gauge/>");
			File.WriteAllText(Path.Combine(Panel, "local.gau"), "local");
			File.WriteAllText(Path.Combine(Backup, "old.gau"), "old");
			// The panel references a plain gauge file, the cab, the XML folder, a gauge beside the
			// panel, a name with no file, and "A", which differs from a.gau only in case.
			File.WriteAllLines(Path.Combine(Panel, "Panel.cfg"), new string[] {
				"[Window Titles]", "window00=Main", "",
				"[Window00]", "gauge00=a!Airspeed, 10, 20", "gauge01=c!Clock, 30, 40", "gauge02=xmlg!Needle, 1, 1",
				"gauge03=local!Lamp, 5, 5", "gauge04=missing!Gone, 0, 0", "gauge05=A!Altimeter, 50, 60" });
			// Points the trash into this tree, as the delete test does.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
			GESettings.Instance.FlightsimulatorPath = Root;
			GESettings.Instance.BackupFolder = Backup;
			GESettings.Instance.AdditionalAircraftFolders = new FolderCollection();
			GESettings.Instance.IgnoreStandardGauges = true;
			GESettings.Instance.NotifyTaskbar = false;
			// The three actions are reset to eNothing so that no earlier test's choice carries
			// over.
			GESettingsActions.Instance.DeleteReadonly = GESettingsActions.EActionType.eNothing;
			GESettingsActions.Instance.MoveReadonly = GESettingsActions.EActionType.eNothing;
			GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eNothing;
		}

		/// <summary>
		/// Runs one scan step on a pool thread, as the main window does, and waits for its end.
		/// </summary>
		public static GuiInformationServicesEventArgs Run(ScanBase p_Scan, GuiInformationServices.WhileWorkingDelegate p_While = null)
		{
			ManualResetEvent l_Done = new ManualResetEvent(false);
			GuiInformationServicesEventArgs l_End = null;
			// Only the end callback is given; the one after it is the optional while-working
			// callback.
			GuiInformationServices l_Services = new GuiInformationServices(null,
				delegate(object sender, GuiInformationServicesEventArgs e) { l_End = e; l_Done.Set(); }, p_While);
			ThreadPool.QueueUserWorkItem(new WaitCallback(p_Scan.StartScan), l_Services);
			// Fails after 30 seconds if the step never signals its end.
			Assert.True(l_Done.WaitOne(30000), "the scan did not end");
			// l_End is written on the pool thread before Set, and WaitOne orders that write before
			// this read.
			return l_End;
		}

		/// <summary>
		/// The whole scan chain: gauges, panels, analysis, backup folder.
		/// </summary>
		public GaugePanelAnalyzer Scan()
		{
			GaugePanelAnalyzer l_Analyzer = new GaugePanelAnalyzer();
			foreach (ScanBase l_Step in new ScanBase[] { l_Analyzer.GaugeCollection, l_Analyzer.PanelCollection, l_Analyzer, l_Analyzer.BackupGaugeCollection })
				Assert.Null(Run(l_Step).Exception);
			return l_Analyzer;
		}
	}
}
