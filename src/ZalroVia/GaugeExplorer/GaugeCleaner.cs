/*
 * Removes the gauges that a GaugePanelAnalyzer reports as unused, either by deleting them or by
 * moving them into the configured backup folder, on a background thread. StartCleaning picks one
 * of two procedures. Each procedure walks the unused list twice, first non-folder gauges and then
 * XML folders, and asks GESettingsActions how to treat read-only gauges and, for moves, name
 * clashes in the backup folder. Either may show a confirm dialog on the parent form's thread.
 * Progress, per-gauge results and errors go out through the optional BeginWorking, WhileWorking
 * and EndWorking delegates, and a WhileWorking handler can cancel the run.
 */
#region using directives

using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ZalroVia.GaugeExplorer.Helper;

#endregion using directives

namespace ZalroVia.GaugeExplorer
{
  public class GaugeCleaner
  {

    #region Other Classes

    /// <summary>
    /// StartCleaning runs CleaningDeleteProcedure for eDelete and CleaningMoveProcedure for any
    /// other value.
    /// </summary>
    public enum ECleaningType
    {
      eDelete = 0,
      eMove = 1
    }

    #endregion Other Classes

    #region Private Data Members

    private GaugePanelAnalyzer m_Analyzer = null;

    /// <summary>
    /// Both procedures iterate this list, and its Count is the progress bar's maximum in the begin
    /// and end reports.
    /// </summary>
    private ArrayList m_UnusedGauges = null;

    private GuiInformationServices m_GuiInfo;

    /// <summary>
    /// Outcome of the delete procedure. It is reset to true when that procedure starts and set to
    /// false when the user aborts in the read-only dialog. The move procedure never changes it.
    /// </summary>
    private bool m_bSuccess;

    /// <summary>
    /// Owner of the confirm dialogs. ShowDialog switches to this form's thread when called from the
    /// worker thread.
    /// </summary>
    private System.Windows.Forms.Form m_ParentForm;

    /// <summary>
    /// When true, the move, copy and delete helpers only write a trace line and report success,
    /// leaving the disk untouched.
    /// </summary>
    bool m_bSimulate = false;

    #endregion Private Data Members

    #region Public Properties

    public ArrayList UnusedGauges
    {
      get { return m_UnusedGauges; }
      set { m_UnusedGauges = value; }
    }

    #endregion Public Properties

    #region Constructors

    public GaugeCleaner(System.Windows.Forms.Form p_Form, GaugePanelAnalyzer p_Analyzer, GuiInformationServices p_GuiInfo)
    {
      m_Analyzer = p_Analyzer;
      m_GuiInfo = p_GuiInfo;
      // The unused list is fetched once here. A later analysis is not seen unless UnusedGauges is
      // set again.
      m_UnusedGauges = m_Analyzer.GetUnusedGauges();
      m_bSuccess = true;
      m_ParentForm = p_Form;
    }

    #endregion Constructors

    #region RUN methodes

    /// <summary>
    /// Starts the chosen procedure on a new thread and returns at once. The caller learns of the
    /// end only through EndWorking.
    /// </summary>
    public void StartCleaning(ECleaningType p_eType)
    {
      Thread oThread;
      if( p_eType == ECleaningType.eDelete )
      {
        oThread = new Thread(new ThreadStart(this.CleaningDeleteProcedure));
      }
      else
      {
        oThread = new Thread(new ThreadStart(this.CleaningMoveProcedure));
      }
      // Start thread
      oThread.Start();
      return;
    }

      /// <summary>
      /// Runs on a worker thread; the confirm dialog is shown on the parent form's thread and the
      /// GUI events are raised on the thread of the control that handles them.
      /// </summary>
      public void CleaningMoveProcedure()
      {
          // Number of gauges reached so far. It is incremented before each gauge is handled, so
          // the first WhileWorking report carries 1.
          int iProgress = 0;

          if (m_GuiInfo.BeginWorking != null)
          {
              GuiInformationServicesEventArgs args = new GuiInformationServicesEventArgs();
              args.Progress = new GuiProgressBarSettings(0, this.m_UnusedGauges.Count, iProgress);
              AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(m_GuiInfo.BeginWorking, this, args);
          }

          bool bQuit = false;

          // Two passes over the same list. Pass 0 takes every type except XML folders, and pass 1
          // only XML folders, so files are moved before folders. eUnknown gauges are skipped in
          // both passes.
          for (int i = 0; i < 2; i++)
          {
              if (bQuit)
                  break;

              bQuit = false;

              foreach (Gauge enumGauge in m_UnusedGauges)
              {
                  if (enumGauge.GaugeType == EGaugeType.eUnknown)
                      continue;

                  if (i == 0 && enumGauge.GaugeType == EGaugeType.eXMLFolder)
                      continue;

                  if (i == 1 && enumGauge.GaugeType != EGaugeType.eXMLFolder)
                      continue;

                  iProgress++;

                  bool bMove = false;
                  bool bDelete = false;
                  bool bReplace = false;
                  bool bRename = false;

                  // An exception for one gauge, such as reading the attributes of a path that no
                  // longer exists, is reported through WhileWorking as an error, and the loop goes
                  // on with the next gauge. A cancel request returned from that report is not
                  // checked.
                  try
                  {
                      #region check readonly gauge
                      bool bReadOnly = false;
                      string sFilenameGauge = "";
                      FileSystemInfo fsiGauge = null;
                      if (enumGauge.GaugeType == EGaugeType.eXMLFolder)
                      {
                          sFilenameGauge = enumGauge.Key;

                          DirectoryInfo diGauge = new DirectoryInfo(enumGauge.Path);
                          fsiGauge = diGauge;
                          bReadOnly = (diGauge.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                      }
                      else
                      {
                          sFilenameGauge = enumGauge.Key;

                          FileInfo fiGauge = new FileInfo(enumGauge.Path);
                          fsiGauge = fiGauge;
                          bReadOnly = (fiGauge.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                      }

                      // A read-only gauge is moved only when MoveReadonly is eMove. Otherwise it
                      // skips the clash handling and is reported as Ignored.
                      if (bReadOnly)
                      {
                          if (GESettingsActions.Instance.MoveReadonly == GESettingsActions.EActionType.eMove)
                              bMove = true;
                          else bMove = false;
                      }
                      else bMove = true;
                      #endregion check readonly gauge

                      // The target is the backup folder plus the gauge's Key; a top-level gauge
                      // file keeps only its file name. Existence is then checked as a folder or as
                      // a file, to match the gauge type.
                      string sNewPath = FileOperations.Add(GESettings.Instance.BackupFolder, sFilenameGauge);

                      bool bExists = false;
                      if (enumGauge.GaugeType == EGaugeType.eXMLFolder)
                      {
                          bExists = FileOperations.FolderExists(sNewPath);
                      }
                      else
                      {
                          bExists = FileOperations.FileExists(sNewPath);
                      }

                      // datei bereits vorhanden ?
                      if (bMove)
                      {
                          // A clash with an existing backup item is settled by ReplaceExisting.
                          // Without a clash the gauge is simply moved.
                          if (bExists)
                          {
                              FileSystemInfo fsiNew;
                              if (enumGauge.GaugeType == EGaugeType.eXMLFolder)
                              {
                                  fsiNew = new DirectoryInfo(sNewPath);
                              }
                              else
                              {
                                  fsiNew = new FileInfo(sNewPath);
                              }
                              switch (GESettingsActions.Instance.ReplaceExisting)
                              {
                                  case GESettingsActions.EActionType.eAsk:
                                      ConfirmMoveDialog cdDlg;
                                      if (enumGauge.GaugeType == EGaugeType.eXMLFolder)
                                      {
                                          cdDlg = new ConfirmMoveDialog
                                            ("A Gauge with the same name already exists in the backup folder!\nWhat shall I do now?",
                                             enumGauge.Path, "-", enumGauge.FileInfo.LastWriteTime.ToString(),
                                             sNewPath, "-", fsiNew.LastWriteTime.ToString(),
                                             ConfirmMoveDialog.EDefaultAction.eMove);
                                      }
                                      else
                                      {
                                          // For files, the product versions of both copies appear
                                          // in the dialog beside their write times. The folder
                                          // case shows "-" in place of a version.
                                          FileVersionInfo oldFVI = FileVersionInfo.GetVersionInfo(sNewPath);
                                          cdDlg = new ConfirmMoveDialog
                                            ("A Gauge with the same name already exists in the backup folder!\nWhat shall I do now?",
                                             enumGauge.Path, enumGauge.FileVersionInfo.ProductVersion, enumGauge.FileInfo.LastWriteTime.ToString(),
                                             sNewPath, oldFVI.ProductVersion, fsiNew.LastWriteTime.ToString(),
                                             ConfirmMoveDialog.EDefaultAction.eMove);
                                      }
                                      ShowDialog(cdDlg);

                                      // Abort stops the whole run. OK moves and replaces. Yes
                                      // deletes the unused gauge instead of moving it. Retry moves
                                      // it under a new indexed name. Ignore and any other result
                                      // leave it where it is.
                                      if (cdDlg.DialogResult == DialogResult.Abort)
                                      {
                                          WhileMessage(true, enumGauge, "Aborted!!", "Aborted!", iProgress);
                                          bQuit = true;
                                      }
                                      else if (cdDlg.DialogResult == DialogResult.OK)
                                      {
                                          bMove = true;
                                      }
                                      else if (cdDlg.DialogResult == DialogResult.Yes)
                                      {
                                          bMove = true;
                                          bDelete = true;
                                      }
                                      else if (cdDlg.DialogResult == DialogResult.Ignore)
                                      {
                                          bMove = false;
                                      }
                                      else if (cdDlg.DialogResult == DialogResult.Retry)
                                      {
                                          bMove = true;
                                          bRename = true;
                                      }
                                      else
                                          bMove = false;
                                      break;
                                  case GESettingsActions.EActionType.eNothing:
                                      bMove = false;
                                      break;
                                  case GESettingsActions.EActionType.eDelete:
                                      // bMove is still true from the read-only check, so the gauge
                                      // goes to the delete branch below instead of being moved.
                                      bDelete = true;
                                      break;
                                  case GESettingsActions.EActionType.eReplace:
                                      bMove = true;
                                      break;
                                  case GESettingsActions.EActionType.eReplaceDate:
                                      // Moves only when the unused gauge was written later than
                                      // the backup copy. Equal times keep the backup.
                                      if (fsiGauge.LastWriteTime <= fsiNew.LastWriteTime)
                                      {
                                          bMove = false;
                                      }
                                      break;
                                  case GESettingsActions.EActionType.eReplaceVersion:
                                      // Compares the product versions part by part as numbers, so
                                      // "10.0" is newer than "9.0"; non-GAU files are always moved.
                                      if (FileOperations.GetExtension(sNewPath).ToUpper() == ".GAU")
                                      {
                                          FileVersionInfo newFVI = FileVersionInfo.GetVersionInfo(sNewPath);
                                          FileVersionInfo gaugeFVI = enumGauge.FileVersionInfo;
                                          // Equal versions also keep the backup; only a strictly
                                          // newer unused gauge replaces it.
                                          if (new Version(gaugeFVI.ProductMajorPart, gaugeFVI.ProductMinorPart, gaugeFVI.ProductBuildPart, gaugeFVI.ProductPrivatePart).CompareTo(
                                              new Version(newFVI.ProductMajorPart, newFVI.ProductMinorPart, newFVI.ProductBuildPart, newFVI.ProductPrivatePart)) <= 0)
                                          {
                                              bMove = false;
                                          }
                                      }
                                      else
                                          bMove = true;
                                      break;
                                  case GESettingsActions.EActionType.eRename:
                                      bMove = true;
                                      bRename = true;
                                      break;
                              }
                              // Leaves the foreach after an Abort. The outer loop then sees bQuit
                              // and skips the folder pass.
                              if (bQuit)
                                  break;
                          }
                      }

                      if (bMove)
                      {
                          string sMessage;
                          // Delete takes precedence over rename. From here on, bMove is reused to
                          // hold whether the chosen disk operation succeeded.
                          if (bDelete)
                          {
                              sMessage = "Deleted";
                              // delete old ones
                              bMove = DeleteGauge(enumGauge);
                          }
                          else if (bReplace)
                          {
                              sMessage = "Copied";
                              bMove = CopyGauge(enumGauge);
                          }
                          else
                          {
                              // move it
                              sMessage = "Moved";

                              if (bRename)
                              {
                                  sMessage = "Moved/Renamed";
                                  // Uses the first free name of the form name_0001, counting on
                                  // from a four-digit suffix already on the backup name.
                                  string sTargetPath = GetNewIndexedPath(sNewPath, enumGauge.GaugeType == EGaugeType.eXMLFolder);
                                  bMove = MoveGauge(enumGauge, sTargetPath);
                              }
                              else
                              {
                                  // An existing backup folder with the same name is removed first,
                                  // so the moved folder takes its place.
                                  if (enumGauge.GaugeType == EGaugeType.eXMLFolder && FileOperations.FolderExists(sNewPath))
                                      DeleteGauge(sNewPath);
                                  bMove = MoveGauge(enumGauge);
                              }
                          }
                          if (bMove)
                          {
                              // update dialog and go to next ??
                              if (WhileMessage(false, enumGauge, sMessage, sMessage, iProgress))
                              {
                                  // then quit the for loop !
                                  bQuit = true;
                                  // A WhileWorking handler that sets CancelOperation ends the run
                                  // here, and the remaining pass is skipped as well.
                                  break;
                              }
                          }
                          else
                          {
                              // update dialog and go to next ??
                              if (WhileMessage(true, enumGauge, "Error while " + sMessage + " ???", "Error!", iProgress))
                              {
                                  // then quit the for loop !
                                  bQuit = true;
                                  break;
                              }
                          }
                      }
                      else
                      {
                          // update dialog and go to next ??
                          if (WhileMessage(false, enumGauge, "Ignored", "Ignored", iProgress))
                          {
                              // then quit the for loop !
                              bQuit = true;
                              break;
                          }
                      }
                  }
                  catch (Exception exc)
                  {
                      // huch!!!!
                      WhileMessage(true, enumGauge, exc.Message, "Error!", iProgress);
                  }
              }
          }
          // The end report always shows a full bar, however the run ended: finished, cancelled or
          // aborted.
          if (m_GuiInfo.EndWorking != null)
          {
              GuiInformationServicesEventArgs args = new GuiInformationServicesEventArgs();
              args.Progress = new GuiProgressBarSettings(0, this.m_UnusedGauges.Count, this.m_UnusedGauges.Count);
              AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(m_GuiInfo.EndWorking, this, args);
          }
      }

      /// <summary>
      /// Finds an unused path by putting an underscore and a four-digit counter before any
      /// extension. Counting starts after a counter that is already on the name. For a file,
      /// "gauge.gau" tries "gauge_0001.gau", then "gauge_0002.gau", and so on, while FileExists
      /// reports the name as taken. For a folder, "gauge_0007" starts at "gauge_0008". The path
      /// without its extension must be at least five characters long, because the check reads the
      /// fifth character from the end.
      /// </summary>
      public string GetNewIndexedPath(string p_OldPath, bool p_IsFolder)
      {
          int num = 0;
          string sTargetPath = p_OldPath;
          if (p_IsFolder)
          {
              string sPath = p_OldPath;
              // A trailing "_" plus four characters counts as a counter only if Convert.ToInt32
              // accepts those characters. Otherwise the exception is swallowed, the name is kept
              // whole and counting starts at 1, so "map_abcd" becomes "map_abcd_0001".
              if (sPath[sPath.Length - 5] == '_')
              {
                  string sNum = sPath.Substring(sPath.Length - 4);
                  try
                  {
                      int n = System.Convert.ToInt32(sNum);
                      sPath = sPath.Substring(0, sPath.Length - 5); ;
                      num = n;
                  }
                  catch { }
              }

              // Increments before testing, so the counter already on the name is never reused.
              do
              {
                  num++;
                  sTargetPath = sPath + "_" + num.ToString("0000");
              }
              while (FileOperations.FolderExists(sTargetPath));
          }
          else
          {
              string sExt = FileOperations.GetExtension(p_OldPath);
              // The extension, which includes its dot as the ".GAU" comparisons show, is cut off
              // here and put back after the counter.
              string sPath = p_OldPath.Substring(0, p_OldPath.Length - sExt.Length);

              if (sPath[sPath.Length - 5] == '_')
              {
                  string sNum = sPath.Substring(sPath.Length - 4);
                  try
                  {
                      int n = System.Convert.ToInt32(sNum);
                      sPath = sPath.Substring(0, sPath.Length - 5); ;
                      num = n;
                  }
                  catch { }
              }

              do
              {
                  num++;
                  sTargetPath = sPath + "_" + num.ToString("0000") + sExt;
              }
              while (FileOperations.FileExists(sTargetPath));
          }
          return sTargetPath;
      }

      /// <summary>
      /// Follows the same two-pass order as the move procedure, files before XML folders, and
      /// deletes each unused gauge through DeleteGauge. DeleteGauge uses the recycle bin when
      /// UseRecycleBin is set.
      /// </summary>
      public void CleaningDeleteProcedure()
    {
      int iProgress = 0;
      // An abort ends only the run it happened in.
      m_bSuccess = true;

      if (m_GuiInfo.BeginWorking != null)
      {
        GuiInformationServicesEventArgs args = new GuiInformationServicesEventArgs();
        args.Progress = new GuiProgressBarSettings(0, this.m_UnusedGauges.Count, iProgress);
        AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(m_GuiInfo.BeginWorking, this, args);
      }

      bool bQuit = false;

      for (int i = 0; i < 2; i++)
      {
        // Stops before the folder pass when the file pass was aborted in the read-only dialog or
        // cancelled by a handler.
        if (m_bSuccess == false || bQuit)
          break;

        foreach (Gauge enumGauge in m_UnusedGauges)
        {
          if (enumGauge.GaugeType == EGaugeType.eUnknown)
            continue;

          if (i == 0 && enumGauge.GaugeType == EGaugeType.eXMLFolder)
            continue;

          if (i == 1 && enumGauge.GaugeType != EGaugeType.eXMLFolder)
            continue;

          try
          {
            bool bDelete = false;

            #region check readonly gauge
            bool bReadOnly = false;
            string sFilenameGauge = "";
            FileSystemInfo fsiGauge = null;
            if (enumGauge.GaugeType == EGaugeType.eXMLFolder)
            {
              sFilenameGauge = enumGauge.Key;

              DirectoryInfo diGauge = new DirectoryInfo(enumGauge.Path);
              fsiGauge = diGauge;
              bReadOnly = (diGauge.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }
            else
            {
              sFilenameGauge = enumGauge.Key;

              FileInfo fiGauge = new FileInfo(enumGauge.Path);
              fsiGauge = fiGauge;
              bReadOnly = (fiGauge.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }

            if (bReadOnly)
            {
              // For read-only gauges, eDelete deletes and eAsk shows the dialog. Any other setting
              // value also deletes, so only the dialog can leave a read-only gauge in place.
              if (GESettingsActions.Instance.DeleteReadonly == GESettingsActions.EActionType.eDelete)
                bDelete = true;
              else if (GESettingsActions.Instance.DeleteReadonly == GESettingsActions.EActionType.eAsk)
              {
                ConfirmDeleteDialog oDlg = new ConfirmDeleteDialog(enumGauge.Path);
                ShowDialog(oDlg);
                // Abort ends the run through m_bSuccess. OK deletes. Ignore and every other result
                // keep the gauge and report it as Ignored.
                if (oDlg.DialogResult == DialogResult.Abort)
                {
                  WhileMessage(true, enumGauge, "Aborted!!", "Aborted!", iProgress);
                  m_bSuccess = false;
                  break; //  nach innli raus
                }
                else if (oDlg.DialogResult == DialogResult.OK)
                {
                  bDelete = true;
                }
                else if (oDlg.DialogResult == DialogResult.Ignore)
                {
                  bDelete = false;
                }
                else
                  bDelete = false;
              }
              else bDelete = true;
            }
            else bDelete = true;
            #endregion check readonly gauge

            if (bDelete)
            {
              bool bSuccess = this.DeleteGauge(enumGauge);
              if (bSuccess)
              {
                // update dialog and go to next ??
                if (WhileMessage(false, enumGauge, "Deleted", "Deleted", iProgress))
                {
                  // then quit the for loop !
                  bQuit = true;
                  break;
                }
              }
              else
              {
                // update dialog and go to next ??
                if (WhileMessage(true, enumGauge, "Error while deleting ???", "Error!", iProgress))
                {
                  // then quit the for loop !
                  bQuit = true;
                  break;
                }
              }
            }
            else
            {
              // update dialog and go to next ??
              if (WhileMessage(false, enumGauge, "Ignored", "Ignored", iProgress))
              {
                // then quit the for loop !
                bQuit = true;
                break;
              }
            }
          }
          catch (Exception exc)
          {
            // huch!!!!
            WhileMessage(true, enumGauge, exc.Message, "Error!", iProgress);
          }

          // Counted after handling, errors included, so the first report carries 0. A gauge left
          // through a break is not counted.
          iProgress++;
        }
      }
      if (m_GuiInfo.EndWorking != null)
      {
        GuiInformationServicesEventArgs args = new GuiInformationServicesEventArgs();
        args.Progress = new GuiProgressBarSettings(0, this.m_UnusedGauges.Count, this.m_UnusedGauges.Count);
        AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(m_GuiInfo.EndWorking, this, args);
      }
    }

    /// <summary>
    /// Liefert true, wenn der vorgang abgebrochen werden muss
    /// </summary>
    /// <param name="p_bError">
    /// if true, then a message box with stop symbol is shown
    /// </param>
    private bool WhileMessage(bool p_bError, Gauge p_Gauge, string p_Message, string p_Messag2, int p_iProgress)
    {
      // Raises WhileWorking with the gauge, both messages and the current progress. An error
      // report also wraps p_Message in a GEException. CancelOperation is read back from the same
      // args after the call, so a handler that sets it stops the calling procedure. Returns false
      // when no handler is attached.
      bool bCancel = false;
      if (m_GuiInfo.WhileWorking != null)
      {
        GuiInformationServicesEventArgs args = null;
        if (p_bError)
        {
          args = new GuiInformationServicesEventArgs(new GEException(p_Message));
        }
        else
        {
          args = new GuiInformationServicesEventArgs();
        }
        args.Object = p_Gauge;
        args.Message = p_Message;
        args.Message2 = p_Messag2;
        args.Progress = new GuiProgressBarSettings(p_iProgress);

        AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(m_GuiInfo.WhileWorking, this, args);
        bCancel = args.CancelOperation;
      }
      return (bCancel);
    }

    /// <summary>
    /// Shows p_Dialog modal over the parent form, on the thread that owns the parent form.
    /// </summary>
    private void ShowDialog(Form p_Dialog)
    {
      // From the worker thread, Invoke blocks until the dialog closes, so DialogResult is already
      // set when the caller reads it.
      if (m_ParentForm != null && m_ParentForm.InvokeRequired)
        m_ParentForm.Invoke(new MethodInvoker(delegate { p_Dialog.ShowDialog(m_ParentForm); }));
      else
        p_Dialog.ShowDialog(m_ParentForm);
    }

    #endregion RUN methodes

    public bool Cleaning(ECleaningType p_etype)
    {
      // Returns m_bSuccess as it stands right after the thread starts. It does not wait for the
      // run to finish.
      StartCleaning(p_etype);
      return (m_bSuccess);
    }

    /// <summary>
    /// Moves the gauge into the backup folder with a silent shell operation. The success returned
    /// is the result of Start.
    /// </summary>
    bool MoveGauge(Gauge p_Gauge)
    {
      if (m_bSimulate)
      {
        Trace.WriteLine("MoveGauge: " + String.Format("{0} to {1}", p_Gauge.Path, GESettings.Instance.BackupFolder));
        return true;
      }
      ShellFileOperations o = new ShellFileOperations(ESFOAction.eMove, p_Gauge.Path, GESettings.Instance.BackupFolder);
      o.Silent = true;
      return o.Start();
    }

    /// <summary>
    /// Moves to an exact target path. This is used when the gauge is renamed with an indexed name.
    /// </summary>
    bool MoveGauge(Gauge p_Gauge, string p_NewPath)
    {
      if (m_bSimulate)
      {
        Trace.WriteLine("MoveGauge: " + String.Format("{0} to {1}", p_Gauge.Path, p_NewPath));
        return true;
      }
      ShellFileOperations o = new ShellFileOperations(ESFOAction.eMove, p_Gauge.Path, p_NewPath);
      o.Silent = true;
      return o.Start();
    }

    bool CopyGauge(Gauge p_Gauge)
    {
      if (m_bSimulate)
      {
        Trace.WriteLine("CopyGauge: " + String.Format("{0} to {1}", p_Gauge.Path, GESettings.Instance.BackupFolder));
        return true;
      }
      ShellFileOperations o = new ShellFileOperations(ESFOAction.eCopy, p_Gauge.Path, GESettings.Instance.BackupFolder);
      o.Silent = true;
      return o.Start();
    }

    /// <summary>
    /// Deletes the gauge's own path with a silent shell operation, using the recycle bin when
    /// UseRecycleBin is set.
    /// </summary>
    bool DeleteGauge(Gauge p_Gauge)
    {
      if (m_bSimulate)
      {
        Trace.WriteLine("DeleteGauge: " + String.Format("{0}", p_Gauge.Path));
        return true;
      }
      ShellFileOperations o = new ShellFileOperations(ESFOAction.eDelete, p_Gauge.Path, GESettings.Instance.BackupFolder);
      o.Silent = true;
      o.UseRecycleBin = GESettings.Instance.UseRecycleBin;

      return o.Start();
    }
    /// <summary>
    /// Deletes a bare path in the same way. The move procedure uses it to clear an existing backup
    /// folder before moving a folder there.
    /// </summary>
    bool DeleteGauge(string p_GaugePath)
    {
      if (m_bSimulate)
      {
        Trace.WriteLine("DeleteGauge: " + String.Format("{0}", p_GaugePath));
        return true;
      }
      ShellFileOperations o = new ShellFileOperations(ESFOAction.eDelete, p_GaugePath, GESettings.Instance.BackupFolder);
      o.Silent = true;
      o.UseRecycleBin = GESettings.Instance.UseRecycleBin;

      return o.Start();
    }

  }
}
