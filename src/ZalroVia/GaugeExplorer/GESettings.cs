/*
 * Holds the general settings as one lazily created instance that loads itself from an INI store
 * when first built and writes back through Save. Load and Save use the same keys in the Settings
 * section. The flight simulator path falls back to a registry lookup when it is empty or names a
 * missing folder. Backup snapshots every field into its B twin and Restore copies them back, so
 * edits made between the two calls can be undone. Check reports which required folders are
 * missing.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Xml.Serialization;
using ZalroVia.GaugeExplorer.Helper;
using AMS.Profile;
using System.Reflection;
namespace ZalroVia.GaugeExplorer
{
	[TypeConverter(typeof(NoSorter))]
	public class GESettings:IGESettings
	{
		private static GESettings m_Instance = null;
		/// <summary>
		/// The first access runs the private constructor, which loads from the INI store, so every
		/// later reader sees the loaded values.
		/// </summary>
		public static GESettings Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new GESettings();
				}
				return m_Instance;
			}
		}
		
		string m_FSPath;
		/// <summary>
		/// Each field ending in B is the snapshot slot written by Backup and read by Restore. Until
		/// Backup runs they hold null or false, and Restore would copy those values in.
		/// </summary>
		string m_FSPathB;
		string m_BackupFolder;
		string m_BackupFolderB;
		string m_Editor1;
		string m_Editor1B;
		string m_Editor2;
		string m_Editor2B;
		bool m_IgnoreStandardGauges;
		bool m_IgnoreStandardGaugesB;
		bool m_NotifyTaskbar;
		bool m_NotifyTaskbarB;
		bool m_AutoStartScanning;
		bool m_AutoStartScanningB;
		bool m_UseRecycleBin;
		bool m_UseRecycleBinB;
		public FolderCollection m_AdditionalAircraftFolders;
		public FolderCollection m_AdditionalAircraftFoldersB;
		[Browsable(false)]
		public string Name { get { return "General Settings"; } }
		[Category("Setup")]
		[Description("The path of the Flightsimulator root path")]
		[Editor(typeof(BrowseFolderEditor), typeof(UITypeEditor))]
		public string FlightsimulatorPath
		{
			get { return m_FSPath; }
			set
			{
				m_FSPath = value;
				// The given value is stored first, and the registry lookup overwrites it only when
				// it finds a path. An empty or nonexistent value therefore stays when no simulator
				// key is present.
				if (m_FSPath == ""||!FileOperations.FolderExists(m_FSPath))
				{
					GetFSPathFromRegistry();
				}
			}
		}
		[Category("Setup")]
		[Description("The path of the Backupfolder")]
		[Editor(typeof(BrowseFolderEditor), typeof(UITypeEditor))]
		public string BackupFolder
		{
			get { return m_BackupFolder; }
			set { m_BackupFolder = value; }
		}
		[Category("Setup")]
		[Description("The path of the editor 1 (Text) executable")]
		[DefaultValue("notepad %s")]
		[Parameter("Executables (*.exe)|*.exe;|All files (*.*)|*.*")]
		[Editor(typeof(SelectFileEditor), typeof(UITypeEditor))]
		public string Editor1
		{
			get { return m_Editor1; }
			set { m_Editor1 = value; }
		}
		[Category("Setup")]
		[Description("The path of the editor 2 (Panel Designer) executable")]
		[DefaultValue("notepad %s")]
		[Parameter("Executables (*.exe)|*.exe;|All files (*.*)|*.*")]
		[Editor(typeof(SelectFileEditor), typeof(UITypeEditor))]
		public string Editor2
		{
			get { return m_Editor2; }
			set { m_Editor2 = value; }
		}
		[Category("Setup")]
		[Description("Ignore Standard (MS Flight Simulator) Gauges")]
		public bool IgnoreStandardGauges
		{
			get { return m_IgnoreStandardGauges; }
			set { m_IgnoreStandardGauges = value; }
		}
		[Category("Misc")]
		[Description("Show notify on task bar")]
		public bool NotifyTaskbar
		{
			get { return m_NotifyTaskbar; }
			set { m_NotifyTaskbar = value; }
		}
		[Category("Setup")]
		[Description("Start automatically scanning at startup")]
		public bool AutoStartScanning
		{
			get { return m_AutoStartScanning; }
			set { m_AutoStartScanning = value; }
		}
		[Category("Setup")]
		[Description("Use recycle bin for delete operations")]
		public bool UseRecycleBin
		{
			get { return m_UseRecycleBin; }
			set { m_UseRecycleBin = value; }
		}
		[Browsable(false)]
		public string GaugesFolder
		{
			// Derived on each read from the current simulator path, so it follows any change made
			// through FlightsimulatorPath or Restore.
			get
			{
				return FileOperations.Add(m_FSPath, "Gauges");
			}
		}
		[Browsable(false)]
		public string AircraftFolder
		{
			get
			{
				return FileOperations.Add(m_FSPath, "Aircraft");
			}
		}
		[Category("Setup")]
		[Description("Additional Aircraftfolders to scan")]
		public FolderCollection AdditionalAircraftFolders
		{
			get
			{
				return m_AdditionalAircraftFolders;
			}
			set
			{
				m_AdditionalAircraftFolders = value;
			}
		}
		/// <summary>
		/// Load can leave m_FSPath null because its key has no default, and only then is the
		/// registry consulted. Unlike the property setter, a stored path that exists in the INI but
		/// names a missing folder is kept here.
		/// </summary>
		private GESettings()
		{
			this.Load();
			if (m_FSPath == null || m_FSPath.Length == 0)
			{
				GetFSPathFromRegistry();
			}
		}
		/// <summary>
		/// Saves on finalization and swallows any failure, since an exception escaping a finalizer
		/// would terminate the process.
		/// </summary>
		~GESettings()
		{
            try
            {
                Save();
            }
            catch
            {
            }
		}


		/// <summary>
		/// Tries the 9.0, 8.0 and 7.0 subkeys in that order and takes EXE Path from the first one
		/// that opens. If no key opens, m_FSPath is unchanged. If the value is absent, ToString on
		/// null throws, and the empty catch likewise leaves m_FSPath as it was.
		/// </summary>
		private void GetFSPathFromRegistry()
		{
			RegistryKey k_Microsoft = null;
			RegistryKey k_FS = null;
			try
			{
				RegistryKey k_LocalMachine = Registry.LocalMachine;
				k_Microsoft = k_LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft Games\Flight Simulator");
				if(k_Microsoft!=null&&(k_FS = k_Microsoft.OpenSubKey("9.0")) != null)
				{
					m_FSPath = k_FS.GetValue("EXE Path").ToString();
				}
				else if (k_Microsoft != null && (k_FS = k_Microsoft.OpenSubKey("8.0")) != null)
				{
					m_FSPath = k_FS.GetValue("EXE Path").ToString();
				}
				else if (k_Microsoft != null && (k_FS = k_Microsoft.OpenSubKey("7.0")) != null)
				{
					m_FSPath = k_FS.GetValue("EXE Path").ToString();
				}
				
			}
			catch
			{
			}
			finally
			{
				// Only the last subkey opened is held in k_FS. Earlier attempts that failed
				// returned null, so no other subkey is left open.
				if (k_FS != null) k_FS.Close();
				if (k_Microsoft != null) k_Microsoft.Close();
			}

		}

		/// <summary>
		/// Booleans are written as 1 or 0, the form Load compares against. The key names here must
		/// stay identical to those in Load, or values will not round-trip.
		/// </summary>
		public void Save()
		{
			Ini l_Ini = new Ini();
			l_Ini.SetValue("Settings", "FlighsimulatorPath", m_FSPath);
			l_Ini.SetValue("Settings", "BackupFolder", m_BackupFolder);
			l_Ini.SetValue("Settings", "TextEditor", m_Editor1);
			l_Ini.SetValue("Settings", "PanelDesigner", m_Editor2);
			l_Ini.SetValue("Settings", "IgnoreStandardGauges", m_IgnoreStandardGauges ? "1" : "0");
			l_Ini.SetValue("Settings", "NotifyTaskbar", m_NotifyTaskbar ? "1" : "0");
			l_Ini.SetValue("Settings", "AutoStartScanning", m_AutoStartScanning ? "1" : "0");
			l_Ini.SetValue("Settings", "UseRecycleBin", m_UseRecycleBin ? "1" : "0");
			// The folder list is written as the string from GetIniString and rebuilt in Load by
			// passing that string to the FolderCollection constructor.
			l_Ini.SetValue("Settings", "AdditionalAircraftFolders", m_AdditionalAircraftFolders.GetIniString());
		}
		public void Load()
		{
			Ini l_Ini = new Ini();
			m_FSPath = (string)l_Ini.GetValue("Settings", "FlighsimulatorPath");
			// The default backup location is a BackupGauges folder beside the running executable.
			// It is used only when no BackupFolder key is stored.
			string l_BackupFolder = FileOperations.Add(FileOperations.GetDirname(Assembly.GetEntryAssembly().Location), "BackupGauges");
			m_BackupFolder = (string)l_Ini.GetValue("Settings", "BackupFolder", l_BackupFolder);
			m_Editor1 = (string)l_Ini.GetValue("Settings", "TextEditor", "");
			m_Editor2 = (string)l_Ini.GetValue("Settings", "PanelDesigner", "");
			// A flag is true only when the stored text is exactly 1. Missing keys default to 1, so
			// all four flags start on, while any other stored text, such as true, reads as off.
			m_IgnoreStandardGauges = (string)l_Ini.GetValue("Settings", "IgnoreStandardGauges", "1") == "1";
			m_NotifyTaskbar = (string)l_Ini.GetValue("Settings", "NotifyTaskbar", "1") == "1";
			m_AutoStartScanning = (string)l_Ini.GetValue("Settings", "AutoStartScanning", "1") == "1";
			m_UseRecycleBin = (string)l_Ini.GetValue("Settings", "UseRecycleBin", "1") == "1";
			m_AdditionalAircraftFolders = new FolderCollection((string)l_Ini.GetValue("Settings", "AdditionalAircraftFolders", ""));
		}
		public void Backup()
		{
			m_FSPathB = m_FSPath;
			m_BackupFolderB = m_BackupFolder;
			m_Editor1B = m_Editor1;
			m_Editor2B = m_Editor2;
			m_IgnoreStandardGaugesB = m_IgnoreStandardGauges;
			m_NotifyTaskbarB = m_NotifyTaskbar;
			m_AutoStartScanningB = m_AutoStartScanning;
			m_UseRecycleBinB = m_UseRecycleBin;
			m_AdditionalAircraftFoldersB = m_AdditionalAircraftFolders;
		}
		/// <summary>
		/// Writes the fields directly, bypassing the property setters, so the registry fallback in
		/// FlightsimulatorPath does not run on restored values.
		/// </summary>
		public void Restore()
		{
			m_FSPath = m_FSPathB;
			m_BackupFolder = m_BackupFolderB;
			m_Editor1 = m_Editor1B;
			m_Editor2 = m_Editor2B;
			m_IgnoreStandardGauges = m_IgnoreStandardGaugesB;
			m_NotifyTaskbar = m_NotifyTaskbarB;
			m_AutoStartScanning = m_AutoStartScanningB;
			m_UseRecycleBin = m_UseRecycleBinB;
			m_AdditionalAircraftFolders = m_AdditionalAircraftFoldersB;
		}

		#region IGESettings Members

		/// <summary>
		/// Both folders are tested even when the first test fails, and the ternary puts a newline
		/// only between messages. Example: with both folders missing the result is false, with two
		/// lines, the simulator path first and the backup folder second.
		/// </summary>
		public bool Check(out string p_Info)
		{
			bool l_Valid = true;
			string l_Info = "";
			if (!FileOperations.FolderExists(m_FSPath))
			{
				l_Valid = false;
				l_Info += (l_Info.Length>0 ? Environment.NewLine : "") + "Flight Simulator path " + m_FSPath + " does not exist!";
			}
			if (!FileOperations.FolderExists(m_BackupFolder))
			{
				l_Valid = false;
				l_Info += (l_Info.Length>0 ? Environment.NewLine : "") + "Backup Folder path " + m_BackupFolder + " does not exist!";
			}
			p_Info = l_Info;
			return l_Valid;
		}

		#endregion
	}
}
