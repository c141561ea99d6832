/*
 * Holds what is known about one gauge found on disk: its path, the base folder it was scanned
 * from, its kind and location, how often it is used, and which panel files use it. Key is computed
 * on first read from GaugeType, GaugeLocation, Path and BaseFolder, and is then cached. Name,
 * FileInfo and the .GAU/.CAB version data are cached the same way, so type, location and paths
 * must be set before any of them is read. Name is cut from the cached key field, so it stays empty
 * until Key has been read once. Panel files are recorded case-insensitively, and Summary lists
 * them.
 */
#region using directives

using System;
using System.Collections;
using System.IO;
using System.Diagnostics;

#endregion

namespace ZalroVia.GaugeExplorer
{
  /// <summary>
  /// Kind of item a Gauge stands for. Key compares only against eXMLFolder, so every other value,
  /// eUnknown included, follows the file rules. GaugeTypeString drops the first letter, so
  /// eCabinetfile shows as "Cabinetfile".
  /// </summary>
  public enum EGaugeType
  {
    eUnknown,
    eGaugefile,
    eCabinetfile,
    eXMLFolder,
    eOtherFormat
  }

  /// <summary>
  /// Where a gauge was found relative to the scanned folders. Key uses it to pick which part of
  /// Path becomes the key. Values without their own branch in Key, such as eUnknown, fall back to
  /// the plain file or folder name.
  /// </summary>
  public enum EGaugeLocation
  {
    eUnknown,
    eGaugeFolder,
    eGaugeSubfolder,
    eBackupFolder,
    eBackupSubfolder,
    ePanelFolder,
    ePanelSubfolder,
    eAnyFolder
  }

  /// <summary>
  /// Summary description for Gauge.
  /// </summary>
  public class Gauge : IFsFileObject
  {
    #region Private Data Members

    private string m_Path;
    private string m_BaseFolder;
    private string m_sName = "";
    /// <summary>
    /// Cached key. An empty value means it has not been computed yet, so Key tries again on every
    /// read until the result is non-empty.
    /// </summary>
    private string m_sKey = "";
    private EGaugeType m_GaugeType;
    private EGaugeLocation m_GaugeLocation;
    private int m_Used;
    /// <summary>
    /// Maps each panel file name, lower-cased, to the spelling it was first added with, so one file
    /// under different casing counts once.
    /// </summary>
    private Hashtable m_UsedPanelfiles;

    private FileInfo m_FileInfo = null;
    private FileVersionInfo m_FileVersionInfo = null;

    #endregion Private Data Members

    #region Public Properties

    public string Path
    {
      get { return (m_Path); }
      set { m_Path = value; }
    }

    public string BaseFolder
    {
      get { return (m_BaseFolder); }
      set { m_BaseFolder = value; }
    }

    public string Name
    {
      get
      {
        // Reads the m_sKey field, not the Key property, so this returns "" until Key has been
        // read, and caches only once the key is non-empty. The name is the text after the last
        // DirectorySeparator: "Aircraft\x\panel\gauge" gives "gauge", and a key without a
        // separator is used whole.
        if (m_sName.Length == 0)
        {
          m_sName = m_sKey;
          int iPos = m_sName.LastIndexOf(Helper.FileOperations.DirectorySeparator);
          if (iPos >= 0 && iPos < m_sName.Length)
            m_sName = m_sName.Substring(iPos + 1);
        }
        return (m_sName);
      }
    }

    public string Key
    {
      get
      {
        // Built once and kept. Later changes to Path, BaseFolder, GaugeType or GaugeLocation do
        // not alter a key that has already been computed.
        if (m_sKey.Length == 0)
        {
          if (m_GaugeType == EGaugeType.eXMLFolder)
          {
            if (m_GaugeLocation == EGaugeLocation.eBackupSubfolder || m_GaugeLocation == EGaugeLocation.eGaugeSubfolder)
            {
              // A folder inside a subfolder of the gauge or backup folder is keyed by its path
              // relative to the base folder, so the inner folders stay part of the key.
              m_sKey = Helper.FileOperations.GetRelativePath(m_Path, m_BaseFolder);
            }
            else if (m_GaugeLocation == EGaugeLocation.ePanelSubfolder)
            {
              // Joins the base folder's parent name, the base folder's own name and the relative
              // path, so equal folder names under different base folders give different keys.
              m_sKey = Helper.FileOperations.GetParentDirname(m_BaseFolder) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetFolderName(m_BaseFolder) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetRelativePath(m_Path, m_BaseFolder);
            }
            else if (m_GaugeLocation == EGaugeLocation.ePanelFolder)
            {
              m_sKey = Helper.FileOperations.GetParentDirname(m_BaseFolder) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetFolderName(m_BaseFolder) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetFolderName(m_Path);
            }
            else if (m_GaugeLocation == EGaugeLocation.eAnyFolder)
            {
              // Relative to the gauges folder, e.g. "..\Aircraft\x\panel\gauge".
              m_sKey = Helper.FileOperations.GetRelativePath(m_Path, GESettings.Instance.GaugesFolder);
            }
            else
            {
              // A folder directly in the gauge or backup folder, or of unknown location, is keyed
              // by its folder name alone.
              m_sKey = Helper.FileOperations.GetFolderName(m_Path);
            }
          }
          else
          {
            if (m_GaugeLocation == EGaugeLocation.eGaugeFolder || m_GaugeLocation == EGaugeLocation.eBackupFolder)
            {
              // A top-level file is keyed by its bare file name. GaugeCleaner appends this key to
              // the backup folder to find a clash.
              m_sKey = Helper.FileOperations.GetFilename(m_Path);
            }
            else if (m_GaugeLocation == EGaugeLocation.ePanelFolder)
            {
              // Joins the base folder's parent name, the name of the file's own directory and the
              // file name.
              m_sKey = Helper.FileOperations.GetParentDirname(m_BaseFolder) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetFolderName(Helper.FileOperations.GetDirname(m_Path)) + Helper.FileOperations.DirectorySeparator +
                Helper.FileOperations.GetFilename(m_Path);
            }
            else if (m_GaugeLocation == EGaugeLocation.eGaugeSubfolder || m_GaugeLocation == EGaugeLocation.eBackupSubfolder)
            {
              m_sKey = Helper.FileOperations.GetRelativePath(m_Path, m_BaseFolder);
            }
            else if (m_GaugeLocation == EGaugeLocation.ePanelSubfolder)
            {
              // GoUp is applied twice to the base folder, and the file is keyed relative to that
              // folder, so the key keeps the two levels above the base folder's contents.
              string sKey = Helper.FileOperations.GoUp(m_BaseFolder);
              sKey = Helper.FileOperations.GoUp(sKey);
              sKey = Helper.FileOperations.GetRelativePath(m_Path, sKey);
              m_sKey = sKey;
            }
            else if (m_GaugeLocation == EGaugeLocation.eAnyFolder)
            {
              m_sKey = Helper.FileOperations.GetRelativePath(m_Path, GESettings.Instance.GaugesFolder);
            }
            else
            {
              m_sKey = Helper.FileOperations.GetFilename(m_Path);
            }
          }
        }

        return (m_sKey);
      }
    }

    public EGaugeType GaugeType
    {
      get { return (m_GaugeType); }
      set { m_GaugeType = value; }
    }
    public string GaugeTypeString
    {
      get {
        // Enum name without its first character, the "e": eXMLFolder gives "XMLFolder".
        return ( m_GaugeType.ToString().Substring(1) );
      }
    }

    public EGaugeLocation GaugeLocation
    {
      get { return (m_GaugeLocation); }
      set { m_GaugeLocation = value; }
    }
    public string GaugeLocationString
    {
      get { return (m_GaugeLocation.ToString().Substring(1)); }
    }

    public int Used
    {
      get { return (m_Used); }
      set { m_Used = value; }
    }

    public Hashtable UsedPanelfiles
    {
      // The live table, not a copy. Entries should go through AddUsedPanelfile so that keys stay
      // lower-cased.
      get { return (m_UsedPanelfiles); }
    }

    public FileInfo FileInfo
    {
      get
      {
        // Created from Path on first read and kept, so a later change to Path does not affect it.
        if (m_FileInfo == null)
        {
          m_FileInfo = new FileInfo(m_Path);
        }
        return (m_FileInfo);
      }
    }

    public FileVersionInfo FileVersionInfo
    {
      get
      {
        try
        {
          if (m_FileVersionInfo == null)
          {
            // Only .GAU and .CAB files are read for version data, matched case-insensitively
            // through ToUpper. Other extensions return null on every read without caching, and any
            // exception while reading also yields null.
            if (Helper.FileOperations.GetExtension(m_Path).ToUpper() == ".GAU" ||
               Helper.FileOperations.GetExtension(m_Path).ToUpper() == ".CAB")
            {
              m_FileVersionInfo = FileVersionInfo.GetVersionInfo(m_Path);
            }
            else
            {
              return (null);
            }
          }
          return (m_FileVersionInfo);
        }
        catch
        {
          return (null);
        }
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Liefert eine zusammenfassende Beschreibung dieses Gauges
    /// </summary>
    public string Summary
    {
      get
      {
        // m_Used is printed as it was set; it is not counted from the table. Panel files come out
        // as their lower-cased keys, in the Hashtable's unordered sequence.
        string sResult = "Used " + m_Used.ToString() + " times";
        sResult += Environment.NewLine + Environment.NewLine + "Used in the following panels:" + Environment.NewLine;
        foreach (string sPanelfile in m_UsedPanelfiles.Keys)
        {
          sResult += Environment.NewLine + sPanelfile;
        }
        return (sResult);
      }
    }

    public void AddUsedPanelfile(string p_Panelfile)
    {
      // A name already present in any casing is ignored. Adding a panel file does not change Used.
      if (!m_UsedPanelfiles.ContainsKey(p_Panelfile.ToLower()))
        m_UsedPanelfiles.Add(p_Panelfile.ToLower(), p_Panelfile);
    }

    #endregion Public Methods

    #region Constructors

    public Gauge()
    {
      m_Path = "";
      m_BaseFolder = "";
      m_GaugeType = EGaugeType.eUnknown;
      m_GaugeLocation = EGaugeLocation.eUnknown;
      m_Used = 0;
      m_UsedPanelfiles = new Hashtable();
    }

    /// <summary>
    /// GaugeType starts as eUnknown here. Set it before Key or Name is read, because the key is
    /// fixed when it is first computed.
    /// </summary>
    public Gauge(EGaugeLocation p_eLocation, string p_Path, string p_BaseFolder)
    {
      m_Path = p_Path;
      m_BaseFolder = p_BaseFolder;
      m_GaugeType = EGaugeType.eUnknown;
      m_GaugeLocation = p_eLocation;
      m_Used = 0;
      m_UsedPanelfiles = new Hashtable();
    }

    #endregion Constructors

  }
}
