using System;
using System.Collections;
using System.IO;
using GaugeExplorer.Helper;
using AsyncUIHelper;

namespace GaugeExplorer
{
	/// <summary>
	/// Implementation of a collection of panel.cfg
	/// </summary>
	public class PanelCollection : ScanBase
	{
		#region Members and Properties
		/// <summary>
		/// All panels found in the aircraft folder
		/// 
		/// key = path in lower case; value = Panel
		/// </summary>
		private Hashtable m_Panels;

		/// <summary>
		/// Property to access m_Panels
		/// </summary>
		public Hashtable Panels
		{
			get	
            { 
                return m_Panels;
            }
		}
		#endregion

		/// <summary>
		/// Constructor for PanelCollection
		/// </summary>
		public PanelCollection()
		{
			m_Panels = new Hashtable();
		}

		/// <summary>
		/// Starts the actual scan, e.g searches for all panels
		/// </summary>
		/// <param name="p_State">
		/// Information services interface
		/// </param>
		public override void StartScan(object p_State)
		{
			Aborted = false;
			this.ScanPanels((GuiInformationServices) p_State);
		}

		/// <summary>
		/// Scans for panel directories
		/// </summary>
		/// <param name="p_Services">Information services interface</param>
		public void ScanPanels(GuiInformationServices p_Services)
		{
			this.m_Panels.Clear();
			ScanPanelsInFolder(GESettings.Instance.AircraftFolder, p_Services);

			// Inform user
			if (!Aborted && p_Services!=null && p_Services.EndWorking!=null) 
				Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[] { this, new GuiInformationServicesEventArgs() });
		}

		/// <summary>
		/// Scans for all panels in Folder and its subfolders and adds
		/// them to the list of panels.
		/// </summary>
		/// <param name="p_Folder">Folder to scan</param>
		/// <param name="p_Services">Information services interface</param>
		private void ScanPanelsInFolder(string p_Folder, GuiInformationServices p_Services)
		{
			// Directory.GetFiles ignores case on Windows, so "panel.cfg" also matches. A folder
			// that cannot be read throws, and the exception is not caught here.
			string[] l_PanelFiles = Directory.GetFiles(p_Folder, "Panel.cfg");
			string[] l_Folders = Directory.GetDirectories(p_Folder);

			if (CheckAbort(p_Services))
				return;

			// Create a Panel class for each found Panel.cfg file
			foreach (string l_PanelPath in l_PanelFiles)
			{
				// Inform user
				if (p_Services!=null && p_Services.WhileWorking!=null) 
					Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, new object[] { this, new GuiInformationServicesEventArgs(l_PanelPath) });

				AMS.Profile.Ini l_Ini = new AMS.Profile.Ini(l_PanelPath);
				// Panels that declare a [fltsim] alias refer to another aircraft's panel, so they
				// are skipped and not scanned.
				string l_Alias = (string) l_Ini.GetValue("fltsim", "alias");

                // Ignore "Target panels"
                if (l_Alias == null)
                { 
				    Panel l_Panel = new Panel(l_PanelPath);
				    l_Panel.ScanGauges();
    				// The key is the lower-cased full path. A path that differs only in case from
    				// one already added throws on Add.
    				m_Panels.Add(l_Panel.Name.ToLower(), l_Panel);
                }
				
				if (CheckAbort(p_Services))
					return;
			}

			// Scan in following folders
		    foreach (string l_PanelFolder in l_Folders)
			{
				ScanPanelsInFolder(l_PanelFolder, p_Services);
				// The Aborted check stops the recursion, so an abort in a deep folder does not go
				// on into its sibling folders.
				if (Aborted)
					break;
			}
		}
		
	}
}
