// Stand-in for the Windows shell's property sheet from the outside ShellLib library: these
// machines have no such shell, so the "properties" verb shows the file's facts in a message box.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ShellLib
{
	public class ShellApi
	{
		public const uint SEE_MASK_INVOKEIDLIST = 0x0000000C;

		[StructLayout(LayoutKind.Sequential)]
		public struct SHELLEXECUTEINFO
		{
			public uint cbSize;
			public uint fMask;
			public string lpVerb;
			public string lpFile;
			public int nShow;
		}

		/// <summary>
		/// Shows name, size, dates and attributes of lpFile for the verb "properties"; returns 1
		/// when it did, else 0.
		/// </summary>
		public static int ShellExecuteEx(ref SHELLEXECUTEINFO p_Info)
		{
			if (p_Info.lpVerb != "properties")
				return 0;
			FileSystemInfo l_Info = Directory.Exists(p_Info.lpFile) ? (FileSystemInfo)new DirectoryInfo(p_Info.lpFile) : new FileInfo(p_Info.lpFile);
			if (!l_Info.Exists)
				return 0;
			string l_Size = l_Info is FileInfo ? ((FileInfo)l_Info).Length + " bytes" : "folder";
			MessageBox.Show("Name: " + l_Info.Name + Environment.NewLine + "Size: " + l_Size + Environment.NewLine +
				"Created: " + l_Info.CreationTime + Environment.NewLine + "Modified: " + l_Info.LastWriteTime + Environment.NewLine +
				"Attributes: " + l_Info.Attributes, "Properties of " + l_Info.Name);
			return 1;
		}
	}
}
