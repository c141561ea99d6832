/*
 * Modal dialog that shows the gauge to be moved, the gauge already in the backup folder (path,
 * version and modification date for each) and a reason text, then asks the user what to do. The
 * caller passes all display strings and a default action to the second constructor, shows the form
 * modally and reads DialogResult afterwards. Each action button's handler sets its own
 * DialogResult and closes the form. The Options button instead opens the settings and keeps the
 * dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// Asks how to handle a gauge that is to be moved to the backup folder.
	/// </summary>
	public class ConfirmMoveDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Picks the button that Enter triggers; the constructor maps each value to AcceptButton.
		/// </summary>
		public enum EDefaultAction
		{
			eNothing,
			eAbort,
			eMove,
			eDelete
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_ButtonAbort;
		private System.Windows.Forms.Button m_ButtonMoveToBackup;
		private System.Windows.Forms.Button m_ButtonDoNothing;
		private System.Windows.Forms.Button m_ButtonOptions;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RichTextBox m_RichTextBox;
		private ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper m_RW;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label m_LabelGaugeMove;
		private System.Windows.Forms.Panel panel1;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_VersionGaugeMove;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_DateGaugeMove;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel2;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_DateGaugeBackup;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_VersionGaugeBackup;
		private System.Windows.Forms.Label m_LabelGaugeBackup;
		private System.Windows.Forms.Button m_ButtonDelete;
		private System.Windows.Forms.Button m_ButtonRename;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ConfirmMoveDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Runs this() first, because every control and m_RW exist only after InitializeComponent.
		/// </summary>
		public ConfirmMoveDialog( string p_Text, string p_MoveGaugePath, string p_MoveGaugeVersion, string p_MoveGaugeDate,
							string p_BackupGaugePath, string p_BackupGaugeVersion, string p_BackupGaugeDate,
							EDefaultAction p_DefaultAction)
			:this()
		{

			// m_RW writes into m_RichTextBox, as set in InitializeComponent, so the text lands in
			// the "Reason" box.
			m_RW.Append( p_Text );
			m_LabelGaugeMove.Text = p_MoveGaugePath;
			m_VersionGaugeMove.ValueText = p_MoveGaugeVersion;
			m_DateGaugeMove.ValueText = p_MoveGaugeDate;
			m_LabelGaugeBackup.Text = p_BackupGaugePath;
			m_VersionGaugeBackup.ValueText = p_BackupGaugeVersion;
			m_DateGaugeBackup.ValueText = p_BackupGaugeDate;
			// A value outside the four cases leaves AcceptButton unset, so Enter then presses no
			// button.
			switch( p_DefaultAction )
			{
				case EDefaultAction.eAbort:
					this.AcceptButton = m_ButtonAbort;
					break;
				case EDefaultAction.eDelete:
					this.AcceptButton = m_ButtonDelete;
					break;
				case EDefaultAction.eMove:
					this.AcceptButton = m_ButtonMoveToBackup;
					break;
				case EDefaultAction.eNothing:
					this.AcceptButton = m_ButtonDoNothing;
					break;
			}
		}




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds m_RW, which was created with this container, so disposing it
			// releases the wrapper too.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmMoveDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_RichTextBox = new System.Windows.Forms.RichTextBox();
			this.m_ButtonAbort = new System.Windows.Forms.Button();
			this.m_ButtonMoveToBackup = new System.Windows.Forms.Button();
			this.m_ButtonDoNothing = new System.Windows.Forms.Button();
			this.m_ButtonOptions = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_RW = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_DateGaugeMove = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_VersionGaugeMove = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelGaugeMove = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_DateGaugeBackup = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_VersionGaugeBackup = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelGaugeBackup = new System.Windows.Forms.Label();
			this.m_ButtonDelete = new System.Windows.Forms.Button();
			this.m_ButtonRename = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.m_RichTextBox);
			this.groupBox1.Location = new System.Drawing.Point(64, 192);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(576, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Reason";
			// 
			// m_RichTextBox
			// 
			this.m_RichTextBox.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_RichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_RichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_RichTextBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.m_RichTextBox.Location = new System.Drawing.Point(3, 16);
			this.m_RichTextBox.Name = "m_RichTextBox";
			this.m_RichTextBox.ReadOnly = true;
			this.m_RichTextBox.Size = new System.Drawing.Size(570, 125);
			this.m_RichTextBox.TabIndex = 0;
			this.m_RichTextBox.Text = "";
			// 
			// m_ButtonAbort
			// 
			this.m_ButtonAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonAbort.Location = new System.Drawing.Point(96, 352);
			this.m_ButtonAbort.Name = "m_ButtonAbort";
			this.m_ButtonAbort.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonAbort.TabIndex = 1;
			this.m_ButtonAbort.Text = "&Abort";
			this.m_ButtonAbort.Click += new System.EventHandler(this.OnAbort);
			// 
			// m_ButtonMoveToBackup
			// 
			this.m_ButtonMoveToBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonMoveToBackup.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonMoveToBackup.Location = new System.Drawing.Point(320, 352);
			this.m_ButtonMoveToBackup.Name = "m_ButtonMoveToBackup";
			this.m_ButtonMoveToBackup.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonMoveToBackup.TabIndex = 2;
			this.m_ButtonMoveToBackup.Text = "&Move";
			this.m_ButtonMoveToBackup.Click += new System.EventHandler(this.OnMove);
			// 
			// m_ButtonDoNothing
			// 
			this.m_ButtonDoNothing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonDoNothing.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.m_ButtonDoNothing.Location = new System.Drawing.Point(544, 352);
			this.m_ButtonDoNothing.Name = "m_ButtonDoNothing";
			this.m_ButtonDoNothing.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonDoNothing.TabIndex = 3;
			this.m_ButtonDoNothing.Text = "&Ignore";
			this.m_ButtonDoNothing.Click += new System.EventHandler(this.OnNothing);
			// 
			// m_ButtonOptions
			// 
			this.m_ButtonOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_ButtonOptions.Location = new System.Drawing.Point(8, 352);
			this.m_ButtonOptions.Name = "m_ButtonOptions";
			this.m_ButtonOptions.Size = new System.Drawing.Size(72, 23);
			this.m_ButtonOptions.TabIndex = 4;
			this.m_ButtonOptions.Text = "&Options...";
			this.m_ButtonOptions.Click += new System.EventHandler(this.OnOptions);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// m_RW
			// 
			this.m_RW.Bold = true;
			this.m_RW.Color = System.Drawing.Color.DarkBlue;
			this.m_RW.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_RW.Indent = 0;
			this.m_RW.RichTextBoxControl = this.m_RichTextBox;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Controls.Add(this.m_LabelGaugeMove);
			this.groupBox2.Location = new System.Drawing.Point(64, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(576, 80);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Gauge to move";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_DateGaugeMove);
			this.panel1.Controls.Add(this.m_VersionGaugeMove);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(570, 37);
			this.panel1.TabIndex = 1;
			// 
			// m_DateGaugeMove
			// 
			this.m_DateGaugeMove.BorderColor = System.Drawing.Color.White;
			this.m_DateGaugeMove.BorderWidth = 1;
			this.m_DateGaugeMove.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DateGaugeMove.HasBorder = true;
			this.m_DateGaugeMove.LabelText = "Modification Date";
			this.m_DateGaugeMove.LabelWidth = 96;
			this.m_DateGaugeMove.Location = new System.Drawing.Point(280, 0);
			this.m_DateGaugeMove.Name = "m_DateGaugeMove";
			this.m_DateGaugeMove.ReadOnly = true;
			this.m_DateGaugeMove.Size = new System.Drawing.Size(290, 37);
			this.m_DateGaugeMove.TabIndex = 1;
			this.m_DateGaugeMove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_DateGaugeMove.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_DateGaugeMove.ValueText = "";
			// 
			// m_VersionGaugeMove
			// 
			this.m_VersionGaugeMove.BorderColor = System.Drawing.Color.White;
			this.m_VersionGaugeMove.BorderWidth = 1;
			this.m_VersionGaugeMove.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_VersionGaugeMove.HasBorder = true;
			this.m_VersionGaugeMove.LabelText = "Version";
			this.m_VersionGaugeMove.LabelWidth = 96;
			this.m_VersionGaugeMove.Location = new System.Drawing.Point(0, 0);
			this.m_VersionGaugeMove.Name = "m_VersionGaugeMove";
			this.m_VersionGaugeMove.ReadOnly = true;
			this.m_VersionGaugeMove.Size = new System.Drawing.Size(280, 37);
			this.m_VersionGaugeMove.TabIndex = 0;
			this.m_VersionGaugeMove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_VersionGaugeMove.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_VersionGaugeMove.ValueText = "";
			// 
			// m_LabelGaugeMove
			// 
			this.m_LabelGaugeMove.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_LabelGaugeMove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_LabelGaugeMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelGaugeMove.ForeColor = System.Drawing.Color.Navy;
			this.m_LabelGaugeMove.Location = new System.Drawing.Point(3, 16);
			this.m_LabelGaugeMove.Name = "m_LabelGaugeMove";
			this.m_LabelGaugeMove.Size = new System.Drawing.Size(570, 24);
			this.m_LabelGaugeMove.TabIndex = 0;
			this.m_LabelGaugeMove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.panel2);
			this.groupBox3.Controls.Add(this.m_LabelGaugeBackup);
			this.groupBox3.Location = new System.Drawing.Point(64, 104);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(576, 80);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Gauge in Backupfolder";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_DateGaugeBackup);
			this.panel2.Controls.Add(this.m_VersionGaugeBackup);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(570, 37);
			this.panel2.TabIndex = 1;
			// 
			// m_DateGaugeBackup
			// 
			this.m_DateGaugeBackup.BorderColor = System.Drawing.Color.White;
			this.m_DateGaugeBackup.BorderWidth = 1;
			this.m_DateGaugeBackup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DateGaugeBackup.HasBorder = true;
			this.m_DateGaugeBackup.LabelText = "Modification Date";
			this.m_DateGaugeBackup.LabelWidth = 96;
			this.m_DateGaugeBackup.Location = new System.Drawing.Point(280, 0);
			this.m_DateGaugeBackup.Name = "m_DateGaugeBackup";
			this.m_DateGaugeBackup.ReadOnly = true;
			this.m_DateGaugeBackup.Size = new System.Drawing.Size(290, 37);
			this.m_DateGaugeBackup.TabIndex = 1;
			this.m_DateGaugeBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_DateGaugeBackup.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_DateGaugeBackup.ValueText = "";
			// 
			// m_VersionGaugeBackup
			// 
			this.m_VersionGaugeBackup.BorderColor = System.Drawing.Color.White;
			this.m_VersionGaugeBackup.BorderWidth = 1;
			this.m_VersionGaugeBackup.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_VersionGaugeBackup.HasBorder = true;
			this.m_VersionGaugeBackup.LabelText = "Version";
			this.m_VersionGaugeBackup.LabelWidth = 96;
			this.m_VersionGaugeBackup.Location = new System.Drawing.Point(0, 0);
			this.m_VersionGaugeBackup.Name = "m_VersionGaugeBackup";
			this.m_VersionGaugeBackup.ReadOnly = true;
			this.m_VersionGaugeBackup.Size = new System.Drawing.Size(280, 37);
			this.m_VersionGaugeBackup.TabIndex = 0;
			this.m_VersionGaugeBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_VersionGaugeBackup.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_VersionGaugeBackup.ValueText = "";
			// 
			// m_LabelGaugeBackup
			// 
			this.m_LabelGaugeBackup.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_LabelGaugeBackup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_LabelGaugeBackup.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelGaugeBackup.ForeColor = System.Drawing.Color.Navy;
			this.m_LabelGaugeBackup.Location = new System.Drawing.Point(3, 16);
			this.m_LabelGaugeBackup.Name = "m_LabelGaugeBackup";
			this.m_LabelGaugeBackup.Size = new System.Drawing.Size(570, 24);
			this.m_LabelGaugeBackup.TabIndex = 0;
			this.m_LabelGaugeBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ButtonDelete
			// 
			this.m_ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonDelete.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.m_ButtonDelete.Location = new System.Drawing.Point(208, 352);
			this.m_ButtonDelete.Name = "m_ButtonDelete";
			this.m_ButtonDelete.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonDelete.TabIndex = 8;
			this.m_ButtonDelete.Text = "&Delete";
			this.m_ButtonDelete.Click += new System.EventHandler(this.OnDelete);
			// 
			// m_ButtonRename
			// 
			this.m_ButtonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonRename.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.m_ButtonRename.Location = new System.Drawing.Point(432, 352);
			this.m_ButtonRename.Name = "m_ButtonRename";
			this.m_ButtonRename.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonRename.TabIndex = 9;
			this.m_ButtonRename.Text = "&Rename";
			this.m_ButtonRename.Click += new System.EventHandler(this.OnRename);
			// 
			// ConfirmMoveDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 381);
			this.Controls.Add(this.m_ButtonRename);
			this.Controls.Add(this.m_ButtonDelete);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.m_ButtonOptions);
			this.Controls.Add(this.m_ButtonDoNothing);
			this.Controls.Add(this.m_ButtonMoveToBackup);
			this.Controls.Add(this.m_ButtonAbort);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(656, 392);
			this.Name = "ConfirmMoveDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Confirm Delete Dialog";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnOptions(object sender, System.EventArgs e)
		{
			// Opens the settings on their move/delete view, then disposes that dialog as soon as
			// it closes.
			SettingsDialog sdlg = new SettingsDialog();
			sdlg.SettingView = SettingsDialog.ESettingView.eMoveDelete;
			sdlg.ShowDialog( this );
			sdlg.Dispose();
			// Setting None keeps this modal dialog open after the settings return, so the user
			// still has to choose an action.
			this.DialogResult = DialogResult.None;
		}

		private void OnAbort(object sender, System.EventArgs e)
		{
			// Results seen by the caller are Abort→Abort, Move→OK, Delete→Yes, Ignore→Ignore and
			// Rename→Retry.
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void OnMove(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void OnDelete(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}
		private void OnNothing(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Ignore;
			this.Close();
		}


		private void OnRename(object sender, System.EventArgs e)
		{
			// Callers receive Retry here, not the Ignore given to the button in the designer, so
			// Rename can be told apart from Ignore.
			this.DialogResult = DialogResult.Retry;
			this.Close();
		}
	}
}
