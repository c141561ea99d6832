using System;
using System.Windows.Forms;
using System.Diagnostics;
using ShellLib;

namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// The file operations ShellFileOperations performs
	/// </summary>
	public enum ESFOAction
	{
		eNone,
		eCopy,
		eMove,
		eDelete
	}

	/// <summary>
	/// Copy/Move files using shell API
	/// This implementation will (so far) allow only 1 file to be copied/moved
	/// </summary>
	public class ShellFileOperations
	{
		/// <summary>
		/// The action to perform
		/// </summary>
		private ESFOAction m_Action = ESFOAction.eNone;
		/// <summary>
		/// don't show operation dialogs (flags passed to shell)
		/// </summary>
		private bool m_bSilent = false;
		/// <summary>
		/// use recycle bin?
		/// </summary>
		private bool m_bUseRecycleBin = true;
		/// <summary>
		/// copy, move 'from'
		/// </summary>
		private string m_From;
		/// <summary>
		/// copy, move 'to'
		/// </summary>
		private string m_To;
		/// <summary>
		/// Is operation soilent (or ask user)?
		/// </summary>
		public bool Silent			
		{
			set {m_bSilent = value;}
			get {return m_bSilent;}
		}
		/// <summary>
		/// Use the recycle bin?
		/// </summary>
		public bool UseRecycleBin	
		{
			set {m_bUseRecycleBin = value;}
			get {return m_bUseRecycleBin;}
		}
		/// <summary>
		/// Result of the file operation
		/// </summary>
		private bool m_bResult = false;
		/// <summary>
		/// Result of the file operation
		/// </summary>
		public bool Result
		{
			get {return m_bResult;}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ShellFileOperations()
		{
		}
		/// <summary>
		/// Constructor (copy, move)
		/// </summary>
		public ShellFileOperations(ESFOAction p_Action, 
									string p_From, 
									string p_To)
		{
			m_Action = p_Action;
			m_From = p_From;
			m_To = p_To;
		}

		/// <summary>
		/// Constructor (for delete)
		/// </summary>
		public ShellFileOperations(
									ESFOAction p_Action,
									string p_From)
		{
			// Only delete may use this two-argument constructor. The destination stays null.
			Trace.Assert(p_Action == ESFOAction.eDelete);
			m_Action = p_Action;
			m_From = p_From;
		}
		/// <summary>
		/// Start the operation
		/// </summary>
		public bool Start()
		{
			// For eNone, or any action without a case, nothing runs and the last Result is
			// returned, which is false before any Start.
			switch (m_Action)
			{
				case ESFOAction.eCopy:
					m_bResult = CopyFileObject(m_From, m_To);
					break;
				case ESFOAction.eMove:
					m_bResult = MoveFileObject(m_From, m_To);
					break;
				case ESFOAction.eDelete:
					m_bResult = DeleteFileObject(m_From);
					break;
			}
			return m_bResult;
		}
		/// <summary>
		/// Move from p_From to p_To
		/// </summary>
		/// <param name="p_From">the source file or directory</param>
		/// <param name="p_To">the destination file or directory</param>
		/// <returns></returns>
		private bool MoveFileObject(string p_From, string p_To)
		{
			// fileto can be a directory (move)

			if (!FileOperations.FileExists (p_From) && 
				!FileOperations.FolderExists (p_From))
			{
				// Errors are shown as message boxes even when Silent is set. Silent only affects
				// the shell's own dialogs.
				System.Windows.Forms.MessageBox.Show(
					"The file " + p_From + " does not exist!", "Error!", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else if (!FileOperations.FileExists (p_To) && 
					 !FileOperations.FolderExists (p_To) && 
					 !FileOperations.FolderExists (
						FileOperations.GetDirname (p_To)))
			{
				System.Windows.Forms.MessageBox.Show(
					"The filepath " + p_To + " does not exist!", "Error!", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			ShellFileOperation l_Op = new ShellFileOperation();
			// Each array holds one path, so only one object moves per operation.
			string [] l_SFrom = new string [1];
			string[] l_STo = new string [1];
			l_SFrom[0] = p_From;
			l_STo[0] = p_To;

			l_Op.Operation = ShellFileOperation.FileOperations.FO_MOVE;
			l_Op.OwnerWindow = IntPtr.Zero;
			l_Op.SourceFiles =  l_SFrom;
			l_Op.DestFiles = l_STo;
			// With no confirmation, the shell does not ask before replacing existing files.
			l_Op.OperationFlags = 
					ShellFileOperation.ShellFileOperationFlags.
						FOF_NOCONFIRMATION;

			if (m_bSilent)
			{
				l_Op.OperationFlags |=
					ShellFileOperation.ShellFileOperationFlags.FOF_SILENT;
			}

			return l_Op.DoOperation();
		}
		/// <summary>
		/// Copy from p_From to p_To
		/// </summary>
		/// <param name="p_From">The file/directory to copy</param>
		/// <param name="p_To">The destination for the copy</param>
		/// <returns></returns>
		private bool CopyFileObject(string p_From, string p_To)
		{
			// Only files are checked, so copying a folder fails here even though move accepts
			// folders.
			if (!FileOperations.FileExists (p_From) )
			{
				System.Windows.Forms.MessageBox.Show(
					"The file " + p_From + " does not exist!", "Error!", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// The parent folder of the destination must already exist.
			if (!FileOperations.FolderExists (FileOperations.GetDirname (p_To)))
			{
				System.Windows.Forms.MessageBox.Show(
					"The folder " + FileOperations.GetDirname (p_To) + " does not exist!", "Error!", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			ShellFileOperation l_Op = new ShellFileOperation();
			string [] l_SFrom = new string [1];
			string[] l_STo = new string [1];
			l_SFrom[0] = p_From;
			l_STo[0] = p_To;

			l_Op.Operation = ShellFileOperation.FileOperations.FO_COPY;
			l_Op.OwnerWindow = IntPtr.Zero;
			l_Op.SourceFiles =  l_SFrom;
			l_Op.DestFiles = l_STo;
			// NOCONFIRMMKDIR lets the shell create any folders it needs without asking.
			l_Op.OperationFlags = 
					ShellFileOperation.ShellFileOperationFlags.
						FOF_NOCONFIRMMKDIR | 
						ShellFileOperation.ShellFileOperationFlags.FOF_NOCONFIRMATION;
			if (m_bSilent)
			{
				l_Op.OperationFlags |=
					ShellFileOperation.ShellFileOperationFlags.FOF_SILENT;
			}

			return l_Op.DoOperation();
		}
		/// <summary>
		/// Delete p_File (from recycle bin)
		/// </summary>
		/// <returns></returns>
		private bool DeleteFileObject(string p_File)
		{
			// The delete does no existence check first. Any failure is reported only through
			// DoOperation's result.
			ShellFileOperation l_Op = new ShellFileOperation();
			string [] l_SFrom = new string [1];
			l_SFrom[0] = p_File;

			l_Op.Operation = ShellFileOperation.FileOperations.FO_DELETE;
			l_Op.OwnerWindow = IntPtr.Zero;
			l_Op.SourceFiles =  l_SFrom;
			l_Op.OperationFlags = 
					ShellFileOperation.ShellFileOperationFlags.
					FOF_NOCONFIRMATION;

			// ALLOWUNDO sends the item to the recycle bin. Without it the delete is permanent.
			if (m_bUseRecycleBin)
			{
				l_Op.OperationFlags |= ShellFileOperation.
										ShellFileOperationFlags.
										FOF_ALLOWUNDO;
			}
			if (m_bSilent)
			{
				l_Op.OperationFlags |=
					ShellFileOperation.ShellFileOperationFlags.FOF_SILENT;
			}


			return l_Op.DoOperation();
		}
	
	}
}
