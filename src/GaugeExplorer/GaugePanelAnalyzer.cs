/*
 * Matches the gauge references of every panel against the gauges found on disk, records per gauge
 * how many panels use it and per panel which names could not be resolved, and then totals used,
 * unused and missing gauges. The analyzer owns one gauge collection, one backup gauge collection
 * and one panel collection. Analyze only walks panels already held in m_PanelCollection, so that
 * collection must be filled before an analysis finds anything. Whether a gauge counts as standard
 * depends on GESettings.Instance.IgnoreStandardGauges at the moment of each check.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GaugeExplorer.Helper;
using AsyncUIHelper;

namespace GaugeExplorer
{
	/// <summary>
	/// Scans the whole directory structure for panels and analyzes and 
	/// stores them.
	/// </summary>
	public class GaugePanelAnalyzer : ScanBase
	{
		#region Enums
		/// <summary>
		/// View types that can be selected to display in the views
		/// </summary>
		public enum EViewType
		{
			/// <summary>
			/// Members after eNone take consecutive values, so eInfo is 1 and eBackupGauges is 7.
			/// </summary>
			eNone = 0,
			eInfo,
			eGauges,
			ePanels,
			eMissingGauges,
			eUsedGauges,
			eUnusedGauges,
			eBackupGauges
		}
		#endregion

		#region Members
		/// <summary>
		/// Shared by all panels during Analyze, so a lookup for one panel also sees gauges added
		/// while handling earlier panels.
		/// </summary>
		private GaugeCollection m_GaugeCollection;
		private GaugeCollection m_BackupGaugeCollection;
		private PanelCollection m_PanelCollection;
		#endregion

		#region Properties
		/// <summary>
		/// The Gauges
		/// </summary>
		public GaugeCollection GaugeCollection
		{
			// The three collections are created once in the constructor and only their contents
			// change, so callers may keep these references across analyses.
			get { return m_GaugeCollection; }
		}

		/// <summary>
		/// Backup Gauges
		/// </summary>
		public GaugeCollection BackupGaugeCollection
		{
			get { return m_BackupGaugeCollection; }
		}

		/// <summary>
		/// The Panels
		/// </summary>
		public PanelCollection PanelCollection
		{
			get { return m_PanelCollection; }
		}

		/// <summary>
		/// Maximum number of used gauges
		/// </summary>
		public int MaxUsedGauges
		{
			// These totals hold the result of the last Analyze. They are zero before the first
			// call and partial if a run was aborted.
			get { return m_MaxUsedGauges; }
		}

		/// <summary>
		/// Maximum number of used standard gauges
		/// </summary>
		public int MaxUsedStandardGauges
		{
			get { return m_MaxUsedStandardGauges; }
		}

		/// <summary>
		/// Maximum number of unused gauges
		/// </summary>
		public int MaxUnusedGauges
		{
			get { return m_MaxUnusedGauges; }
		}

		/// <summary>
		/// Maximum number of unused standard gauges
		/// </summary>
		public int MaxUnusedStandardGauges
		{
			get { return m_MaxUnusedStandardGauges; }
		}

		/// <summary>
		/// Maximum number of missing gauges
		/// </summary>
		public int MaxMissingGauges
		{
			get { return m_MaxMissingGauges; }
		}
		#endregion

		/// <summary>
		/// Gets a list of Gauges that currently are used
		/// </summary>
		/// <returns>List of gauges</returns>
		public ArrayList GetUsedGauges()
		{
			ArrayList l_Result = new ArrayList();

			foreach (Gauge l_Gauge in GaugeCollection.Gauges.Values)
			{
				// Used is reset and recounted by Analyze, so this list reflects the last analysis.
				// Standard gauges are kept here, unlike in GetUnusedGauges.
				if (l_Gauge.Used > 0)
				{
					l_Result.Add(l_Gauge);
				}
			}

			return l_Result;
		}

		/// <summary>
		/// Gets a list of Gauges that currently are unused
		/// </summary>
		/// <returns>List of gauges</returns>
		public ArrayList GetUnusedGauges()
		{
			ArrayList l_Result = new ArrayList();

			foreach (Gauge l_Gauge in GaugeCollection.Gauges.Values)
			{
				// Standard gauges are filtered out only when IgnoreStandardGauges is on. After a
				// complete Analyze on an unchanged collection, the count of this list equals
				// MaxUnusedGauges minus MaxUnusedStandardGauges.
				if (l_Gauge.Used == 0 && !this.IsStandardGauge(l_Gauge))
				{
					l_Result.Add(l_Gauge);
				}
			}

			return l_Result;
		}

		/// <summary>
		/// Gets a list of Gauges that currently are backed up
		/// </summary>
		/// <returns>List of gauges</returns>
		public ArrayList GetBackupGauges()
		{
			ArrayList l_Result = new ArrayList();

			// Backup gauges are never counted by Analyze, so every entry is returned with no usage
			// filter.
			foreach (Gauge l_Gauge in BackupGaugeCollection.Gauges.Values)
			{
				l_Result.Add(l_Gauge);
			}

			return l_Result;
		}

		#region Members
		/// <summary>
		/// File names with their .gau or .cab extension. A gauge matches only when its whole Name
		/// equals an entry, ignoring letter case.
		/// </summary>
		private string[] m_ExcludeList = new string[] {  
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
															"wright_flyer.cab"
														};

		private int m_MaxUsedGauges = 0;
		private int m_MaxUsedStandardGauges = 0;
		private int m_MaxUnusedGauges = 0;
		private int m_MaxUnusedStandardGauges = 0;
		private int m_MaxMissingGauges = 0;
		#endregion

		/// <summary>
		/// The constructor
		/// </summary>
		public GaugePanelAnalyzer()
		{
			// The backup collection is built with the boolean constructor and has ShowMessage
			// turned off; the gauge and panel collections use their defaults.
			m_GaugeCollection = new GaugeCollection();
			m_BackupGaugeCollection = new GaugeCollection(true);
			m_BackupGaugeCollection.ShowMessage = false;
			m_PanelCollection = new PanelCollection();
		}

		/// <summary>
		/// Returns true if its a forced standard gauge, else false
		/// </summary>
		/// <param name="p_Gauge"></param>
		/// <returns></returns>
		public bool IsForcedStandardGauge(Gauge p_Gauge)
		{
			// With IgnoreStandardGauges off, no gauge counts as standard, so both standard totals
			// stay zero after Analyze.
			if (GESettings.Instance.IgnoreStandardGauges)
			{
				for (int i = 0; i < m_ExcludeList.Length; i++)
				{
					// Both sides are upper-cased, so "Cessna172.GAU" matches "cessna172.gau". The
					// list is searched linearly on every call.
					if (m_ExcludeList[i].ToUpper() == p_Gauge.Name.ToUpper())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true if its a standard gauge, else false
		/// </summary>
		/// <param name="p_Gauge"></param>
		/// <returns></returns>
		public bool IsStandardGauge(Gauge p_Gauge)
		{
			// Gives the same answer as IsForcedStandardGauge for every gauge, because it runs the
			// same check against the same list.
			if (GESettings.Instance.IgnoreStandardGauges)
			{
				for (int i = 0; i < m_ExcludeList.Length; i++)
				{
					if (m_ExcludeList[i].ToUpper() == p_Gauge.Name.ToUpper())
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Starts the actual scan, e.g Analyzes all gauges and panels
		/// </summary>
		/// <param name="p_State"></param>
		public override void StartScan(object p_State)
		{
			// Aborted is cleared so that an abort from an earlier run does not end this one at
			// once. A null state passes the cast and reaches Analyze, which checks for null
			// services before raising events.
			Aborted = false;
			Analyze((GuiInformationServices) p_State);
		}

		/// <summary>
		/// Analyzes all gauges and panels
		/// </summary>
		/// <param name="p_Services"></param>
		public void Analyze(GuiInformationServices p_Services)
		{
			// Reinit counters
			this.m_MaxMissingGauges = 0;
			// The totals are reset, and so are the Used count and the panel list on each Gauge.
			foreach (Gauge l_Gauge in m_GaugeCollection.Gauges.Values)
			{
				// The panel list is cleared with the count, so the paths held on a gauge always
				// come from the same run as its Used value.
				l_Gauge.Used = 0;
				l_Gauge.UsedPanelfiles.Clear();
			}
			this.m_MaxUnusedGauges = 0;
			this.m_MaxUnusedStandardGauges = 0;
			this.m_MaxUsedGauges = 0;
			this.m_MaxUsedStandardGauges = 0;

			// Holds the folder of the current panel file, which is handed to the gauge scan for
			// that panel.
			string l_GaugeDirectoryOfPanel;
			foreach (Panel l_Panel in m_PanelCollection.Panels.Values)
			{
				// Inform user
				if (p_Services!=null && p_Services.WhileWorking!=null)
					Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, new object[] {this, new GuiInformationServicesEventArgs("Analyzing " + l_Panel.Path)});

				// The missing names are rebuilt for each panel on every run, so names resolved
				// since the last run drop out.
				l_Panel.MissingGauges.Clear();

				// For each panel, get the gauges from its directory
				l_GaugeDirectoryOfPanel = FileOperations.GetDirname(l_Panel.Path);
				// Runs before the lookups below, so gauges in the panel's own folder can resolve
				// its references. Gauges from folders scanned for earlier panels stay in the
				// collection and can resolve them too.
				m_GaugeCollection.ScanGauges(null, l_GaugeDirectoryOfPanel);
				
				// Scan the gauges used within the panel
				foreach (string l_FN in l_Panel.UsedGauges.Keys)
				{
					// Because on operating system level, all files are case-insensitive
					// we have to check if the file exists both with and without extension
					if (m_GaugeCollection.Gauges.ContainsKey(l_FN))
					{
						// Add to used counter
						((Gauge) m_GaugeCollection.Gauges[l_FN]).Used++;
						((Gauge) m_GaugeCollection.Gauges[l_FN]).AddUsedPanelfile(l_Panel.Path);
					} 
					else if (m_GaugeCollection.Gauges.ContainsKey(l_FN+".cab"))
					{
						// Add to used counter
						((Gauge) m_GaugeCollection.Gauges[l_FN+".cab"]).Used++;
						((Gauge) m_GaugeCollection.Gauges[l_FN+".cab"]).AddUsedPanelfile(l_Panel.Path);
					} 
					else if (m_GaugeCollection.Gauges.ContainsKey(l_FN+".gau"))
					{
						// Add to used counter
						((Gauge) m_GaugeCollection.Gauges[l_FN+".gau"]).Used++;
						((Gauge) m_GaugeCollection.Gauges[l_FN+".gau"]).AddUsedPanelfile(l_Panel.Path);
					}
					else
					{
						// Add to gauge+panel relationhips
						if (l_Panel.MissingGauges.ContainsKey(l_FN))
							l_Panel.MissingGauges[l_FN] = ((int) l_Panel.MissingGauges[l_FN] + 1);
						else
						{
							// Panel.UsedGauges keys are distinct, so this counts distinct
							// unresolved names per panel. A name missing from two panels adds 2,
							// while one panel listing it three times adds 1.
							m_MaxMissingGauges++;
							l_Panel.MissingGauges.Add(l_FN, 1);
						}
					}
					// CheckAbort is tested after each reference and again after each panel. When
					// it returns true, Analyze leaves at once, without the final tally or the
					// EndWorking event.
					if (CheckAbort(p_Services))
						return;
				}

				if (CheckAbort(p_Services))
					return;
			}

			// Finally, count used and unused gauges
			foreach (Gauge l_Gauge in m_GaugeCollection.Gauges.Values)
			{
				// Used counts panels, not references: each name appears once per panel in
				// UsedGauges, so a gauge listed twice in each of three panels ends with Used 3.
				if (l_Gauge.Used > 0)
				{
					// Every gauge lands in exactly one of the used or unused totals, so after a
					// full run their sum equals the number of gauges in the collection. The
					// standard totals are subsets of these two.
					m_MaxUsedGauges++;
					if (IsForcedStandardGauge(l_Gauge))
						m_MaxUsedStandardGauges++;
				} 
				else
				{
					m_MaxUnusedGauges++;
					if (IsForcedStandardGauge(l_Gauge))
						m_MaxUnusedStandardGauges++;
				}
				// An abort here leaves the totals partly counted and no EndWorking event is
				// raised.
				if (CheckAbort(p_Services))
					return;

			}
			
			// Inform user
			if (p_Services!=null && p_Services.EndWorking!=null)
				Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[] { this, new GuiInformationServicesEventArgs() });

		}
	}
}
