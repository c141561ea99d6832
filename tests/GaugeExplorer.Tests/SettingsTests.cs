/*
 * Tests the shared GESettings round trip through Save and Load, the options dialog restoring edits
 * when it is closed without OK, and the folder check run before a scan. Each test first builds a
 * SimTree, so the shared singletons start from its folders.
 */
using System.IO;
using Xunit;
using ZalroVia.GaugeExplorer;
using ZalroVia.GaugeExplorer.Helper;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// The settings file and the check before every scan.
	/// </summary>
	public class SettingsTests
	{
		[Fact]
		public void SaveWritesWhatLoadReadsBack()
		{
			SimTree l_Tree = new SimTree();
			GESettings l_Settings = GESettings.Instance;
			// Two folders joined by ";", one that exists and one that does not, to test both the
			// stored string and each folder's Exist flag.
			string l_Folders = Path.Combine(l_Tree.Root, "Aircraft") + ";" + Path.Combine(l_Tree.Root, "nowhere");
			l_Settings.AdditionalAircraftFolders = new FolderCollection(l_Folders);
			l_Settings.UseRecycleBin = false;
			l_Settings.Editor1 = "gedit";
			l_Settings.Save();

			// Every saved value is overwritten after Save, so the assertions pass only if Load
			// restores them from the file.
			l_Settings.FlightsimulatorPath = l_Tree.Gauges;
			l_Settings.BackupFolder = "";
			l_Settings.UseRecycleBin = true;
			l_Settings.Editor1 = "";
			l_Settings.AdditionalAircraftFolders = new FolderCollection();
			l_Settings.Load();

			// FlightsimulatorPath was changed to the Gauges folder after saving and must come back
			// as the root.
			Assert.Equal(l_Tree.Root, l_Settings.FlightsimulatorPath);
			Assert.Equal(l_Tree.Backup, l_Settings.BackupFolder);
			Assert.False(l_Settings.UseRecycleBin);
			Assert.Equal("gedit", l_Settings.Editor1);
			Assert.Equal(l_Folders, l_Settings.AdditionalAircraftFolders.GetIniString());
			Assert.True(l_Settings.AdditionalAircraftFolders[0].Exist);
			Assert.False(l_Settings.AdditionalAircraftFolders[1].Exist);
		}

		[Fact]
		public void ClosingTheOptionsWithoutOkRestoresTheEdits()
		{
			SimTree l_Tree = new SimTree();
			using (SettingsDialog l_Dialog = new SettingsDialog())
			{
				l_Dialog.Show();
				System.Windows.Forms.Application.DoEvents();
				// As the grid does, on the shared settings.
				GESettings.Instance.BackupFolder = Path.Combine(l_Tree.Root, "nowhere");
				l_Dialog.Close();
			}
			// Closing without OK puts back the backup folder that was set before the dialog
			// opened.
			Assert.Equal(l_Tree.Backup, GESettings.Instance.BackupFolder);
		}

		[Fact]
		public void CheckFailsAndNamesAFolderThatDoesNotExist()
		{
			SimTree l_Tree = new SimTree();
			string l_Info;
			// A fresh SimTree passes the check and leaves the info text empty.
			Assert.True(GESettingsCollection.Instance.Check(out l_Info));
			Assert.Equal("", l_Info);

			string l_Missing = Path.Combine(l_Tree.Root, "nowhere");
			GESettings.Instance.BackupFolder = l_Missing;
			Assert.False(GESettingsCollection.Instance.Check(out l_Info));
			Assert.Contains("Backup Folder path " + l_Missing + " does not exist!", l_Info);
		}
	}
}
