/*
 * Shows a settings dialog with a property grid for general settings and radio-button groups for
 * what to do with readonly gauges and with gauges that already exist in the backup folder. The
 * caller sets SettingView before the form loads. OnLoad uses it to drop the unused tab, back up
 * only the settings groups it will edit, and load their current values into the controls. OK runs
 * GESettingsCollection.Instance.Check, then saves the groups in view, copying the radio choices
 * into GESettingsActions first. Any close without an OK result goes through OnClosed, which
 * restores the backed-up groups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalroVia.GaugeExplorer
{
	public class SettingsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PropertyGrid m_PropertyGrid;
		private System.Windows.Forms.Button m_ButtonClose;
		private System.Windows.Forms.Button m_ButtonCancel;
		private System.Windows.Forms.TabPage m_TabPageSettings;
		private System.Windows.Forms.TabPage m_TabPageMoveDelete;
		private System.Windows.Forms.Panel m_PanelMoveDelete;
		private System.Windows.Forms.TabControl m_TabControl;
		private System.Windows.Forms.GroupBox m_GroupBoxRemoveOptions;
		private System.Windows.Forms.GroupBox m_GroupBoxMoveOptions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton m_RadioButtonDeleteLeaveIt;
		private System.Windows.Forms.RadioButton m_RadioButtonDeleteForceDelete;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton m_RadioButtonForceMoveIt;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveLeaveIT;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveNothing;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveDeleteIT;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveReplace;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveReplaceDate;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveReplaceVersion;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveRename;
		private System.Windows.Forms.RadioButton m_RadioButtonMoveAsk;
		private System.Windows.Forms.RadioButton m_RadioButtonDeleteAsk;
		private System.Windows.Forms.ImageList m_ImageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Chooses which tabs are shown and which settings groups are backed up, saved and
		/// restored; eAll covers both groups.
		/// </summary>
		public enum ESettingView
			{
			eAll,
			eGeneral,
			eMoveDelete
			};

		/// <summary>
		/// Write-only, and read by OnLoad, OnOKClick and OnClosed, so it must be set before the
		/// form loads. Changing it later would make save or restore act on a group that was never
		/// backed up.
		/// </summary>
		public ESettingView SettingView
		{
			set { m_SettingView = value; }
		}

		private	ESettingView	m_SettingView = ESettingView.eAll;

		public SettingsDialog()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsDialog));
			this.m_ButtonClose = new System.Windows.Forms.Button();
			this.m_PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_TabControl = new System.Windows.Forms.TabControl();
			this.m_TabPageSettings = new System.Windows.Forms.TabPage();
			this.m_TabPageMoveDelete = new System.Windows.Forms.TabPage();
			this.m_PanelMoveDelete = new System.Windows.Forms.Panel();
			this.m_GroupBoxMoveOptions = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.m_RadioButtonMoveAsk = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveRename = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveReplaceVersion = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveReplaceDate = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveReplace = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveDeleteIT = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveNothing = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_RadioButtonForceMoveIt = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonMoveLeaveIT = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.m_GroupBoxRemoveOptions = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_RadioButtonDeleteAsk = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonDeleteForceDelete = new System.Windows.Forms.RadioButton();
			this.m_RadioButtonDeleteLeaveIt = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_TabControl.SuspendLayout();
			this.m_TabPageSettings.SuspendLayout();
			this.m_TabPageMoveDelete.SuspendLayout();
			this.m_PanelMoveDelete.SuspendLayout();
			this.m_GroupBoxMoveOptions.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel2.SuspendLayout();
			this.m_GroupBoxRemoveOptions.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ButtonClose
			// 
			this.m_ButtonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_ButtonClose.Location = new System.Drawing.Point(648, 368);
			this.m_ButtonClose.Name = "m_ButtonClose";
			this.m_ButtonClose.TabIndex = 0;
			this.m_ButtonClose.Text = "&OK";
			this.m_ButtonClose.Click += new System.EventHandler(this.OnOKClick);
			// 
			// m_PropertyGrid
			// 
			this.m_PropertyGrid.CommandsVisibleIfAvailable = true;
			this.m_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PropertyGrid.LargeButtons = false;
			this.m_PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.m_PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.m_PropertyGrid.Name = "m_PropertyGrid";
			this.m_PropertyGrid.Size = new System.Drawing.Size(712, 317);
			this.m_PropertyGrid.TabIndex = 1;
			this.m_PropertyGrid.Text = "propertyGrid1";
			this.m_PropertyGrid.ViewBackColor = System.Drawing.Color.LemonChiffon;
			this.m_PropertyGrid.ViewForeColor = System.Drawing.Color.Navy;
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.Location = new System.Drawing.Point(552, 368);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 0;
			this.m_ButtonCancel.Text = "&Cancel";
			this.m_ButtonCancel.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// m_TabControl
			// 
			this.m_TabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_TabControl.Controls.Add(this.m_TabPageSettings);
			this.m_TabControl.Controls.Add(this.m_TabPageMoveDelete);
			this.m_TabControl.ImageList = this.m_ImageList;
			this.m_TabControl.Location = new System.Drawing.Point(8, 8);
			this.m_TabControl.Name = "m_TabControl";
			this.m_TabControl.SelectedIndex = 0;
			this.m_TabControl.Size = new System.Drawing.Size(720, 344);
			this.m_TabControl.TabIndex = 2;
			this.m_TabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabPageChanged);
			// 
			// m_TabPageSettings
			// 
			this.m_TabPageSettings.Controls.Add(this.m_PropertyGrid);
			this.m_TabPageSettings.ImageIndex = 0;
			this.m_TabPageSettings.Location = new System.Drawing.Point(4, 23);
			this.m_TabPageSettings.Name = "m_TabPageSettings";
			this.m_TabPageSettings.Size = new System.Drawing.Size(712, 317);
			this.m_TabPageSettings.TabIndex = 0;
			this.m_TabPageSettings.Text = "General";
			// 
			// m_TabPageMoveDelete
			// 
			this.m_TabPageMoveDelete.Controls.Add(this.m_PanelMoveDelete);
			this.m_TabPageMoveDelete.ForeColor = System.Drawing.Color.Navy;
			this.m_TabPageMoveDelete.ImageIndex = 1;
			this.m_TabPageMoveDelete.Location = new System.Drawing.Point(4, 23);
			this.m_TabPageMoveDelete.Name = "m_TabPageMoveDelete";
			this.m_TabPageMoveDelete.Size = new System.Drawing.Size(712, 317);
			this.m_TabPageMoveDelete.TabIndex = 1;
			this.m_TabPageMoveDelete.Text = "Move / Delete";
			// 
			// m_PanelMoveDelete
			// 
			this.m_PanelMoveDelete.AutoScroll = true;
			this.m_PanelMoveDelete.Controls.Add(this.m_GroupBoxMoveOptions);
			this.m_PanelMoveDelete.Controls.Add(this.m_GroupBoxRemoveOptions);
			this.m_PanelMoveDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PanelMoveDelete.Location = new System.Drawing.Point(0, 0);
			this.m_PanelMoveDelete.Name = "m_PanelMoveDelete";
			this.m_PanelMoveDelete.Size = new System.Drawing.Size(712, 317);
			this.m_PanelMoveDelete.TabIndex = 0;
			// 
			// m_GroupBoxMoveOptions
			// 
			this.m_GroupBoxMoveOptions.Controls.Add(this.panel3);
			this.m_GroupBoxMoveOptions.Controls.Add(this.panel2);
			this.m_GroupBoxMoveOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_GroupBoxMoveOptions.Location = new System.Drawing.Point(0, 60);
			this.m_GroupBoxMoveOptions.Name = "m_GroupBoxMoveOptions";
			this.m_GroupBoxMoveOptions.Size = new System.Drawing.Size(712, 252);
			this.m_GroupBoxMoveOptions.TabIndex = 1;
			this.m_GroupBoxMoveOptions.TabStop = false;
			this.m_GroupBoxMoveOptions.Text = "Move Options";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(3, 48);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(706, 200);
			this.panel3.TabIndex = 3;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.m_RadioButtonMoveAsk);
			this.panel4.Controls.Add(this.m_RadioButtonMoveRename);
			this.panel4.Controls.Add(this.m_RadioButtonMoveReplaceVersion);
			this.panel4.Controls.Add(this.m_RadioButtonMoveReplaceDate);
			this.panel4.Controls.Add(this.m_RadioButtonMoveReplace);
			this.panel4.Controls.Add(this.m_RadioButtonMoveDeleteIT);
			this.panel4.Controls.Add(this.m_RadioButtonMoveNothing);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(256, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(448, 198);
			this.panel4.TabIndex = 1;
			// 
			// m_RadioButtonMoveAsk
			// 
			this.m_RadioButtonMoveAsk.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveAsk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveAsk.Location = new System.Drawing.Point(0, 168);
			this.m_RadioButtonMoveAsk.Name = "m_RadioButtonMoveAsk";
			this.m_RadioButtonMoveAsk.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveAsk.TabIndex = 6;
			this.m_RadioButtonMoveAsk.Text = "Ask me";
			// 
			// m_RadioButtonMoveRename
			// 
			this.m_RadioButtonMoveRename.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveRename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveRename.Location = new System.Drawing.Point(0, 140);
			this.m_RadioButtonMoveRename.Name = "m_RadioButtonMoveRename";
			this.m_RadioButtonMoveRename.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveRename.TabIndex = 5;
			this.m_RadioButtonMoveRename.Text = "Rename it (Indexed)";
			// 
			// m_RadioButtonMoveReplaceVersion
			// 
			this.m_RadioButtonMoveReplaceVersion.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveReplaceVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveReplaceVersion.Location = new System.Drawing.Point(0, 112);
			this.m_RadioButtonMoveReplaceVersion.Name = "m_RadioButtonMoveReplaceVersion";
			this.m_RadioButtonMoveReplaceVersion.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveReplaceVersion.TabIndex = 4;
			this.m_RadioButtonMoveReplaceVersion.Text = "Replace the backup gauge, if Version is older, or if there is no version check the" +
				" date";
			// 
			// m_RadioButtonMoveReplaceDate
			// 
			this.m_RadioButtonMoveReplaceDate.Checked = true;
			this.m_RadioButtonMoveReplaceDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveReplaceDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveReplaceDate.Location = new System.Drawing.Point(0, 84);
			this.m_RadioButtonMoveReplaceDate.Name = "m_RadioButtonMoveReplaceDate";
			this.m_RadioButtonMoveReplaceDate.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveReplaceDate.TabIndex = 3;
			this.m_RadioButtonMoveReplaceDate.TabStop = true;
			this.m_RadioButtonMoveReplaceDate.Text = "Replace the backup gauge, if date is older";
			// 
			// m_RadioButtonMoveReplace
			// 
			this.m_RadioButtonMoveReplace.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveReplace.Location = new System.Drawing.Point(0, 56);
			this.m_RadioButtonMoveReplace.Name = "m_RadioButtonMoveReplace";
			this.m_RadioButtonMoveReplace.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveReplace.TabIndex = 2;
			this.m_RadioButtonMoveReplace.Text = "Replace the backup gauge";
			// 
			// m_RadioButtonMoveDeleteIT
			// 
			this.m_RadioButtonMoveDeleteIT.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveDeleteIT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveDeleteIT.Location = new System.Drawing.Point(0, 28);
			this.m_RadioButtonMoveDeleteIT.Name = "m_RadioButtonMoveDeleteIT";
			this.m_RadioButtonMoveDeleteIT.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveDeleteIT.TabIndex = 1;
			this.m_RadioButtonMoveDeleteIT.Text = "Delete it";
			// 
			// m_RadioButtonMoveNothing
			// 
			this.m_RadioButtonMoveNothing.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_RadioButtonMoveNothing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveNothing.Location = new System.Drawing.Point(0, 0);
			this.m_RadioButtonMoveNothing.Name = "m_RadioButtonMoveNothing";
			this.m_RadioButtonMoveNothing.Size = new System.Drawing.Size(448, 28);
			this.m_RadioButtonMoveNothing.TabIndex = 0;
			this.m_RadioButtonMoveNothing.Text = "Nothing";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label3.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 198);
			this.label3.TabIndex = 0;
			this.label3.Text = "What to do, if the gauge to move already exists in the backup folder ?";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.m_RadioButtonForceMoveIt);
			this.panel2.Controls.Add(this.m_RadioButtonMoveLeaveIT);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 16);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(706, 32);
			this.panel2.TabIndex = 2;
			// 
			// m_RadioButtonForceMoveIt
			// 
			this.m_RadioButtonForceMoveIt.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_RadioButtonForceMoveIt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonForceMoveIt.Location = new System.Drawing.Point(328, 0);
			this.m_RadioButtonForceMoveIt.Name = "m_RadioButtonForceMoveIt";
			this.m_RadioButtonForceMoveIt.Size = new System.Drawing.Size(88, 30);
			this.m_RadioButtonForceMoveIt.TabIndex = 2;
			this.m_RadioButtonForceMoveIt.Text = "ForceMove";
			// 
			// m_RadioButtonMoveLeaveIT
			// 
			this.m_RadioButtonMoveLeaveIT.Checked = true;
			this.m_RadioButtonMoveLeaveIT.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_RadioButtonMoveLeaveIT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonMoveLeaveIT.Location = new System.Drawing.Point(256, 0);
			this.m_RadioButtonMoveLeaveIT.Name = "m_RadioButtonMoveLeaveIT";
			this.m_RadioButtonMoveLeaveIT.Size = new System.Drawing.Size(72, 30);
			this.m_RadioButtonMoveLeaveIT.TabIndex = 1;
			this.m_RadioButtonMoveLeaveIT.TabStop = true;
			this.m_RadioButtonMoveLeaveIT.Text = "Leave it";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 30);
			this.label2.TabIndex = 0;
			this.label2.Text = "What to do, if the gauge to move is readonly ?";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_GroupBoxRemoveOptions
			// 
			this.m_GroupBoxRemoveOptions.Controls.Add(this.panel1);
			this.m_GroupBoxRemoveOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_GroupBoxRemoveOptions.Location = new System.Drawing.Point(0, 0);
			this.m_GroupBoxRemoveOptions.Name = "m_GroupBoxRemoveOptions";
			this.m_GroupBoxRemoveOptions.Size = new System.Drawing.Size(712, 60);
			this.m_GroupBoxRemoveOptions.TabIndex = 0;
			this.m_GroupBoxRemoveOptions.TabStop = false;
			this.m_GroupBoxRemoveOptions.Text = "Remove Options";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.m_RadioButtonDeleteAsk);
			this.panel1.Controls.Add(this.m_RadioButtonDeleteForceDelete);
			this.panel1.Controls.Add(this.m_RadioButtonDeleteLeaveIt);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(706, 32);
			this.panel1.TabIndex = 1;
			// 
			// m_RadioButtonDeleteAsk
			// 
			this.m_RadioButtonDeleteAsk.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_RadioButtonDeleteAsk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonDeleteAsk.Location = new System.Drawing.Point(416, 0);
			this.m_RadioButtonDeleteAsk.Name = "m_RadioButtonDeleteAsk";
			this.m_RadioButtonDeleteAsk.Size = new System.Drawing.Size(88, 30);
			this.m_RadioButtonDeleteAsk.TabIndex = 3;
			this.m_RadioButtonDeleteAsk.Text = "Ask";
			// 
			// m_RadioButtonDeleteForceDelete
			// 
			this.m_RadioButtonDeleteForceDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_RadioButtonDeleteForceDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonDeleteForceDelete.Location = new System.Drawing.Point(328, 0);
			this.m_RadioButtonDeleteForceDelete.Name = "m_RadioButtonDeleteForceDelete";
			this.m_RadioButtonDeleteForceDelete.Size = new System.Drawing.Size(88, 30);
			this.m_RadioButtonDeleteForceDelete.TabIndex = 2;
			this.m_RadioButtonDeleteForceDelete.Text = "Force delete";
			// 
			// m_RadioButtonDeleteLeaveIt
			// 
			this.m_RadioButtonDeleteLeaveIt.Checked = true;
			this.m_RadioButtonDeleteLeaveIt.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_RadioButtonDeleteLeaveIt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_RadioButtonDeleteLeaveIt.Location = new System.Drawing.Point(256, 0);
			this.m_RadioButtonDeleteLeaveIt.Name = "m_RadioButtonDeleteLeaveIt";
			this.m_RadioButtonDeleteLeaveIt.Size = new System.Drawing.Size(72, 30);
			this.m_RadioButtonDeleteLeaveIt.TabIndex = 1;
			this.m_RadioButtonDeleteLeaveIt.TabStop = true;
			this.m_RadioButtonDeleteLeaveIt.Text = "Leave it";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "What to do, if the gauge to remove is readonly ?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ImageList
			// 
			this.m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
			this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SettingsDialog
			// 
			this.AcceptButton = this.m_ButtonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonCancel;
			this.ClientSize = new System.Drawing.Size(736, 397);
			this.Controls.Add(this.m_TabControl);
			this.Controls.Add(this.m_ButtonClose);
			this.Controls.Add(this.m_ButtonCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(744, 424);
			this.Name = "SettingsDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SettingsDialog";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_TabControl.ResumeLayout(false);
			this.m_TabPageSettings.ResumeLayout(false);
			this.m_TabPageMoveDelete.ResumeLayout(false);
			this.m_PanelMoveDelete.ResumeLayout(false);
			this.m_GroupBoxMoveOptions.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.m_GroupBoxRemoveOptions.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order is validate, then close with OK, then save. Saving happens only on this path.
		/// </summary>
		private void OnOKClick(object sender, System.EventArgs e)
		{
			string	szError;
			// szError is only shown to the user; the check result alone decides whether the dialog
			// may close.
			if (!GESettingsCollection.Instance.Check(out szError))
			{
				// Yes takes the cancel path, so the dialog closes without OK and the backed-up
				// settings are restored. No returns with the dialog still open, so the user can
				// correct the values.
				if (MessageBox.Show(this, "There are wrong settings in the options!" + Environment.NewLine + szError 
				                          + Environment.NewLine + Environment.NewLine 
				                          + "Dou you want to leave this dialog and discard any changes?",
									       "Error!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
					OnCancelClick(sender, e);
				return;
			}

			// Closing first and saving afterwards still works because the handler runs on to the
			// end. The save steps below only read the radio buttons and the instances, which stay
			// usable after Close. The OK result keeps OnClosed from restoring.
			DialogResult = DialogResult.OK;
			Close();

			// General settings need no copying step here, because the property grid edited
			// GESettings.Instance directly.
			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eGeneral)
				GESettings.Instance.Save();
			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eMoveDelete)
			{
				// The three delete buttons share panel1, so at most one is checked. If none were
				// checked, DeleteReadonly would keep its current value.
				if (m_RadioButtonDeleteLeaveIt.Checked)
					GESettingsActions.Instance.DeleteReadonly = GESettingsActions.EActionType.eNothing;
				else if (m_RadioButtonDeleteForceDelete.Checked)
					GESettingsActions.Instance.DeleteReadonly = GESettingsActions.EActionType.eDelete;
				else if (m_RadioButtonDeleteAsk.Checked)
					GESettingsActions.Instance.DeleteReadonly = GESettingsActions.EActionType.eAsk;

				// Only two readonly-move choices exist, mapped to eNothing and eMove.
				if (m_RadioButtonMoveLeaveIT.Checked)
					GESettingsActions.Instance.MoveReadonly = GESettingsActions.EActionType.eNothing;
				else if (m_RadioButtonForceMoveIt.Checked)
					GESettingsActions.Instance.MoveReadonly = GESettingsActions.EActionType.eMove;

				// All seven buttons share panel4 and are therefore exclusive. Each button maps
				// one-to-one to the EActionType that OnLoad maps back to it, except eMove, which
				// has no button here.
				if (m_RadioButtonMoveNothing.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eNothing;
				else if (m_RadioButtonMoveAsk.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eAsk;
				else if (m_RadioButtonMoveDeleteIT.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eDelete;
				else if (m_RadioButtonMoveReplace.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eReplace;
				else if (m_RadioButtonMoveReplaceDate.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eReplaceDate;
				else if (m_RadioButtonMoveReplaceVersion.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eReplaceVersion;
				else if (m_RadioButtonMoveRename.Checked)
					GESettingsActions.Instance.ReplaceExisting = GESettingsActions.EActionType.eRename;
				// Saves only after all three action properties have been assigned from the
				// controls.
				GESettingsActions.Instance.Save();
			}
		}

		/// <summary>
		/// Escape reaches this handler too, since this button is the form's CancelButton. Closing
		/// without OK makes OnClosed restore the settings groups that OnLoad backed up.
		/// </summary>
		private void OnCancelClick(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Any close but OK, Cancel or the window's close box, restores only the settings groups
		/// that the current view backed up in OnLoad.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// Any DialogResult other than OK, including the Cancel set by m_ButtonCancel and the
			// value left by closing with the window's close box, restores the groups that OnLoad
			// backed up.
			base.OnClosed(e);
			if (DialogResult == DialogResult.OK)
				return;
			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eGeneral)
				GESettings.Instance.Restore();
			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eMoveDelete)
				GESettingsActions.Instance.Restore();
		}

		/// <summary>
		/// Both tab pages are created by the designer. Removing one here means the matching
		/// settings group is neither backed up nor bound.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			if (m_SettingView != ESettingView.eAll)
			{
				if (m_SettingView == ESettingView.eMoveDelete)
					m_TabControl.TabPages.Remove(m_TabPageSettings);
				else if (m_SettingView == ESettingView.eGeneral)
					m_TabControl.TabPages.Remove(m_TabPageMoveDelete);
			}
			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eGeneral)
			{
				// The backup is taken before the grid is bound, so it holds the values from before
				// any edit the user makes in the grid.
				GESettings.Instance.Backup();
				m_PropertyGrid.SelectedObject = GESettings.Instance;
			}

			if (m_SettingView == ESettingView.eAll || m_SettingView == ESettingView.eMoveDelete)
			{
				// As with the general settings, the backup comes first so that a later Restore in
				// OnClosed returns to these values.
				GESettingsActions.Instance.Backup();

				// A value with no case leaves the designer default checked, which is Leave it.
				switch(GESettingsActions.Instance.DeleteReadonly)
				{
					case GESettingsActions.EActionType.eNothing:
						m_RadioButtonDeleteLeaveIt.Checked = true;
						break;
					case GESettingsActions.EActionType.eDelete:
						m_RadioButtonDeleteForceDelete.Checked = true;
						break;
					case GESettingsActions.EActionType.eAsk:
						m_RadioButtonDeleteAsk.Checked = true;
						break;
				}
			
				// Only eNothing and eMove have buttons. Any other value leaves Leave it checked,
				// and saving would then write eNothing.
				switch(GESettingsActions.Instance.MoveReadonly)
				{
					case GESettingsActions.EActionType.eNothing:
						m_RadioButtonMoveLeaveIT.Checked = true;
						break;
					case GESettingsActions.EActionType.eMove:
						m_RadioButtonForceMoveIt.Checked = true;
						break;
				}

				switch(GESettingsActions.Instance.ReplaceExisting)
				{
					case GESettingsActions.EActionType.eNothing:
						m_RadioButtonMoveNothing.Checked = true;
						break;
					case GESettingsActions.EActionType.eAsk:
						m_RadioButtonMoveAsk.Checked = true;
						break;
					case GESettingsActions.EActionType.eDelete:
						m_RadioButtonMoveDeleteIT.Checked = true;
						break;
					// eMove has no button, so the designer default stays checked; that default is
					// the date-based replace option. Saving with OK would then store eReplaceDate.
					case GESettingsActions.EActionType.eMove:
						break;
					case GESettingsActions.EActionType.eReplace:
						m_RadioButtonMoveReplace.Checked = true;
						break;
					case GESettingsActions.EActionType.eReplaceDate:
						m_RadioButtonMoveReplaceDate.Checked = true;
						break;
					case GESettingsActions.EActionType.eReplaceVersion:
						m_RadioButtonMoveReplaceVersion.Checked = true;
						break;
					case GESettingsActions.EActionType.eRename:
						m_RadioButtonMoveRename.Checked = true;
						break;
				}
			}
		}

		private void OnTabPageChanged(object sender, System.EventArgs e)
		{

		}
	}
}
