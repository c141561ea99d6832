/*
 * Matches the gauge references found in panel files against scanned gauge files. It counts how
 * often each gauge is used and records, for each panel, the references it cannot resolve. Analyze
 * walks every panel: it scans the panel's folder and panel file into the shared GaugeCollection,
 * resolves each used-gauge name through a fixed chain of key forms, then rewrites the panel's
 * UsedGauges keys for names that matched with a folder prefix. A final pass tallies the used,
 * unused and standard totals exposed by the Max properties. GetUsedGauges and GetUnusedGauges read
 * the Used counts that Analyze raises.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ZalroVia.GaugeExplorer.Helper;
namespace ZalroVia.GaugeExplorer {
	public class GaugePanelAnalyzer : ScanBase {
		private GaugeCollection m_GaugeCollection;
		private GaugeCollection m_BackupGaugeCollection;
		private PanelCollection m_PanelCollection;
		public GaugeCollection GaugeCollection { get { return m_GaugeCollection; } }
		public GaugeCollection BackupGaugeCollection { get { return m_BackupGaugeCollection; } }
		public PanelCollection PanelCollection { get { return m_PanelCollection; } }

		/// <summary>
		/// These totals are set by Analyze: it zeroes them at the start and the final pass fills
		/// them, so they are partial after an abort.
		/// </summary>
		public int MaxUsedGauges { get { return m_MaxUsedGauges; } }
		public int MaxUsedStandardGauges { get { return m_MaxUsedStandardGauges; } }
		public int MaxUnusedGauges { get { return m_MaxUnusedGauges; } }
		public int MaxUnusedStandardGauges { get { return m_MaxUnusedStandardGauges; } }
		public int MaxMissingGauges { get { return m_MaxMissingGauges; } }
		public enum EViewType {
			eNone,
			eInfo,
			eGauges,
			ePanels,
			eMissingGauges,
			eUsedGauges,
			eUnusedGauges,
			eBackupGauges
		}
		/// <summary>
		/// Returns every gauge referenced at least once during Analyze, standard gauges included.
		/// </summary>
		public ArrayList GetUsedGauges() {
			ArrayList l_Gauges = new ArrayList();
			foreach (Gauge l_Gauge in this.GaugeCollection.Gauges.Values) {
				if (l_Gauge.Used > 0) {
					l_Gauges.Add(l_Gauge);
				}
			}
			return l_Gauges;
		}
		/// <summary>
		/// Gauges in the exclude list are left out only while IgnoreStandardGauges is on. Otherwise
		/// every gauge with Used of 0 is returned.
		/// </summary>
		public ArrayList GetUnusedGauges() {
			ArrayList l_Gauges = new ArrayList();
			foreach (Gauge l_Gauge in this.GaugeCollection.Gauges.Values) {
				if (l_Gauge.Used == 0 && !IsStandardGauge(l_Gauge)) {
					l_Gauges.Add(l_Gauge);
				}
			}
			return l_Gauges;
		}
		/// <summary>
		/// Returns every gauge of the backup collection, regardless of its Used count.
		/// </summary>
		public ArrayList GetBackupGauges() {
			ArrayList l_Gauges = new ArrayList();
			foreach (Gauge l_Gauge in BackupGaugeCollection.Gauges.Values) {
				l_Gauges.Add(l_Gauge);
			}
			return l_Gauges;
		}

		/// <summary>
		/// Gauge keys treated as standard by IsForcedStandardGauge and IsStandardGauge. A key
		/// matches only when it equals an entry in full, ignoring case, so a key that carries a
		/// folder prefix does not match.
		/// </summary>
		string[] m_ExcludeList = {
		"737-400.adi.gau",
		"737-400.airspeed.gau",
		"737-400.altimeter.gau",
		"737-400.autopilot.gau",
		"737-400.clock-sim-rate.gau",
		"737-400.controls.1.gau",
		"737-400.controls.2.gau",
		"737-400.controls.3.gau",
		"737-400.controls.4.gau",
		"737-400.controls.gau",
		"737-400.engine-start.1.gau",
		"737-400.engine-start.2.gau",
		"737-400.engine-start.3.gau",
		"737-400.engine-start.4.gau",
		"737-400.engine-start.gau",
		"737-400.flaps.gau",
		"737-400.fuel-quantity.gau",
		"737-400.gau",
		"737-400.hsi.gau",
		"737-400.landing-gear.gau",
		"737-400.main-set.1.gau",
		"737-400.main-set.13.gau",
		"737-400.main-set.2.gau",
		"737-400.main-set.34.gau",
		"737-400.main-set.gau",
		"737-400.nws.gau",
		"737-400.oil.1.gau",
		"737-400.oil.13.gau",
		"737-400.oil.2.gau",
		"737-400.oil.34.gau",
		"737-400.oil.gau",
		"737-400.omi.gau",
		"737-400.radio-stack.gau",
		"737-400.rmi.gau",
		"737-400.strob-nav-switch.gau",
		"737-400.vertical-speed.gau",
		"737-400.warning_enunciators.1.gau",
		"737-400.warning_enunciators.13.gau",
		"737-400.warning_enunciators.2.gau",
		"737-400.warning_enunciators.34.gau",
		"737-400.warning_enunciators.gau",
		"737-400.x-feed.gau",
		"a6m2_zero.gau",
		"a6m5_zero.gau",
		"beech_baron.cab",
		"bell_206b.airspeed.gau",
		"bell_206b.altimeter.gau",
		"bell_206b.clock.gau",
		"bell_206b.control_surfaces.gau",
		"bell_206b.fuel_quantity.gau",
		"bell_206b.gas_producer.gau",
		"bell_206b.gau",
		"bell_206b.generator_fuel_psi.gau",
		"bell_206b.oil.gau",
		"bell_206b.rotor.gau",
		"bell_206b.temperature.gau",
		"bell_206b.torque.gau",
		"bell_206b.transmission.gau",
		"bell_206b.turbine_temperature.gau",
		"bell_206b.turn_indicator.gau",
		"bell_206b.vertical_speed.gau",
		"bendix_king.adf.model_a.gau",
		"bendix_king.adf.model_b.gau",
		"bendix_king.adf.slaved.gau",
		"bendix_king.dme.gau",
		"bendix_king.hsi.gau",
		"bendix_king.vor1.gau",
		"bendix_king.vor2.gau",
		"bendix_king_radio.adf.gau",
		"bendix_king_radio.ap.gau",
		"bendix_king_radio.dme.gau",
		"bendix_king_radio.gau",
		"bendix_king_radio.nav_comm_1.gau",
		"bendix_king_radio.nav_comm_2.gau",
		"bendix_king_radio.xpndr.gau",
		"bendix_king_radios_open.gau",
		"bf109e.gau",
		"boeing747-400.cab",
		"boeing777-300.gau",
		"cessna.gau",
		"cessna172.gau",
		"cessna182ifr.gau",
		"cessna182rg.gau",
		"cessna182s.gau",
		"cessna208.gau",
		"cessna208b.gau",
		"cessna_182.airspeed.gau",
		"cessna_182.altimeter.gau",
		"cessna_182.attitude.gau",
		"cessna_182.controls.gau",
		"cessna_182.directional_gyro.gau",
		"cessna_182.egt_cht.1.gau",
		"cessna_182.egt_cht.2.gau",
		"cessna_182.egt_cht.3.gau",
		"cessna_182.egt_cht.4.gau",
		"cessna_182.egt_cht.gau",
		"cessna_182.fuel_quantity.gau",
		"cessna_182.manifold_pressure_fuel_flow.1.gau",
		"cessna_182.manifold_pressure_fuel_flow.2.gau",
		"cessna_182.manifold_pressure_fuel_flow.3.gau",
		"cessna_182.manifold_pressure_fuel_flow.4.gau",
		"cessna_182.manifold_pressure_fuel_flow.gau",
		"cessna_182.oil.1.gau",
		"cessna_182.oil.2.gau",
		"cessna_182.oil.3.gau",
		"cessna_182.oil.4.gau",
		"cessna_182.oil.gau",
		"cessna_182.omi.gau",
		"cessna_182.rpm.1.gau",
		"cessna_182.rpm.2.gau",
		"cessna_182.rpm.3.gau",
		"cessna_182.rpm.4.gau",
		"cessna_182.rpm.gau",
		"cessna_182.suction.gau",
		"cessna_182.switches.gau",
		"cessna_182.timer.gau",
		"cessna_182.turn_coordinator.gau",
		"cessna_182.vacuum_amps.gau",
		"cessna_182.vertical_speed.gau",
		"cessna_182_rg.controls.gau",
		"cessna_182_rg.fuel.gau",
		"cessna_182_rg.oil.1.gau",
		"cessna_182_rg.oil.2.gau",
		"cessna_182_rg.oil.3.gau",
		"cessna_182_rg.oil.4.gau",
		"cessna_182_rg.oil.gau",
		"cfs2hud.gau",
		"concorde.gau",
		"curtiss_jenny.cab",
		"dehavilland_comet.cab",
		"douglas_dc3.cab",
		"extra-300.acro-tank.gau",
		"extra-300.airspeed.gau",
		"extra-300.altimeter.gau",
		"extra-300.amps.gau",
		"extra-300.attitude.gau",
		"extra-300.control_surfaces.gau",
		"extra-300.controls.gau",
		"extra-300.directional-gyro.gau",
		"extra-300.egt.gau",
		"extra-300.fuel-flow-gph.gau",
		"extra-300.g-meter.gau",
		"extra-300.gau",
		"extra-300.ignition.gau",
		"extra-300.manifold-pressure-fuel-flow.gau",
		"extra-300.oil-pressure-tempature.gau",
		"extra-300.switches.gau",
		"extra-300.tachometer.gau",
		"extra-300.timer.gau",
		"extra-300.turn-coordinator.gau",
		"extra-300.vertical-speed.gau",
		"extra-300.wing-tank.gau",
		"extra-300.wiskey-compass.gau",
		"f4f4_wildcat.gau",
		"f4u1a_corsair.gau",
		"f6f3_hellcat.gau",
		"ford_trimotor.cab",
		"fs9_clock.cab",
		"fs9gps.cab",
		"fw190a.gau",
		"generic.airspeed.gau",
		"generic.controls.1.gau",
		"generic.controls.2.gau",
		"generic.controls.3.gau",
		"generic.controls.4.gau",
		"generic.number.1.gau",
		"generic.number.2.gau",
		"generic.number.3.gau",
		"generic.number.4.gau",
		"handheld_radio.cab",
		"hurricane_1.gau",
		"kingair.gau",
		"kingair_radio.gau",
		"lear_45.aoa.gau",
		"lear_45.autopilot.gau",
		"lear_45.chronometer.gau",
		"lear_45.control_surfaces.gau",
		"lear_45.eicas.1.gau",
		"lear_45.eicas.13.gau",
		"lear_45.eicas.2.gau",
		"lear_45.eicas.34.gau",
		"lear_45.eicas.gau",
		"lear_45.elevator-trim.gau",
		"lear_45.flaps.gau",
		"lear_45.gau",
		"lear_45.gear.gau",
		"lear_45.light_switches.gau",
		"lear_45.pfd.gau",
		"lear_45.radio_stack.gau",
		"lear_45.spoiler.gau",
		"lear_45.thrust_levers.1.gau",
		"lear_45.thrust_levers.2.gau",
		"lear_45.thrust_levers.3.gau",
		"lear_45.thrust_levers.4.gau",
		"lear_45.thrust_levers.gau",
		"lear_45.warning_enunciators.gau",
		"lockheed_vega.cab",
		"magnetic_compass.gau",
		"minicontrols.gau",
		"minipanel.cab",
		"mooney_bravo.gau",
		"n1k2j_george.gau",
		"p38f_lightning.gau",
		"p47d.gau",
		"p51d.gau",
		"piper_j3cub.cab",
		"robinson_r22.cab",
		"schweizer.airspeed.gau",
		"schweizer.altimeter.gau",
		"schweizer.com-radio.gau",
		"schweizer.compass.gau",
		"schweizer.gau",
		"schweizer.master.gau",
		"schweizer.vertical-speed.gau",
		"simicons.cab",
		"simicons1024.cab",
		"sopwith.airspeed.gau",
		"sopwith.altimeter.gau",
		"sopwith.compass.gau",
		"sopwith.fuel.gau",
		"sopwith.gau",
		"sopwith.magnetos.gau",
		"sopwith.oil-pressure.gau",
		"sopwith.rpm-indicator.gau",
		"sopwith.turn-coordinator.gau",
		"spirit_of_stlouis.cab",
		"spitfire_mki.gau",
		"vickers_vimy.cab",
		"wright_flyer.cab",
		};
		int m_MaxUsedGauges = 0;
		int m_MaxUsedStandardGauges = 0;
		int m_MaxUnusedGauges = 0;
		int m_MaxUnusedStandardGauges = 0;
		int m_MaxMissingGauges = 0;
		/// <summary>
		/// Analyze only visits panels already present in m_PanelCollection. The backup collection
		/// is built with the true flag and with ShowMessage turned off.
		/// </summary>
		public GaugePanelAnalyzer()
			: base() {
			m_GaugeCollection = new GaugeCollection();
			m_BackupGaugeCollection = new GaugeCollection(true);
			m_BackupGaugeCollection.ShowMessage = false;
			m_PanelCollection = new PanelCollection();
		}
		/// <summary>
		/// Returns true only when IgnoreStandardGauges is on and the gauge key equals an
		/// exclude-list entry ignoring case. Example: Cessna172.GAU matches cessna172.gau.
		/// </summary>
		public bool IsForcedStandardGauge(Gauge p_Gauge) {
			if (GESettings.Instance.IgnoreStandardGauges) {
				foreach (string l_Key in m_ExcludeList) {
					if (l_Key.ToUpper() == p_Gauge.Key.ToUpper()) {
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Applies the same test as IsForcedStandardGauge. GetUnusedGauges uses this one, while the
		/// final tally in Analyze uses the other.
		/// </summary>
		public bool IsStandardGauge(Gauge p_Gauge) {
			if (GESettings.Instance.IgnoreStandardGauges) {
				foreach (string l_Key in m_ExcludeList) {
					if (l_Key.ToUpper() == p_Gauge.Key.ToUpper()) {
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// p_State must be a GuiInformationServices or null; any other type makes the cast throw.
		/// </summary>
		public override void StartScan(object p_State) {
			Aborted = false;
			Analyze((GuiInformationServices)p_State);
		}
		public void Analyze(GuiInformationServices p_Services) {
			this.m_MaxMissingGauges = 0;
			this.m_MaxUnusedGauges = 0;
			this.m_MaxUnusedStandardGauges = 0;
			this.m_MaxUsedGauges = 0;
			this.m_MaxUsedStandardGauges = 0;
			// Loop all Panels and scan for used gauges
			foreach (Panel l_Panel in this.m_PanelCollection.Panels.Values) {
				// Progress is reported only when services and a WhileWorking handler are supplied.
				// A null p_Services runs the analysis without any notification.
				if (p_Services != null && p_Services.WhileWorking != null) AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs("Analyzing " + l_Panel.Path));
				// Cleared for each panel so that the missing entries reflect only this run.
				// m_MaxMissingGauges is rebuilt from these entries below.
				l_Panel.MissingGauges.Clear();
				string l_Dirname = FileOperations.GetDirname(l_Panel.Path);
				// Both scans run before the name lookups, which read m_GaugeCollection.Gauges, so
				// anything they add is visible to this panel's matches.
				m_GaugeCollection.ScanGauges(null, l_Dirname, false, true, l_Dirname);	//scan panel dir
				m_GaugeCollection.ScanPanelFileForPathes(l_Panel);						//scan panel file for file pathes
				Hashtable l_htModGauges = new Hashtable();
				foreach (string l_GaugeName in l_Panel.UsedGauges.Keys) {
					// Each name is first tried with a prefix: the relative path from the panel
					// folder to the folder two levels above it, joined with a separator and
					// lowercased. l_Base depends only on l_Dirname, so it is the same for every
					// name in this panel.
					string l_Base = FileOperations.GetRelativePath(l_Dirname, FileOperations.GoUp(FileOperations.GoUp(l_Dirname)));
					string l_Key = l_Base + FileOperations.DirectorySeparator + l_GaugeName;
					l_Key = l_Key.ToLower();
					// The lookup order is the prefixed key, then the prefixed key plus .cab, then
					// plus .gau, then the bare name, the bare name plus .cab and the bare name
					// plus .gau. The first hit gets its Used count incremented and this panel path
					// recorded. Only the three prefixed forms are noted in l_htModGauges, mapped
					// to the prefixed key without its extension.
					if (m_GaugeCollection.Gauges.ContainsKey(l_Key)) {
						((Gauge)m_GaugeCollection.Gauges[l_Key]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_Key]).AddUsedPanelfile(l_Panel.Path);
						l_htModGauges[l_GaugeName] = l_Key;
					}
					else if (m_GaugeCollection.Gauges.ContainsKey(l_Key + ".cab")) {
						((Gauge)m_GaugeCollection.Gauges[l_Key + ".cab"]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_Key + ".cab"]).AddUsedPanelfile(l_Panel.Path);
						l_htModGauges[l_GaugeName] = l_Key;
					}
					else if (m_GaugeCollection.Gauges.ContainsKey(l_Key + ".gau")) {
						((Gauge)m_GaugeCollection.Gauges[l_Key + ".gau"]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_Key + ".gau"]).AddUsedPanelfile(l_Panel.Path);
						l_htModGauges[l_GaugeName] = l_Key;
					}
					else if (m_GaugeCollection.Gauges.ContainsKey(l_GaugeName)) {
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName]).AddUsedPanelfile(l_Panel.Path);
					}
					else if (m_GaugeCollection.Gauges.ContainsKey(l_GaugeName + ".cab")) {
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName + ".cab"]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName + ".cab"]).AddUsedPanelfile(l_Panel.Path);
					}
					else if (m_GaugeCollection.Gauges.ContainsKey(l_GaugeName + ".gau")) {
						if (l_GaugeName.ToLower().StartsWith("tu144")) Trace.WriteLine(l_GaugeName);
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName + ".gau"]).Used++;
						((Gauge)m_GaugeCollection.Gauges[l_GaugeName + ".gau"]).AddUsedPanelfile(l_Panel.Path);
						// For a bare name that has a folder part, the gauge keyed by the text
						// before the last separator is also counted as used, if such a key exists.
						// Example: for a name made of folder F, the separator and file G, whose
						// key with .gau exists, the gauge keyed F is counted too.
						int l_iSep = FileOperations.GetCompatiblePath(l_GaugeName).LastIndexOf(FileOperations.DirectorySeparator);
						if (l_iSep >= 0) {
							string l_PathWithoutFile = l_GaugeName.Substring(0, l_iSep);
							if (m_GaugeCollection.Gauges.ContainsKey(l_PathWithoutFile)) {
								((Gauge)m_GaugeCollection.Gauges[l_PathWithoutFile]).Used++;
								((Gauge)m_GaugeCollection.Gauges[l_PathWithoutFile]).AddUsedPanelfile(l_Panel.Path);
							}
						}
					}
					else {
						//we did not find a normal gauge with this name

						//gauge not found
						if (l_Panel.MissingGauges.ContainsKey(l_GaugeName)) {
							// A name repeated in the same panel only raises its per-panel count.
							// m_MaxMissingGauges grows once per distinct missing name per panel.
							// Example: panel A referencing x three times gives MissingGauges[x] =
							// 3 and adds 1 to the total; the same name missing in a second panel
							// adds another 1.
							l_Panel.MissingGauges[l_GaugeName] = ((int)(l_Panel.MissingGauges[l_GaugeName])) + 1;
						}
						else {
							m_MaxMissingGauges++;
							l_Panel.MissingGauges.Add(l_GaugeName, 1);
						}
					}
					// An abort returns at once. The remaining panels are skipped, this panel's
					// UsedGauges is not rewritten and EndWorking is not raised.
					if (this.CheckAbort(p_Services)) {
						return;
					}
				}
				// gauges which did have to be modified due to different path coding
				if (l_htModGauges.Count > 0) {
					// A new table is built because changing UsedGauges while enumerating its keys
					// would throw. Names matched in prefixed form get their prefixed key, other
					// names keep theirs, and every value is kept. If two names map to the same
					// key, the one enumerated later overwrites the earlier value.
					Hashtable l_htModUsedGauges = new Hashtable();
					foreach (string l_GaugeName in l_Panel.UsedGauges.Keys) {
						if (l_htModGauges.ContainsKey(l_GaugeName)) {
							l_htModUsedGauges[(string)l_htModGauges[l_GaugeName]] = l_Panel.UsedGauges[l_GaugeName];
						}
						else {
							l_htModUsedGauges[l_GaugeName] = l_Panel.UsedGauges[l_GaugeName];
						}
					}
					l_Panel.UsedGauges = l_htModUsedGauges;
				}
				if (this.CheckAbort(p_Services)) {
					return;
				}
			}
			// Every scanned gauge counts as either used or unused. The standard counts are subsets
			// of those totals and are nonzero only while IgnoreStandardGauges is on.
			foreach (Gauge l_Gauge in this.m_GaugeCollection.Gauges.Values) {
				if (l_Gauge.Used > 0) {
					this.m_MaxUsedGauges++;
					if (this.IsForcedStandardGauge(l_Gauge)) {
						this.m_MaxUsedStandardGauges++;
					}
				}
				else {
					this.m_MaxUnusedGauges++;
					if (this.IsForcedStandardGauge(l_Gauge)) {
						this.m_MaxUnusedStandardGauges++;
					}
				}
				if (this.CheckAbort(p_Services)) {
					return;
				}
			}
			// EndWorking is raised only on a complete run, and only when services and an
			// EndWorking handler are supplied.
			if (p_Services != null) {
				if (p_Services.EndWorking != null) AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, this, new GuiInformationServicesEventArgs());
			}
		}
	}
}
