using System;
using System.ComponentModel;

namespace ZalroVia.GaugeExplorer
{
    /// <summary>
    /// Holds the settings specific for the actions. Singleton.
    /// </summary>
    public class GESettingsActions : IGESettings
    {
        /// <summary>
        /// Values are stored in the settings file by their names, so renaming a member makes Load
        /// fail to parse values saved earlier.
        /// </summary>
        public enum EActionType
        {
            eNothing,
            eAsk,
            eDelete,
            eMove,
            eReplace,
            eReplaceDate,
            eReplaceVersion,
            eRename
        };

        private static GESettingsActions m_Instance = null;

        /// <summary>
        /// The initial values here are overwritten by Load in the constructor; the real defaults
        /// are the fallbacks passed to GetValue in Load.
        /// </summary>
        private EActionType m_DeleteReadonly = EActionType.eNothing;
        /// <summary>
        /// Backup copies, filled only by Backup; Restore before any Backup sets every action to
        /// eNothing, the enum's zero value.
        /// </summary>
        private EActionType m_DeleteReadonlyB;

        private EActionType m_MoveReadonly = EActionType.eNothing;
        private EActionType m_MoveReadonlyB;

        private EActionType m_ReplaceExisting = EActionType.eNothing;
        private EActionType m_ReplaceExistingB;

        /// <summary>
        /// Constructor.
        /// </summary>
        private GESettingsActions()
        {
            Load();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~GESettingsActions()
        {
            // A finalizer must not throw, so a failed save is dropped and the settings change is
            // lost.
            try
            {
                Save();
            }
            catch { }
        }

        /// <summary>
        /// Save the settings to the settings .ini file. Should be made
        /// everytime the settings change.
        /// </summary>
        public void Save()
        {
            AMS.Profile.Ini i = new AMS.Profile.Ini();
            i.SetValue("Actions", "DeleteReadonly", m_DeleteReadonly.ToString());
            i.SetValue("Actions", "MoveReadonly", m_MoveReadonly.ToString());
            i.SetValue("Actions", "ReplaceExisting", m_ReplaceExisting.ToString());
        }

        /// <summary>
        /// Load the settings from the .ini file.
        /// </summary>
        public void Load()
        {
            AMS.Profile.Ini i = new AMS.Profile.Ini();
            // Enum.Parse throws if the file holds a name not in EActionType, and since Load runs
            // in the constructor, Instance then throws as well.
            m_DeleteReadonly = (EActionType) Enum.Parse(typeof (EActionType), (string) i.GetValue("Actions", "DeleteReadonly", EActionType.eAsk.ToString()));
            // Readonly files default to eMove, while the other two settings default to eAsk.
            m_MoveReadonly = (EActionType)Enum.Parse(typeof(EActionType), (string)i.GetValue("Actions", "MoveReadonly", EActionType.eMove.ToString()));
            m_ReplaceExisting = (EActionType)Enum.Parse(typeof(EActionType), (string)i.GetValue("Actions", "ReplaceExisting", EActionType.eAsk.ToString()));
        }

        /// <summary>
        /// Make a copy of the settings.
        /// </summary>
        public void Backup()
        {
            m_DeleteReadonlyB = m_DeleteReadonly;
            m_MoveReadonlyB = m_MoveReadonly;
            m_ReplaceExistingB = m_ReplaceExisting;
        }

        /// <summary>
        /// Restore a backup.
        /// </summary>
        public void Restore()
        {
            m_DeleteReadonly = m_DeleteReadonlyB;
            m_MoveReadonly = m_MoveReadonlyB;
            m_ReplaceExisting = m_ReplaceExistingB;
        }

        /// <summary>
        /// Check the settings for integrity.
        /// </summary>
        /// <param name="p_Info">Information about the test.</param>
        /// <returns>True if the settings are OK.</returns>
        public bool Check(out string p_Info)
        {
            p_Info = "";
            return true;
        }

        /// <summary>
        /// The instance of the GESettings. Singleton.
        /// </summary>
        public static GESettingsActions Instance
        {
            get
            {
                // Not locked, so two threads reaching this first at the same time can each create
                // an instance and each run Load.
                if (m_Instance == null)
                    m_Instance = new GESettingsActions();
                return m_Instance;
            }
        }


        #region Properties

        /// <summary>
        /// Keeps Name out of a PropertyGrid, leaving only the three action settings editable there.
        /// </summary>
        [Browsable(false)]
        /// <summary>
        /// The name of the settings.
        /// </summary>
        public string Name
        {
            get
            {
                return "Action Settings";
            }
        }

        public EActionType DeleteReadonly { get { return m_DeleteReadonly; } set { m_DeleteReadonly = value; } }
        public EActionType MoveReadonly { get { return m_MoveReadonly; } set { m_MoveReadonly = value; } }
        public EActionType ReplaceExisting { get { return m_ReplaceExisting; } set { m_ReplaceExisting = value; } }

        #endregion
    }
}
