using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using GaugeExplorer.Helper;

namespace GaugeExplorer
{
	/// <summary>
	/// Deletes unused gauges or moves them to the backup folder
	/// </summary>
	public class GaugeCleaner
	{
		/// <summary>
		/// Kind of GE cleaning
		/// </summary>
		public enum ECleaningType
		{
			eDelete,
			eMove
		}

		#region Properties

		/// <summary>
		/// ArrayList of unused Gauges, where element is Gauge object
		/// </summary>
		public System.Collections.ArrayList UnusedGauges
		{
			get { return m_UnusedGauges; }
			set { m_UnusedGauges = value; }
		}

		#endregion

		#region Private Variables

		private GaugePanelAnalyzer m_Analyzer = null;
		private System.Collections.ArrayList m_UnusedGauges = null;
		private GaugeExplorer.Helper.GuiInformationServices m_GuiInfo;
		private bool m_bSuccess;
		System.Windows.Forms.Form m_ParentForm;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p_Form">Parent form for dialogs</param>
		/// <param name="p_Analyzer">Panel analyzer object which must be analyzed first</param>
		/// <param name="p_GuiInfo">Class for communication between UI and GaugeCleaner</param>
		public GaugeCleaner(System.Windows.Forms.Form p_Form, GaugePanelAnalyzer p_Analyzer, GaugeExplorer.Helper.GuiInformationServices p_GuiInfo)
		{
			m_Analyzer = p_Analyzer;
			m_GuiInfo = p_GuiInfo;
			// The list is taken once, here; gauges the analyzer finds later are not seen unless
			// UnusedGauges is set again.
			m_UnusedGauges = m_Analyzer.GetUnusedGauges();
			m_bSuccess = true;
			m_ParentForm = p_Form;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Starts the cleaning process
		/// </summary>
		public void StartCleaning(ECleaningType p_eType)
		{
			if (p_eType == ECleaningType.eDelete)
			{
				// Each run starts its own worker thread and returns at once; the dialogs and UI
				// callbacks are then called from that thread, not the UI thread.
				System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(CleaningDeleteProcedure));
				t.Start();
			}
			else
			{
				System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(CleaningMoveProcedure));
				t.Start();
			}
		}

		// Cleaning-Move-Procedure
		/// <summary>
		/// Procedure for moving of the found Gauges, they are moved to the 
		/// backup folder (specified in PGE-Settings)
		/// </summary>
		public void CleaningMoveProcedure()
		{
			int iProgress = 0;
			if (m_GuiInfo.BeginWorking != null)
			{
				GaugeExplorer.Helper.GuiInformationServicesEventArgs e2 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs();
				e2.Progress = new GaugeExplorer.Helper.GuiProgressBarSettings(0, m_UnusedGauges.Count, iProgress);
				m_GuiInfo.BeginWorking(this, e2);
			}

			bool bAborted = false;
			// Go through the list
			foreach (Gauge gauge in m_UnusedGauges)
			{
				// Counting starts before the type check, so fixed gauges still advance progress;
				// the delete procedure counts only after a non-fixed gauge is handled.
				iProgress++;
				// Fixed gauges are never touched by either procedure.
				if(gauge.GaugeType != EGaugeType.eFixed)
				{
					bool bNeedsRenBackup = false;
					bool bNeedsBackup = false;
					bool bNeedsDelBackup = false;
					bool bNeedsCopy = false;

					try
					{
						// Check 2b) only when there's a Backup to do
						System.IO.FileSystemInfo fsi1;
						Boolean bReadOnly = false;
						string strName;

						if(gauge.GaugeType == EGaugeType.eXMLFolder)
						{
							strName = gauge.Name;
							System.IO.DirectoryInfo fi = new System.IO.DirectoryInfo(gauge.Path);

							fsi1 = fi;
							// Folders and files are read through different info types, but both
							// keep the item in fsi1 for the date comparison below.
							bReadOnly = ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
						}
						else
						{
							strName = gauge.Name;
							System.IO.FileInfo fi = new System.IO.FileInfo(gauge.Path);

							fsi1 = fi;
							bReadOnly = ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
						}

						// A read-only source is only backed up when the read-only setting says
						// eMove; any other setting leaves it in place and it is reported as
						// ignored.
						if(bReadOnly)
						{
							if(GaugeExplorer.GESettingsActions.Instance.MoveReadonly == GaugeExplorer.GESettingsActions.EActionType.eMove)
							{
								bNeedsBackup = true;
							}
							else
							{
								bNeedsBackup = false;
							}
						}
						else
						{
							// Go and Copy cause file is not readonly
							bNeedsBackup = true;
						}
													
						// Check 4)
						string strNewPath = FileOperations.Add(GaugeExplorer.GESettings.Instance.BackupFolder, strName);

						// A clash is checked as a folder for XML folder gauges and as a file
						// otherwise, so a file and a folder of the same name in the backup folder
						// never count as a clash.
						bool bExistTarget;
						if (gauge.GaugeType == EGaugeType.eXMLFolder)
						{
							bExistTarget = FileOperations.FolderExists(strNewPath);
						}
						else
						{
							bExistTarget = FileOperations.FileExists(strNewPath);
						}
											
						if(bNeedsBackup)
						{
							if(bExistTarget)
							{
								System.IO.FileSystemInfo fsi;
								if(gauge.GaugeType == EGaugeType.eXMLFolder)
								{
									fsi = new System.IO.DirectoryInfo(strNewPath);
								}
								else
								{
									fsi = new System.IO.FileInfo(strNewPath);
								}

								// The ReplaceExisting setting decides what to do when the target
								// already exists; each case only sets the flags read after the
								// switch.
								switch (GaugeExplorer.GESettingsActions.Instance.ReplaceExisting)
								{
									case GESettingsActions.EActionType.eAsk:
									{
										// Ask for Gauge to Replace it
										ConfirmMoveDialog dlg;
										if(gauge.GaugeType == EGaugeType.eXMLFolder)
										{
											// since folders don't have any versions, we just put dashes in there
											dlg = new ConfirmMoveDialog(
												"A Gauge with the same name already exists in the backup folder!\\nWhat shall I do now?",
												gauge.Path,
												"-",
												gauge.FileInfo.LastWriteTime.ToString(),
												strNewPath,
												"-",
												fsi.LastWriteTime.ToString(),
												ConfirmMoveDialog.EDefaultAction.eMove);
										}
										else
										{
											// The version shown for the existing target is read
											// from the target file itself, while the source
											// version comes from the gauge.
											System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(strNewPath);
											dlg = new ConfirmMoveDialog(
												"A Gauge with the same name already exists in the backup folder!\\nWhat shall I do now?",
												gauge.Path, gauge.FileVersionInfo.ProductVersion, gauge.FileInfo.LastWriteTime.ToString(),
												strNewPath, fvi.ProductVersion, fsi.LastWriteTime.ToString(),
												ConfirmMoveDialog.EDefaultAction.eMove);
										}

										// The command is shown on the parent form's thread, then released
										m_ParentForm.Invoke(new MethodInvoker(delegate { dlg.ShowDialog(m_ParentForm); }));
										dlg.Dispose();
												
										// Cancel Operation
										if(dlg.DialogResult == System.Windows.Forms.DialogResult.Abort)
										{
											// Show a message box
											WhileMessage(true, gauge, "Aborted!!", "Aborted!", iProgress);
											bAborted = true;
											// This break only leaves the switch; the check after
											// the switch carries the abort out of the loop.
											break;
										}
										else if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
										{
											// Replace it
											bNeedsBackup = true;
										}
										else if(dlg.DialogResult == System.Windows.Forms.DialogResult.Retry)
										{
											// Replace it AND Delete Source
											bNeedsBackup = true;
											// Retry deletes the source instead of moving it, so
											// the copy already in the backup folder stays as it
											// is.
											bNeedsDelBackup = true;
										}
										else if(dlg.DialogResult == System.Windows.Forms.DialogResult.Ignore)
										{
											// Don't do anything
											bNeedsBackup = false;
										}
										else if(dlg.DialogResult == System.Windows.Forms.DialogResult.Yes)
										{
											// Keep it and Copy source Gauge to the backup folder with
											// different filename
											bNeedsBackup = true;
											bNeedsRenBackup = true;
										}
										else
										{
											// Undefined action. Just ignore
											bNeedsBackup = false;
										}
										break;
									}
									case GESettingsActions.EActionType.eNothing:
									{
										// CONTINUE
										bNeedsBackup = false;
										break;
									}
									case GESettingsActions.EActionType.eDelete:
									{
										// CONTINUE with Delete Backup Org
										bNeedsDelBackup = true;
										// bNeedsBackup stays true here, so the source is deleted
										// and the existing backup is kept.
										break;
									}
									case GESettingsActions.EActionType.eReplace:
									{
										// CONTINUE without Comparison
										break;
									}
									case GESettingsActions.EActionType.eReplaceDate:
									{
										// CONTINUE with Comparison of Dates
										// Check Date
										if(fsi1.LastWriteTime <= fsi.LastWriteTime)
										{
											// Don't overwrite the gauge in the Backup folder
											bNeedsBackup = false;
										}
										break;
									}
									case GESettingsActions.EActionType.eReplaceVersion:
									{
										// CONTINUE with Comparison of Versions
										// Versions only for Gauges
										if (GaugeExplorer.Helper.FileOperations.GetExtension(strNewPath).ToUpper() == ".GAU")
										{
											// Check Version
											System.Diagnostics.FileVersionInfo fviTarget = System.Diagnostics.FileVersionInfo.GetVersionInfo(strNewPath);
											// Versions are compared part by part as numbers, so
											// "10.0" is newer than "9.0".
											System.Diagnostics.FileVersionInfo fviGauge = gauge.FileVersionInfo;
											if(new Version(fviGauge.ProductMajorPart, fviGauge.ProductMinorPart, fviGauge.ProductBuildPart, fviGauge.ProductPrivatePart).CompareTo(
												new Version(fviTarget.ProductMajorPart, fviTarget.ProductMinorPart, fviTarget.ProductBuildPart, fviTarget.ProductPrivatePart)) <= 0)
											{
												// Don't overwrite the gauge in the Backup folder
												bNeedsBackup = false;
											}
										}
										else
										{
											// Cabinet files carry no version to compare, so they
											// are always replaced.
											bNeedsBackup = true;
										}	
										break;
									}
									case GESettingsActions.EActionType.eRename:
									{
										// CONTINUE without Comparison
										bNeedsBackup = true;
										bNeedsRenBackup = true;
										break;
									}
								}

								// Leaves the foreach after the user chose Abort in the dialog.
								if (bAborted)
								{
									break;
								}
							}
						}

						// Perform Check Result
						if(bNeedsBackup)
						{
							string info;
							bool bResult;
							// Delete takes priority over copy and rename when several flags are
							// set.
							if(bNeedsDelBackup)
							{
								// Delete the Gauge to the Backup
								info = "Deleted";
								bResult = DeleteGauge(gauge);
							}
							else if(bNeedsCopy)
							{
								// Copy the Gauge to the Backup
								info = "Copied";
								bResult = CopyGauge(gauge);
							}
							else
							{
								info = "Moved";
								// Move the Gauge to the Backup
								if (bNeedsRenBackup)
								{
									info = "Moved/Renamed";
									// The target name gets a four digit index so the existing
									// backup is kept, e.g. "Panel.gau" becomes "Panel_0001.gau".
									string newPath = GetNewIndexedPath(strNewPath, gauge.GaugeType == EGaugeType.eXMLFolder);
									bResult = MoveGauge(gauge, newPath);
								}
								else
								{
									// A folder move does not overwrite an existing folder of the
									// same name, so that folder is removed first; files are left
									// to the move operation.
									if (gauge.GaugeType == EGaugeType.eXMLFolder)
									{
										if (FileOperations.FolderExists(strNewPath))
										{
											DeleteGauge(strNewPath);
										}
									}

									bResult = MoveGauge(gauge);
								}
							}

							// A true return from WhileMessage means the user asked to stop, so the
							// loop ends after this gauge.
							if (bResult)
							{
								// Show Success
								if (WhileMessage(false, gauge, info, info, iProgress))
								{
									bAborted = true;
									break;
								}
							}
							else
							{
								if (WhileMessage(true, gauge, "Error while deleting ???", "Error!", iProgress))
								{
									bAborted = true;
									break;
								}
							}
						}
						else
						{
							if(WhileMessage(false, gauge, "Ignored", "Ignored", iProgress))
							{
								bAborted = true;
								break;
							}
						}
					}
					catch(System.Exception se)
					{
						// An exception stops only the current gauge; the loop goes on with the
						// next one and the user's cancel request is not read here.
						WhileMessage(true, gauge, se.Message, "Error!", iProgress);
					}
				}
			}
			if(m_GuiInfo.EndWorking != null)
			{
				GaugeExplorer.Helper.GuiInformationServicesEventArgs e2 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs();
				// The end report always shows full progress, also after an abort.
				e2.Progress = new GaugeExplorer.Helper.GuiProgressBarSettings(0,m_UnusedGauges.Count,m_UnusedGauges.Count);
				m_GuiInfo.EndWorking(this, e2);
			}
		}

		/// <summary>
		/// Get a new unique name for the specified path by adding a number at the
		/// end of the path while searching for an unused one
		/// </summary>
		/// <param name="p_OldPath"></param>
		/// <returns></returns>
		public string GetNewIndexedPath(string p_OldPath, bool p_IsFolder)
		{
			int iNumber = 0;
			string strPath = p_OldPath;

			if (p_IsFolder)
			{
				string extless = p_OldPath;
				// A name already ending in "_" plus four characters is taken as indexed, so
				// counting goes on from that number: "Panel_0007" gives "Panel_0008". Names
				// shorter than five characters make this index throw.
				if (extless[extless.Length - 5] == '_')
				{
					string numberPart = extless.Substring(extless.Length - 4);
					try
					{
						// If the four characters are not a number the exception is swallowed and
						// the full name is kept with counting from 1.
						int num = Convert.ToInt32(numberPart);
						extless = extless.Substring(0, extless.Length - 5);
						iNumber = num;
					}
					catch
					{
					}
				}
				// Counts up until no folder of that name exists; the path is checked at this
				// moment only, not reserved.
				do
				{
					iNumber++;
					strPath = extless + "_" + iNumber.ToString("0000");
				} 
				while (FileOperations.FolderExists(strPath));
			}
			else
			{
				string ext = FileOperations.GetExtension(p_OldPath);
				// The extension is cut off so the index goes before it and the extension is added
				// back each time.
				string extless = p_OldPath.Substring(0, p_OldPath.Length - ext.Length);
				if (extless[extless.Length - 5] == '_')
				{
					string numberPart = extless.Substring(extless.Length - 4);
					try
					{
						int num = Convert.ToInt32(numberPart);
						extless = extless.Substring(0, extless.Length - 5);
						iNumber = num;
					}
					catch 
					{
					}
				}
				do 
				{
					iNumber++;
					strPath = extless + "_" + iNumber.ToString("0000") + ext; 
				}
				while (FileOperations.FileExists(strPath));
			}
			return strPath;
		}

		// Cleaning-Procedure
		/// <summary>
		/// Procedure for deleting of the found Gauges
		/// </summary>
		public void CleaningDeleteProcedure()
		{
			int iProgress = 0;
			if(m_GuiInfo.BeginWorking != null)
			{
				GaugeExplorer.Helper.GuiInformationServicesEventArgs e2 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs();
				e2.Progress = new GaugeExplorer.Helper.GuiProgressBarSettings(0,m_UnusedGauges.Count, iProgress);
				m_GuiInfo.BeginWorking(this, e2);
			}

			// Go through the list
			foreach (Gauge gauge in m_UnusedGauges)
			{
				if(gauge.GaugeType != EGaugeType.eFixed)
				{
					bool m_bNeedsBackup = false;

					try
					{
						// Check 2b)
						System.IO.FileSystemInfo fsi1;
						Boolean bReadOnly = false;
						string strName;

						if(gauge.GaugeType == EGaugeType.eXMLFolder)
						{
							strName = gauge.Name;
							System.IO.DirectoryInfo fi = new System.IO.DirectoryInfo(gauge.Path);

							fsi1 = fi;
							bReadOnly = ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
						}
						else
						{
							strName = gauge.Name;
							System.IO.FileInfo fi = new System.IO.FileInfo(gauge.Path);

							fsi1 = fi;
							bReadOnly = ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
						}

						if(bReadOnly)
						{
							if(GaugeExplorer.GESettingsActions.Instance.DeleteReadonly == GaugeExplorer.GESettingsActions.EActionType.eDelete)
							{
								m_bNeedsBackup = true;
							}
							else if(GaugeExplorer.GESettingsActions.Instance.DeleteReadonly == GaugeExplorer.GESettingsActions.EActionType.eAsk)
							{
								ConfirmDeleteDialog dlg;
							
								dlg = new ConfirmDeleteDialog(gauge.Path);

								// The command is shown on the parent form's thread, then released
								m_ParentForm.Invoke(new MethodInvoker(delegate { dlg.ShowDialog(m_ParentForm); }));
								dlg.Dispose();
								
								// Cancel Operation
								if(dlg.DialogResult == System.Windows.Forms.DialogResult.Abort)
								{
									// Show a message box
									WhileMessage(true, gauge, "Aborted!!", "Aborted!", iProgress);
									// Only an abort in the read-only dialog marks the run as
									// failed; errors and a cancel from the UI do not.
									m_bSuccess = false;
									break;
								}
								else if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
								{
									// Delete it
									m_bNeedsBackup = true;
								}
								else if(dlg.DialogResult == System.Windows.Forms.DialogResult.Ignore)
								{
									// Don't do anything
									m_bNeedsBackup = false;
								}
								else
								{
									// Don't do anything
									m_bNeedsBackup = false;
								}
							}
							else
							{
								// Any other read-only setting deletes without asking.
								m_bNeedsBackup = true;
							}
						}
						else
						{
							m_bNeedsBackup = true;
						}

						// Perform Check Result
						if(m_bNeedsBackup)
						{
							// Delete the Gauge
							if(DeleteGauge(gauge))
							{
								// Show Success
								if (WhileMessage(false, gauge, "Deleted", "Deleted", iProgress))
								{
									// The user asked to stop; unlike an abort in the dialog this
									// leaves the success flag unchanged.
									break;
								}
							}
							else
							{
								if (WhileMessage(true, gauge, "Error while deleting ???", "Error!", iProgress))
								{
									break;
								}
							}
						}
						else
						{
							if(WhileMessage(false, gauge, "Ignored", "Ignored", iProgress))
							{
								break;
							}
						}
					}
					catch(System.Exception se)
					{
						WhileMessage(true, gauge, se.Message, "Error!", iProgress);
					}
					// Progress is counted after the gauge is handled, so the first report carries
					// 0.
					iProgress++;
				}
			}
			if(m_GuiInfo.EndWorking != null)
			{
				GaugeExplorer.Helper.GuiInformationServicesEventArgs e2 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs();
				e2.Progress = new GaugeExplorer.Helper.GuiProgressBarSettings(0, m_UnusedGauges.Count, m_UnusedGauges.Count);
				m_GuiInfo.EndWorking(this, e2);
			}
		}

		/// <summary>
		/// Sends a command to the UI for feedback
		/// </summary>
		/// <param name="p_bError">An error occured</param>
		/// <param name="p_Gauge">Current Gauge</param>
		/// <param name="p_Message">Text 1</param>
		/// <param name="p_Messag2">Text 2</param>
		/// <param name="p_iProgress">Progress</param>
		/// <returns>Better stop</returns>
		private bool WhileMessage(bool p_bError, Gauge p_Gauge, string p_Message, string p_Messag2, int p_iProgress)
		{
			// Without a WhileWorking handler the run can never be stopped from the UI.
			bool bRetval = false;

			if(m_GuiInfo.WhileWorking != null)
			{
				// Create message
				GaugeExplorer.Helper.GuiInformationServicesEventArgs e3 = null;
				if (p_bError)
				{
					// Errors travel as a GEException in the event args so the UI can tell them
					// from plain progress.
					e3 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs(new GaugeExplorer.Helper.GEException(p_Message));
				}
				else
				{
					e3 = new GaugeExplorer.Helper.GuiInformationServicesEventArgs();
				}
				e3.Object = p_Gauge;
				e3.Message = p_Message;
				e3.Message2 = p_Messag2;
				e3.Progress = new GaugeExplorer.Helper.GuiProgressBarSettings(p_iProgress);

				// Send the message
				m_GuiInfo.WhileWorking(this, e3);

				// User hits the break button
				bRetval = e3.CancelOperation;
			}
			return bRetval;
		}
		#endregion

		#region Operations

		/// <summary>
		/// Starts the cleaning process. Property UnusedGauges must be filled!
		/// </summary>
		/// <param name="p_etype">Cleaning type: move or delete</param>
		/// <returns>Successful if true</returns>
		public bool Cleaning(GaugeCleaner.ECleaningType p_etype)
		{
			// Start the Thread
			StartCleaning(p_etype);

			// Return while working
			return m_bSuccess;
		}

		#region Move-Methods
		/// <summary>
		/// Moves the given gauge to the backup folder
		/// </summary>
		/// <param name="p_Gauge">The gauge sent by PGE</param>
		private bool MoveGauge(Gauge p_Gauge)
		{
			GaugeExplorer.Helper.ShellFileOperations sfo = new GaugeExplorer.Helper.ShellFileOperations(GaugeExplorer.Helper.ESFOAction.eMove, p_Gauge.Path, GaugeExplorer.GESettings.Instance.BackupFolder);
			sfo.Silent = true;
			return sfo.Start();
		}

		/// <summary>
		/// Moves the given gauge to the given path
		/// </summary>
		/// <param name="p_Gauge">The gauge sent by PGE</param>
		private bool MoveGauge(Gauge p_Gauge, string p_NewPath)
		{
			GaugeExplorer.Helper.ShellFileOperations sfo = new GaugeExplorer.Helper.ShellFileOperations(GaugeExplorer.Helper.ESFOAction.eMove, p_Gauge.Path, p_NewPath);
			sfo.Silent = true;
			return sfo.Start();
		}

		/// <summary>
		/// Copies the given gauge to the backup folder
		/// </summary>
		/// <param name="p_Gauge">The gauge sent by PGE</param>
		private bool CopyGauge(Gauge p_Gauge)
		{
			GaugeExplorer.Helper.ShellFileOperations sfo = new GaugeExplorer.Helper.ShellFileOperations(GaugeExplorer.Helper.ESFOAction.eCopy, p_Gauge.Path, GaugeExplorer.GESettings.Instance.BackupFolder);
			sfo.Silent = true;
			return sfo.Start();
		}

		/// <summary>
		/// Deletes the given gauge
		/// </summary>
		/// <param name="p_Gauge">The gauge sent by PGE</param>
		private bool DeleteGauge(Gauge p_Gauge)
		{
			GaugeExplorer.Helper.ShellFileOperations sfo = new GaugeExplorer.Helper.ShellFileOperations(GaugeExplorer.Helper.ESFOAction.eDelete, p_Gauge.Path, GaugeExplorer.GESettings.Instance.BackupFolder);
			sfo.Silent = true;
			sfo.UseRecycleBin = GaugeExplorer.GESettings.Instance.UseRecycleBin;
			return sfo.Start();
		}

		/// <summary>
		/// Deletes the given gauge
		/// </summary>
		/// <param name="p_GaugePath">the gauge sent by PGE</param>
		private bool DeleteGauge(string p_GaugePath)
		{
			GaugeExplorer.Helper.ShellFileOperations sfo = new GaugeExplorer.Helper.ShellFileOperations(GaugeExplorer.Helper.ESFOAction.eDelete, p_GaugePath, GaugeExplorer.GESettings.Instance.BackupFolder);
			sfo.Silent = true;
			sfo.UseRecycleBin = GaugeExplorer.GESettings.Instance.UseRecycleBin;
			return sfo.Start();
		}
		#endregion

		#endregion
	}
}
