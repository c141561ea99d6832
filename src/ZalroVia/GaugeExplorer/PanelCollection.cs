using System;
using System.Collections;

using ZalroVia.GaugeExplorer.Helper;
using AsyncUIHelper;

namespace ZalroVia.GaugeExplorer
{
    /// <summary>
    /// Represents all panels.
    /// </summary>
    public class PanelCollection : ScanBase
    {
        /// <summary>
        /// All panels.
        /// </summary>
        Hashtable m_Panels;

        /// <summary>
        /// All panels.
        /// </summary>
        public Hashtable Panels
        {
            get
            {
                return m_Panels;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PanelCollection()
        {
            m_Panels = new Hashtable();
        }

        /// <summary>
        /// Starts a scan.
        /// </summary>
        /// <param name="p_State">The GuiInformationServices used to communicate with the GUI.</param>
        public override void StartScan(Object p_State)
        {
            // Reset so that an abort from an earlier scan does not stop this one at once.
            Aborted = false;
            try
            {
                ScanPanels((GuiInformationServices)p_State);
            }
            catch (Exception ex)
            {
                // A folder that cannot be listed ends the scan with an error for the GUI.
                GuiInformationServices l_Services = (GuiInformationServices)p_State;
                if (l_Services != null && l_Services.EndWorking != null)
                    Util.InvokeDelegateOnCorrectThread(l_Services.EndWorking, this, new GuiInformationServicesEventArgs(new GEException(ex)));
            }
        }

        /// <summary>
        /// Scanns the FS9 and all additional Aircraft folders looking for panels.
        /// </summary>
        /// <param name="p_Services">Holds informations to communicate with the GUI.</param>
        public void ScanPanels(GuiInformationServices p_Services)
        {
            // Each scan rebuilds the collection from scratch, so panels from folders that were
            // removed do not remain.
            m_Panels.Clear();
            // The main aircraft folder is not checked for existence; if it is missing, GetFiles
            // throws and StartScan ends the scan with an error.
            ScanPanelsInFolder(GESettings.Instance.AircraftFolder, p_Services);

            if (p_Services != null && p_Services.WhileWorking != null)
            {
                Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs(" <b>finished</b>", true));
            }

            if (GESettings.Instance.AdditionalAircraftFolders != null && GESettings.Instance.AdditionalAircraftFolders.Count > 0)
            {
                foreach (FolderString af in GESettings.Instance.AdditionalAircraftFolders)
                {
                    // A missing extra folder is only reported, and the other folders are still
                    // scanned.
                    if (af.Exist)
                    {
                        if (p_Services != null && p_Services.WhileWorking != null)
                        {
                            Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs("<n>Start scanning in " + af.Path, true));
                        }

                        ScanPanelsInFolder(af.Path, p_Services);
                        if (p_Services != null && p_Services.WhileWorking != null)
                        {
                            Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs(" <b>finished</b>", true));
                        }
                    }
                    else
                    {
                        if (p_Services != null && p_Services.WhileWorking != null)
                        {
                            Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs(new GEException(), "<n><b><c:Red>" + af.Path + " does not exist!!</c></b>", true));
                        }
                    }
                }
            }

            // EndWorking is skipped after an abort, so the GUI gets no end signal in that case.
            if (!Aborted && p_Services != null && p_Services.EndWorking != null)
            {
                Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, this, new GuiInformationServicesEventArgs());
            }
        }

        private void ScanPanelsInFolder(string p_Folder, GuiInformationServices p_Services)
        {
            //-------------------------------------------------------------
            //lets see what we've got here...
            string[] Files = System.IO.Directory.GetFiles(p_Folder, "Panel.cfg");
            string[] Folders = System.IO.Directory.GetDirectories(p_Folder);

            // Checked after both listings so an abort stops before any file in this folder is
            // read.
            if (CheckAbort(p_Services)) return;

            foreach (string File in Files)
            {
                if (p_Services != null && p_Services.WhileWorking != null)
                {
                    Util.InvokeDelegateOnCorrectThread(p_Services.WhileWorking, this, new GuiInformationServicesEventArgs(File));
                }

                AMS.Profile.Ini IniFile = new AMS.Profile.Ini(File);
                string IniAlias = (string)IniFile.GetValue("fltsim", "alias");
                // A file with an alias entry in its fltsim section is skipped and gets no Panel of
                // its own.
                if (IniAlias == null)
                {
                    ZalroVia.GaugeExplorer.Panel p = new ZalroVia.GaugeExplorer.Panel(File);
                    p.ScanGauges();
                    // A path reached twice, for instance through overlapping configured folders,
                    // is kept once, whichever separators the listing gave it.
                    string l_Key = FileOperations.GetCompatiblePath(p.Key).ToLower();
                    if (!m_Panels.ContainsKey(l_Key))
                        m_Panels.Add(l_Key, p);
                }

                if (CheckAbort(p_Services)) return;
            }
            foreach (string Folder in Folders)
            {
                ScanPanelsInFolder(Folder, p_Services);
                // CheckAbort already returned inside the deeper call; this stops the remaining
                // sibling folders as well.
                if (Aborted) break;
            }
        }
    }
}
