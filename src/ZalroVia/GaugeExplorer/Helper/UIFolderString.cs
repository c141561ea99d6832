/*
 * Builds a fixed-size dialog with a folder path text box, a Browse button and OK/Cancel buttons.
 * FolderPath is simply the text box's text, which the caller can set before showing the dialog and
 * read after it closes. OK and Cancel close the dialog through their DialogResult. Browse fills
 * the text box from a FolderBrowserDialog that starts at the path already typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// The dialog BrowseFolderEditor shows: a folder path to type or browse for, closed with OK
	/// or Cancel.
	/// </summary>
	public class UIFolderString : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_TextBoxFolder;
		private System.Windows.Forms.Button m_ButtonBrowse;
		private System.Windows.Forms.Button m_ButtonOK;
		private System.Windows.Forms.Button m_ButtonCancel;

		/// <summary>
		/// The chosen folder.
		/// </summary>
		public string FolderPath
		{
			get { return m_TextBoxFolder.Text; }
			set { m_TextBoxFolder.Text = value; }
		}

		public UIFolderString()
		{
			m_TextBoxFolder = new TextBox();
			// The layout keeps 8 px margins in the 448 px wide client area: the text box spans 8
			// to 352 and Browse spans 360 to 440.
			m_TextBoxFolder.SetBounds(8, 12, 344, 20);
			m_TextBoxFolder.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			m_ButtonBrowse = new Button();
			m_ButtonBrowse.SetBounds(360, 10, 80, 24);
			m_ButtonBrowse.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			m_ButtonBrowse.Text = "Browse...";
			m_ButtonBrowse.Click += new EventHandler(this.OnBrowse);
			m_ButtonOK = new Button();
			m_ButtonOK.SetBounds(272, 48, 80, 24);
			m_ButtonOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			m_ButtonOK.Text = "OK";
			// On a modal form, clicking a button whose DialogResult is set closes the form with
			// that result, so OK and Cancel need no click handlers. AcceptButton and CancelButton
			// also map Enter and Esc to them.
			m_ButtonOK.DialogResult = DialogResult.OK;
			m_ButtonCancel = new Button();
			m_ButtonCancel.SetBounds(360, 48, 80, 24);
			m_ButtonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			m_ButtonCancel.Text = "Cancel";
			m_ButtonCancel.DialogResult = DialogResult.Cancel;

			this.Text = "Select Folder";
			this.ClientSize = new Size(448, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = m_ButtonOK;
			this.CancelButton = m_ButtonCancel;
			this.Controls.AddRange(new Control[] { m_TextBoxFolder, m_ButtonBrowse, m_ButtonOK, m_ButtonCancel });
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			FolderBrowserDialog l_Dialog = new FolderBrowserDialog();
			// The browser opens at the current text. If it is cancelled, FolderPath stays
			// unchanged.
			l_Dialog.SelectedPath = FolderPath;
			if (l_Dialog.ShowDialog(this) == DialogResult.OK)
			{
				FolderPath = l_Dialog.SelectedPath;
			}
		}
	}
}
