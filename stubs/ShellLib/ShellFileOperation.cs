// Replacement for the outside ShellLib library, which no package registry serves: the shell's
// file operation done in managed code, with only the members the program calls.
using System;
using System.IO;

namespace ShellLib
{
	/// <summary>
	/// Moves, copies or deletes files and folders. A move or copy whose destination is an
	/// existing folder puts the item inside it; otherwise the destination is the item's new path.
	/// </summary>
	public class ShellFileOperation
	{
		public enum FileOperations
		{
			FO_MOVE = 0x0001,
			FO_COPY = 0x0002,
			FO_DELETE = 0x0003
		}

		[Flags]
		public enum ShellFileOperationFlags
		{
			FOF_SILENT = 0x0004,
			FOF_NOCONFIRMATION = 0x0010,
			FOF_ALLOWUNDO = 0x0040,
			FOF_NOCONFIRMMKDIR = 0x0200
		}

		public FileOperations Operation;
		public IntPtr OwnerWindow;
		public ShellFileOperationFlags OperationFlags;
		public string[] SourceFiles;
		public string[] DestFiles;

		/// <summary>
		/// Runs the operation on every source; false when any of them fails.
		/// </summary>
		public bool DoOperation()
		{
			try
			{
				for (int i = 0; i < SourceFiles.Length; i++)
				{
					string l_Source = SourceFiles[i];
					if (!File.Exists(l_Source) && !Directory.Exists(l_Source))
						return false;
					if (Operation == FileOperations.FO_DELETE)
					{
						if ((OperationFlags & ShellFileOperationFlags.FOF_ALLOWUNDO) != 0)
							Transfer(l_Source, TrashPath(l_Source), true);
						else if (Directory.Exists(l_Source))
							Directory.Delete(l_Source, true);
						else
							File.Delete(l_Source);
						continue;
					}
					string l_Dest = DestFiles[Math.Min(i, DestFiles.Length - 1)];
					if (Directory.Exists(l_Dest))
						l_Dest = Path.Combine(l_Dest, Path.GetFileName(l_Source));
					if (File.Exists(l_Dest) || Directory.Exists(l_Dest))
					{
						if ((OperationFlags & ShellFileOperationFlags.FOF_NOCONFIRMATION) == 0)
							return false;
						if (Directory.Exists(l_Dest))
							Directory.Delete(l_Dest, true);
						else
							File.Delete(l_Dest);
					}
					Transfer(l_Source, l_Dest, Operation == FileOperations.FO_MOVE);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static void Transfer(string p_Source, string p_Dest, bool p_Move)
		{
			if (File.Exists(p_Source))
			{
				if (p_Move)
					File.Move(p_Source, p_Dest);
				else
					File.Copy(p_Source, p_Dest);
			}
			else if (p_Move)
			{
				Directory.Move(p_Source, p_Dest);
			}
			else
			{
				Directory.CreateDirectory(p_Dest);
				foreach (string l_Entry in Directory.GetFileSystemEntries(p_Source))
					Transfer(l_Entry, Path.Combine(p_Dest, Path.GetFileName(l_Entry)), false);
			}
		}

		/// <summary>
		/// A free path in the desktop trash ($XDG_DATA_HOME/Trash/files).
		/// </summary>
		private static string TrashPath(string p_Source)
		{
			string l_Data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			if (string.IsNullOrEmpty(l_Data))
				l_Data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share");
			string l_Trash = Path.Combine(l_Data, "Trash/files");
			Directory.CreateDirectory(l_Trash);
			string l_Name = Path.GetFileName(p_Source);
			string l_Path = Path.Combine(l_Trash, l_Name);
			for (int n = 2; File.Exists(l_Path) || Directory.Exists(l_Path); n++)
				l_Path = Path.Combine(l_Trash, l_Name + "." + n);
			return l_Path;
		}
	}
}
