using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using GaugeExplorer.Helper;
using AMS.Profile;
using Microsoft.Win32;

namespace GaugeExplorer
{
	/// <summary>
	/// Exposed settings implementation
	/// </summary>
	[TypeConverter(typeof(NoSorter))]
	public class GESettings
	{
		#region Members and Properties

		/// <summary>
		/// The lazy singleton is not thread-safe. Two threads reading Instance at the same time
		/// before it is first created could each build their own instance.
		/// </summary>
		private static GESettings m_Instance = null;
		private string m_FSPath;
		private string m_FSPathB;

		private string m_BackupFolder;
		private string m_BackupFolderB;
		
		private string m_Editor1;
		private string m_Editor1B;
		private string m_Editor2;
		private string m_Editor2B;
		
		private bool m_IgnoreStandardGauges;
		private bool m_IgnoreStandardGaugesB;
		
		private bool m_AutoStartScanning;
		private bool m_AutoStartScanningB;

		private bool m_UseRecycleBin;
		private bool m_UseRecycleBinB;

		/// <summary>
		/// Singleton instance of GESettings
		/// </summary>
		public static GESettings Instance
		{
			get
			{
				if (m_Instance == null)
					m_Instance = new GESettings();

				return m_Instance;
			}
		}

		/// <summary>
		/// Property for the MS Flightsimulator path
		/// </summary>
		[
		Editor(typeof(BrowseFolderEditor), typeof(UITypeEditor)),
		Category("Setup"),
		Description("The path of the Flightsimulator root path")
		]
		public string FlightsimulatorPath
		{
			set 
			{
				m_FSPath = value;
				// An empty or nonexistent path is replaced by the registry value when one is
				// found. Otherwise the value just set is kept.
				if (m_FSPath == "" || !FileOperations.FolderExists(m_FSPath))
					GetFSPathFromRegistry();
			}
			get
			{
				return m_FSPath;
			}
		}

		/// <summary>
		/// Property for the backup folder
		/// </summary>
		[
		Editor(typeof(BrowseFolderEditor), typeof(UITypeEditor)),
		Category("Setup"),
		Description("The path of the Backupfolder")
		]
		public string BackupFolder
		{
			set 
			{
				m_BackupFolder = value;
			}
			get
			{
				return m_BackupFolder;
			}
		}

		/// <summary>
		/// Property for the text editor path
		/// </summary>
		[
		Editor(typeof(SelectFileEditor), typeof(UITypeEditor)),
		Category("Setup"),
		DefaultValue("notepad %s"),
		Parameter("Executables (*.exe)|*.exe;|All files (*.*)|*.*"),
		Description("The path of the editor 1 (Text) executable")
		]
		public string Editor1
		{
			set 
			{
				m_Editor1 = value;
			}
			get
			{
				return m_Editor1;
			}
		}

		/// <summary>
		/// Property for the panel designer path
		/// </summary>
		[
		Editor(typeof(SelectFileEditor), typeof(UITypeEditor)),
		Category("Setup"),
		DefaultValue("notepad %s"),
		Parameter("Executables (*.exe)|*.exe;|All files (*.*)|*.*"),
		Description("The path of the editor 2 (Panel Designer) executable")
		]
		public string Editor2
		{
			set 
			{
				m_Editor2 = value;
			}
			get
			{
				return m_Editor2;
			}
		}

		/// <summary>
		/// Do we ignore the standard gauges in our process?
		/// </summary>
		[
		Category("Setup"),
		Description("Ignore Standard (MS Flight Simulator) Gauges")
		]
		public bool IgnoreStandardGauges
		{
			set 
			{
				m_IgnoreStandardGauges = value;
			}
			get
			{
				return m_IgnoreStandardGauges;
			}
		}

		/// <summary>
		/// Do we autostart the scanning?
		/// </summary>
		[
		Category("Setup"),
		Description("Start automatically scanning at startup")
		]
		public bool AutoStartScanning
		{
			set 
			{
				m_AutoStartScanning = value;
			}
			get
			{
				return m_AutoStartScanning;
			}
		}

		/// <summary>
		/// Use recycle bin or delete directly
		/// </summary>
		[
		Category("Misc"),
		Description("Use recycle bin for delete operations")
		]
		public bool UseRecycleBin
		{
			set 
			{
				m_UseRecycleBin = value;
			}
			get
			{
				return m_UseRecycleBin;
			}
		}

		/// <summary>
		/// Returns the Gauges folder of Flightsimulator
		/// </summary>
		[
		Browsable(false)
		]
		public string GaugesFolder
		{
			get
			{
				// The result is derived from the root path on every read. With the root path
				// "C:\FS", this gives "C:\FS" combined with "Gauges".
				string l_Path = FileOperations.Add(m_FSPath, "Gauges");
				return l_Path;
			}
		}

		/// <summary>
		/// Returns the Aircraft folder of Flightsimulator
		/// </summary>
		[
		Browsable(false)
		]
		public string AircraftFolder
		{
			get
			{
				string l_Path = FileOperations.Add(m_FSPath, "Aircraft");
				return l_Path;
			}
		}

		#endregion

		/// <summary>
		/// Construktor for GESettings
		/// </summary>
		private GESettings()
		{
			// Load runs first, so a saved path wins and the registry is consulted only when none
			// was saved.
			Load();
			if (m_FSPath == null || m_FSPath.Length == 0)
				GetFSPathFromRegistry();
		}

		/// <summary>
		/// Destructor for GESettings
		/// </summary>
		~GESettings()
		{
			// We make sure that saving works even if someone
			// did crash the software...
			try
			{
				// Finalizers run on the finalizer thread at an unspecified time, or may not run at
				// all. Exceptions are swallowed because an exception escaping a finalizer ends the
				// process.
				Save();
			}
			catch {}
		}

		private void GetFSPathFromRegistry()
		{
			RegistryKey l_Rk = null;
			RegistryKey l_Rk2 = null;
			try
			{
				// Versions are tried newest first, so when several simulators are installed the
				// newest registered one wins. If "EXE Path" is absent, ToString throws and the
				// catch leaves m_FSPath unchanged.
				l_Rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft Games\\Flight Simulator");
				if (l_Rk != null)
				{
					// Flightsimulator 2004
					if ((l_Rk2 = l_Rk.OpenSubKey("9.0")) != null)
					{
						m_FSPath = l_Rk2.GetValue("EXE Path").ToString();
						return;
					};
					// Flightsimulator 2002
					if ((l_Rk2 = l_Rk.OpenSubKey("8.0")) != null)
					{
						m_FSPath = l_Rk2.GetValue("EXE Path").ToString();
						return;
					};
					// Flightsimulator 2000
					if ((l_Rk2 = l_Rk.OpenSubKey("7.0")) != null)
					{
						m_FSPath = l_Rk2.GetValue("EXE Path").ToString();
						return;
					};
				}
			}
			catch{}
			finally
			{
				// The opened keys are released on every path, the early returns included.
				if (l_Rk2 != null) l_Rk2.Close();
				if (l_Rk != null) l_Rk.Close();
			}
		}

        /// <summary>
        /// Saves the settings
        /// </summary>
		public void Save()
		{
			Ini l_Ini = new Ini();

			// Save settings
			l_Ini.SetValue("Settings", "FlighsimulatorPath", m_FSPath);
			l_Ini.SetValue("Settings", "BackupFolder", m_BackupFolder);
			l_Ini.SetValue("Settings", "TextEditor", m_Editor1);
			l_Ini.SetValue("Settings", "PanelDesigner", m_Editor2);
			l_Ini.SetValue("Settings", "IgnoreStandardGauges", m_IgnoreStandardGauges?"1":"0");
			l_Ini.SetValue("Settings", "AutoStartScanning", m_AutoStartScanning?"1":"0");
			l_Ini.SetValue("Settings", "UseRecycleBin", m_UseRecycleBin?"1":"0");
		}

        /// <summary>
        /// Load the settings
        /// </summary>
		public void Load()
		{
			Ini l_Ini = new Ini();

			// Load settings
			m_FSPath = (string) l_Ini.GetValue("Settings", "FlighsimulatorPath");
			
			// The default backup folder is a "BackupGauges" folder next to the running executable.
			// GetEntryAssembly returns null when the code is hosted without an entry assembly.
			string l_StdPath = FileOperations.Add(FileOperations.GetDirname(System.Reflection.Assembly.GetEntryAssembly().Location), "BackupGauges");
			m_BackupFolder = (string) l_Ini.GetValue("Settings", "BackupFolder", l_StdPath);
			
			m_Editor1 = (string) l_Ini.GetValue("Settings", "TextEditor", "");
			m_Editor2 = (string) l_Ini.GetValue("Settings", "PanelDesigner", "");

			// Only the exact string "1" reads as true. Any other stored text turns the option off.
			// A missing value defaults to on.
			m_IgnoreStandardGauges = ((string) (l_Ini.GetValue("Settings", "IgnoreStandardGauges", "1")) == "1")?true:false;
			m_AutoStartScanning = ((string) (l_Ini.GetValue("Settings", "AutoStartScanning", "1")) == "1")?true:false;
			m_UseRecycleBin=((string) (l_Ini.GetValue("Settings", "UseRecycleBin", "1")) == "1")?true:false;
		}

        /// <summary>
        /// Backup the settings
        /// </summary>
		public void Backup()
		{
			// Backup and Restore work as a pair for cancelling an edit. Restore before any Backup
			// sets the strings to null and the flags to false.
			m_FSPathB = m_FSPath;
			m_BackupFolderB = m_BackupFolder;
			m_Editor1B = m_Editor1;
			m_Editor2B = m_Editor2;
			m_IgnoreStandardGaugesB = m_IgnoreStandardGauges;
			m_AutoStartScanningB = m_AutoStartScanning;
			m_UseRecycleBinB = m_UseRecycleBin;
		}

        /// <summary>
        /// Restore the settings
        /// </summary>
		public void Restore()
		{
			m_FSPath = m_FSPathB;
			m_BackupFolder = m_BackupFolderB;
			m_Editor1 = m_Editor1B;
			m_Editor2 = m_Editor2B;
			m_IgnoreStandardGauges = m_IgnoreStandardGaugesB;
			m_AutoStartScanning = m_AutoStartScanningB;
			m_UseRecycleBin = m_UseRecycleBinB;
		}
	}
}
