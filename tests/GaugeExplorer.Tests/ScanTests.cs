using System.Collections;
using Xunit;
using ZalroVia.GaugeExplorer;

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
			Assert.Equal(5, l_Gauges.Count);
			Assert.Equal(1, ((Gauge)l_Gauges["a.gau"]).Used);
			Assert.Equal(1, ((Gauge)l_Gauges["c.cab"]).Used);
			Assert.Equal(EGaugeType.eXMLFolder, ((Gauge)l_Gauges["xmlg"]).GaugeType);
			Assert.Equal(1, ((Gauge)l_Gauges["xmlg"]).Used);
			Assert.Equal(1, ((Gauge)l_Gauges[@"plane\panel\local.gau"]).Used);
			Assert.Equal(0, ((Gauge)l_Gauges["b.gau"]).Used);
			Assert.Equal(4, l_Analyzer.MaxUsedGauges);
			Assert.Equal(1, l_Analyzer.MaxUnusedGauges);
			Assert.Equal(1, l_Analyzer.MaxMissingGauges);

			Panel l_Panel = (Panel)Assert.Single(l_Analyzer.PanelCollection.Panels.Values);
			Assert.Equal(2, (int)l_Panel.UsedGauges["a"]);
			Assert.Equal(new string[] { "missing" }, new ArrayList(l_Panel.MissingGauges.Keys).ToArray());
			Assert.Equal("b.gau", ((Gauge)l_Analyzer.GetUnusedGauges()[0]).Name);
			Assert.Equal("old.gau", ((Gauge)l_Analyzer.GetBackupGauges()[0]).Name);
		}
	}
}
