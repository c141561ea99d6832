using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using GaugeExplorer.Helper;
using AsyncUIHelper;

namespace GaugeExplorer
{
	/// <summary>
	/// Container class for all the ungrouped gauges
	/// </summary>
	public class GaugeCollection : ScanBase
	{
		#region Properties

		/// <summary>
		/// The Gauge collection
		/// </summary>
		public Hashtable Gauges
		{
			get
			{
				return m_Gauges;
			}
		}

		/// <summary>
		/// Show messages in case of an error
		/// </summary>
		public bool ShowMessage
		{
			get
			{
				return m_bShowMessage;
			}
			set
			{
				m_bShowMessage = value;
			}
		}

		#endregion

		#region Variables

		private Hashtable m_Gauges;
		private bool m_bShowMessage = true;
		private bool m_bUseBackupFolder = false;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public GaugeCollection()
			: base()
		{
			m_Gauges = new Hashtable();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GaugeCollection(bool p_UseBackupFolder)
			: base()
		{
			m_Gauges = new Hashtable();
			m_bUseBackupFolder = p_UseBackupFolder;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// StartScan
		/// </summary>
		/// <param name="p_State">The GUI information services</param>
		public override void StartScan(object p_State)
		{
			// Clears a previous abort so a rescan of the same object can run.
			Aborted = false;

			// Scans the gauges in the folder with the given path
			ScanGauges((GuiInformationServices)p_State, null);
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Initiates a scan for gauges in a folder
		/// </summary>
		/// <param name="p_Services"></param>
		/// <param name="p_PanelFolder"></param>
		public void ScanGauges(GuiInformationServices p_Services, string p_PanelFolder)
		{
			try
			{

				// Check folder 
				string strDir;
				// Either Gaugefolder or backupfolder
				if (m_bUseBackupFolder)
				{
					strDir = GESettings.Instance.BackupFolder;
				}
				else
				{
					strDir = GESettings.Instance.GaugesFolder;
				}

				// wanted sub folder
				string[] fiArr = null;
				string[] diArr = null;

				// A given sub folder is scanned for files only, and the collection is kept, so its
				// gauges are added to the earlier ones.
				if (p_PanelFolder != null)
				{
					// wanted sub folder
					fiArr = Directory.GetFiles(p_PanelFolder, "*.*");
				}
				else
				{
					// Base folder
					m_Gauges.Clear();

					// wanted sub folder
					fiArr = Directory.GetFiles(strDir, "*.*");
					diArr = Directory.GetDirectories(strDir);
				}

				// Possible abortion
				if (CheckAbort(p_Services))
					return;

				foreach (string strFilePath in fiArr)
				{
					// Possible progress dialog
					if(p_Services != null && p_Services.WhileWorking != null)
						AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, new object[] {this, new GuiInformationServicesEventArgs(strFilePath)}) ;	// Progress dialog, no error with "null"

					// Create a new Gauge for this found file
					Gauge gauge = new Gauge(strFilePath);

					// The extension is compared in upper case, so ".gau" and ".GAU" both count;
					// other files are skipped.
					if (FileOperations.GetExtension(strFilePath).ToUpper() == ".GAU")
					{
						gauge.GaugeType = EGaugeType.eGaugefile;
					}
					else if (FileOperations.GetExtension(strFilePath).ToUpper() == ".CAB")
					{
						gauge.GaugeType = EGaugeType.eCabinetfile;
					}
					else
						continue;		// Wrong type

					// Initialize the file Info and file version info of the Gauge -- in case I want them later
					FileInfo dummy0 = gauge.FileInfo;
					System.Diagnostics.FileVersionInfo dummy1 = gauge.FileVersionInfo;
					
					// Add Gauge to the list
					if (!m_Gauges.ContainsKey(gauge.Name.ToLower()))
					{
						m_Gauges.Add(gauge.Name.ToLower(), gauge);
					}

					// Possible abortion
					if(CheckAbort(p_Services))
						return;
				}

				// Interpret directory entries as folders
				if (diArr != null)
				{
					foreach (string strFilePath in diArr)
					{
						Gauge gauge = new Gauge(strFilePath);
						gauge.GaugeType = EGaugeType.eXMLFolder;
						// Like files, the first gauge found under a name wins.
						if (!m_Gauges.ContainsKey(gauge.Name.ToLower()))
							m_Gauges.Add(gauge.Name.ToLower(), gauge);
						if (CheckAbort(p_Services))
										return;
					}
				}
				// End of Gauge-search

				// Send EndWorking-Signal
				if(p_Services != null && p_Services.EndWorking != null)
					AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[]{this, new GuiInformationServicesEventArgs()});	// "false" because no error exists
				
			}		
			catch(Exception exp)
			{
				if(m_bShowMessage == true)
				{
					// This message box is shown from the scan thread when the scan runs in the
					// background.
					MessageBox.Show("Error occured during scan:" + 
						System.Environment.NewLine + exp.Message, "Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if(p_Services != null && p_Services.EndWorking != null)
					AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[]{this, new GuiInformationServicesEventArgs(new GEException(exp))});	// signal the error
			}
		}

		#endregion

	}
}
