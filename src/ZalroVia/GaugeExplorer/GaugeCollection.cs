using System;
using System.Collections;
using System.IO;
using ZalroVia.GaugeExplorer.Helper;
namespace ZalroVia.GaugeExplorer {
  public class GaugeCollection: ScanBase {
    private Hashtable m_Gauges;
    private bool m_bShowMessage = true;
    public bool ShowMessage {
      get {
        return m_bShowMessage;
      }
      set {
        m_bShowMessage = value;
      }
    }
    public Hashtable Gauges {
      get {
        return m_Gauges;
      }
    }
    private bool m_bUseBackupFolder = false;
    public GaugeCollection() {
      m_Gauges = new Hashtable();
    }
    public GaugeCollection(bool p_UseBackupFolder) {
      m_Gauges = new Hashtable();
      m_bUseBackupFolder = p_UseBackupFolder;
    }

    /// <summary>
    /// Entry point for a background scan; p_State must be a GuiInformationServices, else the cast
    /// throws before the scan starts.
    /// </summary>
    public override void StartScan(object p_State) {
      Aborted = false;
      ScanGauges((GuiInformationServices)p_State, null, false, false, "");
    }

    public void ScanPanelFileForPathes(Panel p) {
      foreach(string sKey in p.UsedGauges.Keys) {
        AddGauge(sKey);
      }
    }

    public void AddGauge(string p_sPath) {
      string sGaugePath = "";
      // A colon means a drive-qualified path, e.g. C:\gauges\x; it is resolved against the gauges
      // folder like any other.
      if(p_sPath.IndexOf(":") >= 0) {
        sGaugePath = FileOperations.ResolvePath(GESettings.Instance.GaugesFolder,
                                 p_sPath);
      } else {
        // Without a colon, only paths containing ".." count as gauge references; plain names are
        // ignored.
        if(p_sPath.IndexOf("..") >= 0) { // relative path
          sGaugePath = p_sPath; // e.g. ..\..\..\..\..\..\CURRENT\CAB\SUPER_CAB
        } else {
          return; // not a gauge, ignore it
        }
      }
      if(sGaugePath.Length > 0) {
        sGaugePath = FileOperations.ResolvePath(GESettings.Instance.GaugesFolder,
                                 sGaugePath); // resolve relative path
        Gauge g = new Gauge(EGaugeLocation.eAnyFolder, sGaugePath, GESettings.Instance.GaugesFolder); // create general gauge instance
        if(FileOperations.GetExtension(sGaugePath).ToLower() == ".gau") {
          if(! FileOperations.FileExists(sGaugePath)) {
            return; // gauge does not exist
          }
          g.GaugeType = EGaugeType.eGaugefile;  // set type
        }
        else if(FileOperations.GetExtension(sGaugePath).ToLower() == ".cab") {
            if(! FileOperations.FileExists(sGaugePath)) {
                return; // gauge does not exist
            }
            g.GaugeType = EGaugeType.eCabinetfile;  // set type
        }
        else if(FileOperations.FileExists(sGaugePath + ".gau")) {
          g.GaugeType = EGaugeType.eGaugefile;      // set type
          g.Path = sGaugePath + ".gau";             // update path with extension
        }
        else if(FileOperations.FileExists(sGaugePath + ".cab")) {
            g.GaugeType = EGaugeType.eCabinetfile;      // set type
            g.Path = sGaugePath + ".cab";             // update path with extension
        }
        else if(FileOperations.FolderExists(sGaugePath)) {
          g.GaugeType = EGaugeType.eXMLFolder;             // set type
        }
        else {
          return; // no valid path
        }
        if(!m_Gauges.ContainsKey( g.Key.ToLower() )) {
          m_Gauges.Add( g.Key.ToLower(), g );
        }  
      }
    }

    /// <summary>
    /// p_bSpecificFolder selects a panel scan rooted at p_PanelFolder; otherwise the gauge or
    /// backup folder from settings is scanned, chosen by m_bUseBackupFolder.
    /// </summary>
    public void ScanGauges(GuiInformationServices p_Services, string p_PanelFolder, bool p_bRecursive, bool p_bSpecificFolder, string p_PanelBaseFolder) {
      try {
        string sTemp;
        string sBaseFolder;
        EGaugeLocation AktSearch = EGaugeLocation.eUnknown;
        if(m_bUseBackupFolder) {
          if(p_bRecursive) {
            sTemp = p_PanelFolder; sBaseFolder = GESettings.Instance.BackupFolder; AktSearch = EGaugeLocation.eBackupSubfolder;
          }
          else {
            sTemp = GESettings.Instance.BackupFolder; sBaseFolder = GESettings.Instance.BackupFolder; AktSearch = EGaugeLocation.eBackupFolder;
          }
        }
        else {
          if(p_bRecursive) {
            sTemp = p_PanelFolder; sBaseFolder = GESettings.Instance.GaugesFolder; AktSearch = EGaugeLocation.eGaugeSubfolder;
          }
          else {
            sTemp = GESettings.Instance.GaugesFolder; sBaseFolder = GESettings.Instance.GaugesFolder; AktSearch = EGaugeLocation.eGaugeFolder;
          }
        }
        string[] gaugeFilenames = null;
        string[] folders        = null;
        // For panel scans the location is always a panel one, overriding the gauge or backup
        // choice made above.
        if(p_bSpecificFolder) {
            if(p_bRecursive) { // find all folders recursive to list all gauges used in a panel file
              gaugeFilenames = Directory.GetFiles(p_PanelFolder, "*.*"); // scan panel folder
              sTemp = p_PanelFolder;
              // Nested panel levels keep the panel base folder so gauge keys stay relative to the
              // panel root.
              sBaseFolder = p_PanelBaseFolder;
              AktSearch = EGaugeLocation.ePanelSubfolder;
              folders = Directory.GetDirectories(sTemp);
            }
            else { // find only folders of a panels folder top level
              gaugeFilenames = Directory.GetFiles(p_PanelFolder, "*.*"); // scan panel folder
              sTemp = p_PanelFolder;                                    // use panel path
              sBaseFolder = p_PanelFolder;                              // use panel path
              AktSearch = EGaugeLocation.ePanelFolder;
              folders = Directory.GetDirectories(sTemp);
            }
        }
        else { // non panel scan
            // Only the top-level call clears the list; recursive calls must keep what the parent
            // and sibling folders already added.
            if(!p_bRecursive) { // reset list for top level search
                m_Gauges.Clear();
            }
            gaugeFilenames = Directory.GetFiles(sTemp, "*.*"); // scan gauge or backup folder (not recursive)
            folders = Directory.GetDirectories(sTemp);
        }

        // abort check 1
        if(CheckAbort(p_Services)) {
          return; // abort
        }

        foreach(string s in gaugeFilenames) {
          if(p_Services != null && p_Services.WhileWorking != null) {
            AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, new object[] {this, new ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs(s) });
            // invoke here because otherwise always current messageloop is blocked (BusyBar,...)
          }
          Gauge gaugeNew = new Gauge(AktSearch, s, sBaseFolder);
          if(FileOperations.GetExtension(s).ToUpper() == ".GAU") {
            gaugeNew.GaugeType = EGaugeType.eGaugefile;
          }
          else if(FileOperations.GetExtension(s).ToUpper() == ".CAB") {
            gaugeNew.GaugeType = EGaugeType.eCabinetfile;
          }
          else {
            continue; // not a gauge => next
          }
          // Reading FileInfo and FileVersionInfo here fetches them during the scan; the values
          // themselves are not used.
          object oFileInfo = gaugeNew.FileInfo;
          object oFileVersionInfo = gaugeNew.FileVersionInfo;
          // Keys are lowercased so paths differing only in case count as one gauge; the first
          // entry found wins.
          if(!m_Gauges.ContainsKey( gaugeNew.Key.ToLower() )) {
            m_Gauges.Add( gaugeNew.Key.ToLower() , gaugeNew );
          }
          // abort check 2
          if(CheckAbort(p_Services)) {
            return; // abort
          }
        }
        if(folders != null)
          foreach(string sDir in folders) {
            Gauge g = new Gauge(AktSearch, sDir, sBaseFolder);
            g.GaugeType = EGaugeType.eXMLFolder;
            string[] pnlTemplates = Directory.GetFiles(sDir, "*.xml");
            // Like the file loop, the first entry found for a key wins.
            if(pnlTemplates.Length > 0 && !m_Gauges.ContainsKey( g.Key.ToLower() )) {
              m_Gauges.Add( g.Key.ToLower() , g );
            }
            // abort check 2
            if(CheckAbort(p_Services)) {
              return; // abort
            }
            // Recursion goes into every subfolder, not only those holding XML files, so gauges
            // nested below non-gauge folders are still found; the recursive call passes
            // p_bRecursive true, so it neither clears the list nor raises EndWorking.
            ScanGauges(p_Services, g.Path, true, p_bSpecificFolder, p_PanelBaseFolder);
          }
        // EndWorking is raised only by the top-level call; nested calls return silently so the GUI
        // gets one end notice per scan.
        if(!p_bRecursive && p_Services != null && p_Services.EndWorking != null) {
          AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[] {this, new ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs() });
        }
      } catch(Exception ex) {
        if(m_bShowMessage) {
          System.Windows.Forms.MessageBox.Show("Error occured during scan:"+Environment.NewLine+ex.Message,"Error", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
        }
        // As above, only the top-level call signals the end; after a nested call's error the
        // parent goes on with the other folders.
        if(!p_bRecursive && p_Services != null && p_Services.EndWorking != null) {
          AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new Object[] {this, new ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs(new ZalroVia.GaugeExplorer.Helper.GEException(ex)) });
        }
      }
    } // ScanGauges
  }
}
