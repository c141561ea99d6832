/*
 * Starts one of two external editors on a file, taking the executable paths from
 * GESettings.Instance: Editor1 for text files, Editor2 for panels. Both methods pass the file name
 * in double quotes as the only argument. On any exception they show an error box with the command
 * line that failed and return false; otherwise they return true. The panel editor also runs in its
 * own executable's folder.
 */
using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    public class CallExternals
    {
        public CallExternals()
        {
        }

        public static bool CallTextEditor(string p_Filename)
        { 
            string sExe = GESettings.Instance.Editor1;
            try
            {
                // The quotes keep a name with spaces, such as c:\my files\a.cfg, together as one
                // argument.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sExe, '"'+p_Filename+'"');
                System.Diagnostics.Process.Start(psi);

                return true;
            }
            catch(Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(null,"Error occured calling TextEditor:"+System.Environment.NewLine+sExe+" \"" + p_Filename+"\""+System.Environment.NewLine+exc.Message,"Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
        }

        public static bool CallPanelEditor(string p_Filename)
        { 
            string sExe = GESettings.Instance.Editor2;
            try
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sExe, '"'+p_Filename+'"');
                psi.WorkingDirectory=FileOperations.GetDirname(sExe);
                System.Diagnostics.Process.Start(psi);

                return true;
            }
            catch(Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(null,"Error occured calling PanelEditor:"+System.Environment.NewLine+sExe+" \"" + p_Filename + "\""+System.Environment.NewLine+exc.Message,"Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
        }

    }
}
