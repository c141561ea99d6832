/*
 * Modal dialog that tells the user a gauge path is read-only and asks what to do. The caller reads
 * the choice from DialogResult: Abort to abort, OK to delete, Ignore to do nothing. Options opens
 * the settings and leaves this dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalroVia.GaugeExplorer.Helper;

namespace ZalroVia.GaugeExplorer
{
	public class ConfirmDeleteDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_ButtonAbort;
		private System.Windows.Forms.Button m_ButtonDelete;
		private System.Windows.Forms.Button m_ButtonDoNothing;
		private System.Windows.Forms.Button m_ButtonOptions;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RichTextBox m_RichTextBox;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to m_RichTextBox in InitializeComponent, so it can only write text after
		/// InitializeComponent has run.
		/// </summary>
		private ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper m_RW;

		public ConfirmDeleteDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The parameterless constructor leaves the text box empty. This one writes the message.
		/// </summary>
		public ConfirmDeleteDialog(string p_GaugePath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_RW.Append ("The gauge");
			m_RW.NewLine(2);
			// The path alone is dark red, and the colour then returns to the dark blue used for
			// the rest.
			m_RW.Color = Color.DarkRed;
			m_RW.Append (p_GaugePath);
			m_RW.Color = Color.DarkBlue;

			m_RW.NewLine(2);
			m_RW.Append ("is readonly!");

			m_RW.NewLine(2);
			m_RW.Append ("What shall I do?");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfirmDeleteDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_RichTextBox = new System.Windows.Forms.RichTextBox();
            this.m_ButtonAbort = new System.Windows.Forms.Button();
            this.m_ButtonDelete = new System.Windows.Forms.Button();
            this.m_ButtonDoNothing = new System.Windows.Forms.Button();
            this.m_ButtonOptions = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_RW = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_RichTextBox);
            this.groupBox1.Location = new System.Drawing.Point(56, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(616, 168);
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
            this.m_RichTextBox.Size = new System.Drawing.Size(610, 149);
            this.m_RichTextBox.TabIndex = 0;
            this.m_RichTextBox.Text = "";
            // 
            // m_ButtonAbort
            // 
            this.m_ButtonAbort.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ButtonAbort.Location = new System.Drawing.Point(216, 192);
            this.m_ButtonAbort.Name = "m_ButtonAbort";
            this.m_ButtonAbort.Size = new System.Drawing.Size(136, 23);
            this.m_ButtonAbort.TabIndex = 1;
            this.m_ButtonAbort.Text = "&Abort";
            this.m_ButtonAbort.Click += new System.EventHandler(this.OnAbort);
            // 
            // m_ButtonDelete
            // 
            this.m_ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonDelete.Location = new System.Drawing.Point(368, 192);
            this.m_ButtonDelete.Name = "m_ButtonDelete";
            this.m_ButtonDelete.Size = new System.Drawing.Size(136, 23);
            this.m_ButtonDelete.TabIndex = 2;
            this.m_ButtonDelete.Text = "&Delete";
            this.m_ButtonDelete.Click += new System.EventHandler(this.OnDelete);
            // 
            // m_ButtonDoNothing
            // 
            this.m_ButtonDoNothing.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonDoNothing.Location = new System.Drawing.Point(520, 192);
            this.m_ButtonDoNothing.Name = "m_ButtonDoNothing";
            this.m_ButtonDoNothing.Size = new System.Drawing.Size(144, 23);
            this.m_ButtonDoNothing.TabIndex = 3;
            this.m_ButtonDoNothing.Text = "Do &Nothing";
            this.m_ButtonDoNothing.Click += new System.EventHandler(this.OnNothing);
            // 
            // m_ButtonOptions
            // 
            this.m_ButtonOptions.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ButtonOptions.Location = new System.Drawing.Point(8, 192);
            this.m_ButtonOptions.Name = "m_ButtonOptions";
            this.m_ButtonOptions.Size = new System.Drawing.Size(72, 23);
            this.m_ButtonOptions.TabIndex = 4;
            this.m_ButtonOptions.Text = "&Options...";
            this.m_ButtonOptions.Click += new System.EventHandler(this.OnOptions);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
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
            // ConfirmDeleteDialog
            // 
            this.AcceptButton = this.m_ButtonDoNothing;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ButtonAbort;
            this.ClientSize = new System.Drawing.Size(680, 221);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_ButtonOptions);
            this.Controls.Add(this.m_ButtonDoNothing);
            this.Controls.Add(this.m_ButtonDelete);
            this.Controls.Add(this.m_ButtonAbort);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(576, 216);
            this.Name = "ConfirmDeleteDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm Delete Dialog";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void OnOptions(object sender, System.EventArgs e)
		{
			SettingsDialog dlg = new SettingsDialog ();
			dlg.SettingView = SettingsDialog.ESettingView.eMoveDelete;
			dlg.ShowDialog(this);
			dlg.Dispose();
			// Resetting to None keeps the modal dialog open after the settings dialog returns.
			this.DialogResult = DialogResult.None;
		}

		/// <summary>
		/// The Abort button's designer DialogResult is Cancel, and Escape clicks it too. Setting
		/// Abort here means the caller sees Abort from this button.
		/// </summary>
		private void OnAbort(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Abort;
			Close ();
		}

		private void OnDelete(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close ();
		}

		/// <summary>
		/// AcceptButton is this button, so pressing Enter also returns Ignore.
		/// </summary>
		private void OnNothing(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Ignore;
			Close ();
		}
	}
}
