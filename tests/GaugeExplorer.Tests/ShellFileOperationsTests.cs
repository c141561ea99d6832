/*
 * Runs ShellFileOperations silently on files in a fresh temp folder: moves into a folder and to a
 * new path, copies to a new file name, and deletes with and without the trash. Run sets Silent and
 * UseRecycleBin before Start, and each test asserts the bool that Start returns. Each test uses
 * its own GUID-named root, so repeated runs do not collide.
 */
using System;
using System.IO;
using Xunit;
using ZalroVia.GaugeExplorer.Helper;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// File operations as GaugeCleaner runs them.
	/// </summary>
	public class ShellFileOperationsTests
	{
		private static bool Run(ESFOAction p_Action, string p_From, string p_To, bool p_RecycleBin)
		{
			ShellFileOperations l_Op = new ShellFileOperations(p_Action, p_From, p_To);
			l_Op.Silent = true;
			l_Op.UseRecycleBin = p_RecycleBin;
			return l_Op.Start();
		}

		[Fact]
		public void MoveAndCopyPutGaugesIntoFoldersOrNewPaths()
		{
			string l_Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			string l_Backup = Directory.CreateDirectory(Path.Combine(l_Root, "backup")).FullName;
			File.WriteAllText(Path.Combine(l_Root, "a.gau"), "a");
			Directory.CreateDirectory(Path.Combine(l_Root, "xmlgauge"));
			File.WriteAllText(Path.Combine(l_Root, "xmlgauge", "g.xml"), "<g/>");

			// A file moved to an existing folder ends up inside it under its own name.
			Assert.True(Run(ESFOAction.eMove, Path.Combine(l_Root, "a.gau"), l_Backup, false));
			Assert.True(File.Exists(Path.Combine(l_Backup, "a.gau")));
			Assert.False(File.Exists(Path.Combine(l_Root, "a.gau")));

			// A folder moved to a path that does not exist yet takes that path as its new name,
			// keeping its contents.
			Assert.True(Run(ESFOAction.eMove, Path.Combine(l_Root, "xmlgauge"), Path.Combine(l_Backup, "xml_0001"), false));
			Assert.True(File.Exists(Path.Combine(l_Backup, "xml_0001", "g.xml")));
			Assert.False(Directory.Exists(Path.Combine(l_Root, "xmlgauge")));

			// Copying to a file path writes a new file with the same contents and leaves the
			// source in place.
			Assert.True(Run(ESFOAction.eCopy, Path.Combine(l_Backup, "a.gau"), Path.Combine(l_Root, "b.gau"), false));
			Assert.Equal("a", File.ReadAllText(Path.Combine(l_Root, "b.gau")));
			Assert.True(File.Exists(Path.Combine(l_Backup, "a.gau")));
		}

		[Fact]
		public void DeleteUsesTheTrashOnlyWithRecycleBinAndFailsForMissingSources()
		{
			string l_Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			// The trash lies under XDG_DATA_HOME in the freedesktop layout, so pointing it into
			// the temp root keeps deleted files there.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(l_Root, "data"));
			File.WriteAllText(Path.Combine(l_Root, "a.gau"), "a");
			File.WriteAllText(Path.Combine(l_Root, "b.gau"), "b");

			Assert.True(Run(ESFOAction.eDelete, Path.Combine(l_Root, "a.gau"), l_Root, true));
			Assert.False(File.Exists(Path.Combine(l_Root, "a.gau")));
			Assert.Equal("a", File.ReadAllText(Path.Combine(l_Root, "data", "Trash", "files", "a.gau")));

			Assert.True(Run(ESFOAction.eDelete, Path.Combine(l_Root, "b.gau"), l_Root, false));
			Assert.False(File.Exists(Path.Combine(l_Root, "b.gau")));
			// Without the recycle bin the file is removed and nothing is put in the trash.
			Assert.False(File.Exists(Path.Combine(l_Root, "data", "Trash", "files", "b.gau")));

			// A source that does not exist makes Start return false.
			Assert.False(Run(ESFOAction.eDelete, Path.Combine(l_Root, "none.gau"), l_Root, false));
		}
	}
}
