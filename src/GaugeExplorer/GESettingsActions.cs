using System;
using System.Windows.Forms;
using GaugeExplorer.Helper;
using System.Drawing.Design;
using AMS.Profile;

namespace GaugeExplorer
{
	/// <summary>
	/// Exposed settings implementation
	/// </summary>
	public class GESettingsActions
	{
		// Action types for files
		public enum EActionType { 
									eNothing, 
									eAsk, 
									eDelete, 
									eMove, 
									eReplace, 
									eReplaceDate, 
									eReplaceVersion, 
									eRename 
		}

		#region Singleton implementation

		/// <summary>
		/// This is the same lazy, non-thread-safe singleton pattern as GESettings.
		/// </summary>
		private static GESettingsActions m_Instance = null;

		/// <summary>
		/// Singleton instance of GESettingsActions
		/// </summary>
		public static GESettingsActions Instance
		{
			get
			{
				if (m_Instance == null)
					m_Instance = new GESettingsActions();

				return m_Instance;
			}
		}

		#endregion
		
		#region Members and Properties

		private EActionType m_DeleteReadonly = EActionType.eNothing;
		private EActionType m_MoveReadonly = EActionType.eNothing;
		private EActionType m_ReplaceExisting = EActionType.eNothing;
		
		private EActionType m_DeleteReadonlyB;
		private EActionType m_MoveReadonlyB;
		private EActionType m_ReplaceExistingB;

		/// <summary>
		/// What to do if source file is readonly
		/// </summary>
		public EActionType DeleteReadonly
		{
			set 
			{
				m_DeleteReadonly = value;
			}
			get
			{
				return m_DeleteReadonly;
			}
		}

		/// <summary>
		/// What to do if source file is readonly
		/// </summary>
		public EActionType MoveReadonly
		{
			set 
			{
				m_MoveReadonly = value;
			}
			get
			{
				return m_MoveReadonly;
			}
		}

		/// <summary>
		/// What to do if the destination file already exists
		/// </summary>
		public EActionType ReplaceExisting
		{
			set 
			{
				m_ReplaceExisting = value;
			}
			get
			{
				return m_ReplaceExisting;
			}
		}

		#endregion

		/// <summary>
		/// Construktor for GESettingsActions
		/// </summary>
		private GESettingsActions()
		{
			Load();
		}

		/// <summary>
		/// Destructor for GESettingsActions
		/// </summary>
		~GESettingsActions()
		{
			// We make sure that saving works even if someone
			// did crash the software...
			try
			{
				Save();
			}
			catch {}
		}

        /// <summary>
        /// Saves the settings
        /// </summary>
		public void Save()
		{
			Ini l_Ini = new Ini();

			// Save settings
			l_Ini.SetValue("Actions", "DeleteReadonly", m_DeleteReadonly.ToString());
			l_Ini.SetValue("Actions", "MoveReadonly", m_MoveReadonly.ToString());
			l_Ini.SetValue("Actions", "ReplaceExisting", m_ReplaceExisting.ToString());
		}

        /// <summary>
        /// Loads the settings
        /// </summary>
		public void Load()
		{
			Ini l_Ini = new Ini();

			// Load settings
			m_DeleteReadonly = (EActionType) Enum.Parse(typeof(EActionType), (string) l_Ini.GetValue("Actions", "DeleteReadonly", EActionType.eAsk.ToString()));
			m_MoveReadonly = (EActionType) Enum.Parse(typeof(EActionType), (string) l_Ini.GetValue("Actions", "MoveReadonly", EActionType.eMove.ToString()));
			// The defaults in use come from these loaded values, not from the eNothing field
			// initialisers, because Load runs in the constructor.
			m_ReplaceExisting = (EActionType) Enum.Parse(typeof(EActionType), (string) l_Ini.GetValue("Actions", "ReplaceExisting", EActionType.eAsk.ToString()));
		}
		
		/// <summary>
		/// Backup settings
		/// </summary>
		public void Backup()
		{
			m_DeleteReadonlyB = m_DeleteReadonly;
			m_MoveReadonlyB = m_MoveReadonly;
			m_ReplaceExistingB = m_ReplaceExisting;
		}

		/// <summary>
		/// Restore settings
		/// </summary>
		public void Restore()
		{
			// Restore before Backup resets all three to eNothing, the default value of the enum.
			m_DeleteReadonly = m_DeleteReadonlyB;
			m_MoveReadonly = m_MoveReadonlyB;
			m_ReplaceExisting = m_ReplaceExistingB;
		}
	}
}
