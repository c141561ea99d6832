/*
 * Lists the gauges that a GaugeCleaner reports as unused, lets the user check which ones to delete
 * or move, and hands the checked set back to the cleaner to process. The cleaner reports through
 * three callbacks wrapped in a GuiInformationServices object: BeginCleaning resets the log and the
 * progress bar, WhileCleaning logs each gauge's result and fills its Status column, and
 * EndCleaning restores the buttons. The Stop button only sets a flag, which WhileCleaning passes
 * back to the cleaner through CancelOperation. Closing returns OK once a delete or move has been
 * started, otherwise Cancel.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GaugeExplorer
{
	/// <summary>
	/// Dialog for deleting or moving unused gauges.
	/// </summary>
	public class DeleteMoveDialog : System.Windows.Forms.Form
	{
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewSortManager;
		private System.Windows.Forms.Panel m_Panel;
		private System.Windows.Forms.Splitter m_Splitter;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label m_LabelInfo;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.RichTextBox m_RichTextBox;
		private System.Windows.Forms.Button m_ButtonOptions;
		private System.Windows.Forms.Button m_ButtonClose;
		private System.Windows.Forms.Button m_ButtonStop;
		private GaugeExplorer.Helper.RichTextBoxWrapper m_RW;
		private System.DateTime m_StartTime;
		private GaugeCleaner m_Cleaner;
		/// <summary>
		/// Set when a delete or move starts; OnClose turns it into DialogResult.OK instead of
		/// Cancel.
		/// </summary>
		private bool m_bModified = false;
		/// <summary>
		/// Cleared at each start and copied into CancelOperation on every progress callback.
		/// </summary>
		private bool m_bStopPressed = false;
		private System.Windows.Forms.ProgressBar m_ProgressBar;
		private System.Windows.Forms.ImageList m_ImageListType;
		private System.Windows.Forms.ListView m_ListViewUnusedGauges;
		private System.Windows.Forms.Timer m_Timer;
		/// <summary>
		/// Splitter position as a fraction of the panel height, so resizing keeps the proportion;
		/// while it is 0, OnResize leaves the splitter alone.
		/// </summary>
		private double m_SplittFraction = 0;
		private System.Windows.Forms.Button m_ButtonStartDelete;
		private System.Windows.Forms.Button m_ButtonStartMove;
		private GaugePanelAnalyzer m_GPA = null;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while OnResize moves the splitter, so OnSplitterMoved does not overwrite the stored
		/// fraction with the moved position.
		/// </summary>
		private bool m_Resizing = false;
		public DeleteMoveDialog()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The parameterless constructor leaves m_GPA null, so OnLoad returns before anything
		/// touches the cleaner, and the Start buttons stay disabled.
		/// </summary>
		public DeleteMoveDialog(GaugePanelAnalyzer p_GPA)
		{
			InitializeComponent();
			m_GPA = p_GPA;
			// One text sorter per list column, in the order Name, Type, Status, Folder.
			m_ListViewSortManager = new GaugeExplorer.Helper.ListViewSortManager( m_ListViewUnusedGauges, new Type[] 
																				  { typeof(GaugeExplorer.Helper.ListViewTextSort),
																					  typeof(GaugeExplorer.Helper.ListViewTextSort),
																					  typeof(GaugeExplorer.Helper.ListViewTextSort),
																					  typeof(GaugeExplorer.Helper.ListViewTextSort)});
			m_Cleaner = new GaugeCleaner(this,m_GPA,
										 new GaugeExplorer.Helper.GuiInformationServices(
										 new GaugeExplorer.Helper.GuiInformationServices.BeginWorkingDelegate(BeginCleaning),
										 new GaugeExplorer.Helper.GuiInformationServices.EndWorkingDelegate(EndCleaning),
										 new GaugeExplorer.Helper.GuiInformationServices.WhileWorkingDelegate(WhileCleaning)));
		}
		/// <summary>
		/// Reports the time elapsed since BeginCleaning stored m_StartTime and re-enables Close and
		/// Options; the Start buttons stay disabled here.
		/// </summary>
		private void EndCleaning(object sender,GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			if(m_bStopPressed)
			{
				m_RW.NewLine(2);
				m_RW.Color = Color.Red;
				m_RW.Append("Aborted...");
			}
			m_RW.NewLine();
			DateTime ts = System.DateTime.Now;
			m_RW.Append("End Cleaning on " + ts.ToShortDateString() + " " + ts.ToShortTimeString());
			TimeSpan ElapsedTime = ts - m_StartTime;
			m_RW.NewLine();
			m_RW.Append("Elapsed Time is " + ElapsedTime.ToString());
			m_ButtonStop.Enabled = false;
			m_ButtonClose.Enabled = true;
			m_ButtonOptions.Enabled = true;
		}
		private void BeginCleaning(object sender,GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			m_ProgressBar.Minimum = e.Progress.Min;
			m_ProgressBar.Maximum = e.Progress.Max;
			m_ProgressBar.Value = e.Progress.Value;
			m_RW.Clear();
			m_StartTime = System.DateTime.Now;
			m_RW.Append("Start Cleaning on " + m_StartTime.ToShortDateString() + " " + m_StartTime.ToShortTimeString());
			m_RW.NewLine();
		}
		private void WhileCleaning(object sender,GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{

			// e.Object is cast to Gauge and matched by reference to the row tagged in OnLoad.
			Gauge dg = (Gauge)e.Object;
			ListViewItem lvi = this.GetLviByTag(dg);
			if(e.Exception == null)
			{
				m_RW.Append(dg.Name + " :  ");
				m_RW.Color = Color.DarkGreen;
				m_RW.Append(e.Message2);
				// SubItems[2] is the Status column, the third header added in InitializeComponent.
				lvi.SubItems[2].Text = e.Message2;
			}
			else
			{
				m_RW.Append(dg.Name + " :  ");
				m_RW.Color = Color.Red;
				m_RW.Append(" Error-> " + e.Exception.Message);
				lvi.SubItems[2].Text = "Error!";
			}
			this.m_ProgressBar.Value = e.Progress.Value;
			// Stopping is cooperative: the flag is handed back on each progress call, so the gauge
			// in progress still finishes.
			e.CancelOperation = m_bStopPressed;
			this.m_ListViewUnusedGauges.EnsureVisible(lvi.Index);
			m_RW.NewLine();
			m_RW.Color = Color.Navy;
			m_RW.Refresh(true);
		}
		/// <summary>
		/// Linear search comparing Tag by reference; returns null when no row holds the gauge.
		/// </summary>
		private ListViewItem GetLviByTag(Gauge p_Gauge)
		{
			foreach(ListViewItem tmpLvi in m_ListViewUnusedGauges.Items)
			{
				if(tmpLvi.Tag == p_Gauge)
				{
					return tmpLvi;
				}
			}
			return null;
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeleteMoveDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_ListViewUnusedGauges = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.m_ImageListType = new System.Windows.Forms.ImageList(this.components);
			this.m_LabelInfo = new System.Windows.Forms.Label();
			this.m_RichTextBox = new System.Windows.Forms.RichTextBox();
			this.m_ButtonOptions = new System.Windows.Forms.Button();
			this.m_ButtonClose = new System.Windows.Forms.Button();
			this.m_ButtonStop = new System.Windows.Forms.Button();
			this.m_ButtonStartDelete = new System.Windows.Forms.Button();
			this.m_RW = new GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
			this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.m_ButtonStartMove = new System.Windows.Forms.Button();
			this.m_Panel = new System.Windows.Forms.Panel();
			this.m_Splitter = new System.Windows.Forms.Splitter();
			this.groupBox1.SuspendLayout();
			this.m_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_ListViewUnusedGauges);
			this.groupBox1.Controls.Add(this.m_LabelInfo);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(592, 160);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Gauges to clean";
			// 
			// m_ListViewUnusedGauges
			// 
			this.m_ListViewUnusedGauges.CheckBoxes = true;
			this.m_ListViewUnusedGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									  this.columnHeader1,
																									  this.columnHeader2,
																									  this.columnHeader4,
																									  this.columnHeader3});
			this.m_ListViewUnusedGauges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListViewUnusedGauges.FullRowSelect = true;
			this.m_ListViewUnusedGauges.Location = new System.Drawing.Point(3, 16);
			this.m_ListViewUnusedGauges.Name = "m_ListViewUnusedGauges";
			this.m_ListViewUnusedGauges.Size = new System.Drawing.Size(586, 117);
			this.m_ListViewUnusedGauges.SmallImageList = this.m_ImageListType;
			this.m_ListViewUnusedGauges.TabIndex = 0;
			this.m_ListViewUnusedGauges.View = System.Windows.Forms.View.Details;
			this.m_ListViewUnusedGauges.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Status";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Folder";
			this.columnHeader3.Width = 200;
			// 
			// m_ImageListType
			// 
			this.m_ImageListType.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ImageListType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListType.ImageStream")));
			this.m_ImageListType.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_LabelInfo
			// 
			this.m_LabelInfo.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_LabelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_LabelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_LabelInfo.ForeColor = System.Drawing.Color.Navy;
			this.m_LabelInfo.Location = new System.Drawing.Point(3, 133);
			this.m_LabelInfo.Name = "m_LabelInfo";
			this.m_LabelInfo.Size = new System.Drawing.Size(586, 24);
			this.m_LabelInfo.TabIndex = 1;
			this.m_LabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_RichTextBox
			// 
			this.m_RichTextBox.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_RichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_RichTextBox.ForeColor = System.Drawing.Color.Navy;
			this.m_RichTextBox.Location = new System.Drawing.Point(0, 165);
			this.m_RichTextBox.Name = "m_RichTextBox";
			this.m_RichTextBox.ReadOnly = true;
			this.m_RichTextBox.Size = new System.Drawing.Size(592, 163);
			this.m_RichTextBox.TabIndex = 2;
			this.m_RichTextBox.Text = "";
			// 
			// m_ButtonOptions
			// 
			this.m_ButtonOptions.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonOptions.ImageIndex = 3;
			this.m_ButtonOptions.ImageList = this.m_ImageListType;
			this.m_ButtonOptions.Location = new System.Drawing.Point(8, 344);
			this.m_ButtonOptions.Name = "m_ButtonOptions";
			this.m_ButtonOptions.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonOptions.TabIndex = 3;
			this.m_ButtonOptions.Text = "&Options...";
			this.m_ButtonOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ButtonOptions.Click += new System.EventHandler(this.OnOptions);
			// 
			// m_ButtonClose
			// 
			this.m_ButtonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_ButtonClose.Location = new System.Drawing.Point(520, 344);
			this.m_ButtonClose.Name = "m_ButtonClose";
			this.m_ButtonClose.TabIndex = 4;
			this.m_ButtonClose.Text = "Close";
			this.m_ButtonClose.Click += new System.EventHandler(this.OnClose);
			// 
			// m_ButtonStop
			// 
			this.m_ButtonStop.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStop.Image")));
			this.m_ButtonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStop.Location = new System.Drawing.Point(320, 344);
			this.m_ButtonStop.Name = "m_ButtonStop";
			this.m_ButtonStop.Size = new System.Drawing.Size(56, 23);
			this.m_ButtonStop.TabIndex = 5;
			this.m_ButtonStop.Text = "&Stop";
			this.m_ButtonStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ButtonStop.Click += new System.EventHandler(this.OnStop);
			// 
			// m_ButtonStartDelete
			// 
			this.m_ButtonStartDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStartDelete.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStartDelete.Image")));
			this.m_ButtonStartDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStartDelete.Location = new System.Drawing.Point(112, 344);
			this.m_ButtonStartDelete.Name = "m_ButtonStartDelete";
			this.m_ButtonStartDelete.Size = new System.Drawing.Size(96, 23);
			this.m_ButtonStartDelete.TabIndex = 6;
			this.m_ButtonStartDelete.Text = "Start &Delete";
			this.m_ButtonStartDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ButtonStartDelete.Click += new System.EventHandler(this.OnStartDelete);
			// 
			// m_RW
			// 
			this.m_RW.Bold = false;
			this.m_RW.Color = System.Drawing.Color.Navy;
			this.m_RW.Font = null;
			this.m_RW.Indent = 0;
			this.m_RW.RichTextBoxControl = this.m_RichTextBox;
			// 
			// m_ProgressBar 
			// 
			this.m_ProgressBar.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.m_ProgressBar.Location = new System.Drawing.Point(384, 347);
			this.m_ProgressBar.Name = "m_ProgressBar";
			this.m_ProgressBar.Size = new System.Drawing.Size(120, 16);
			this.m_ProgressBar.TabIndex = 7;
			this.m_ProgressBar.Value = 20;
			// 
			// m_Timer
			// 
			this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
			// 
			// m_ButtonStartMove
			// 
			this.m_ButtonStartMove.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStartMove.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStartMove.Image")));
			this.m_ButtonStartMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStartMove.Location = new System.Drawing.Point(216, 344);
			this.m_ButtonStartMove.Name = "m_ButtonStartMove";
			this.m_ButtonStartMove.Size = new System.Drawing.Size(96, 23);
			this.m_ButtonStartMove.TabIndex = 8;
			this.m_ButtonStartMove.Text = "Start &Move";
			this.m_ButtonStartMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ButtonStartMove.Click += new System.EventHandler(this.OnStartMove);
			// 
			// m_Panel
			// 
			this.m_Panel.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.m_Panel.Controls.Add(this.m_RichTextBox);
			this.m_Panel.Controls.Add(this.m_Splitter);
			this.m_Panel.Controls.Add(this.groupBox1);
			this.m_Panel.Location = new System.Drawing.Point(8, 8);
			this.m_Panel.Name = "m_Panel";
			this.m_Panel.Size = new System.Drawing.Size(592, 328);
			this.m_Panel.TabIndex = 9;
			// 
			// m_Splitter
			// 
			this.m_Splitter.BackColor = System.Drawing.Color.DimGray;
			this.m_Splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_Splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_Splitter.Location = new System.Drawing.Point(0, 160);
			this.m_Splitter.Name = "m_Splitter";
			this.m_Splitter.Size = new System.Drawing.Size(592, 5);
			this.m_Splitter.TabIndex = 1;
			this.m_Splitter.TabStop = false;
			this.m_Splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
			// 
			// DeleteMoveDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(608, 373);
			this.Controls.Add(this.m_Panel);
			this.Controls.Add(this.m_ButtonStartMove);
			this.Controls.Add(this.m_ProgressBar);
			this.Controls.Add(this.m_ButtonStartDelete);
			this.Controls.Add(this.m_ButtonStop);
			this.Controls.Add(this.m_ButtonClose);
			this.Controls.Add(this.m_ButtonOptions);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "DeleteMoveDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cleaning Gauges Dialog";
			this.SizeChanged += new System.EventHandler(this.OnResize);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Closed += new System.EventHandler(this.OnClose);
			this.groupBox1.ResumeLayout(false);
			this.m_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void OnLoad(object sender, System.EventArgs e)
		{
			// With the designer sizes this is 160 / 328, about 0.49.
			m_SplittFraction = ((double)m_Splitter.SplitPosition)/((double)m_Panel.Size.Height);
			m_ButtonStartDelete.Enabled = false;
			m_ButtonStartMove.Enabled = false;
			m_ButtonStop.Enabled = false;
			m_ProgressBar.Value = 0;
			// With no analyzer or no gauges, the list stays empty and both Start buttons stay
			// disabled.
			if(m_GPA == null || 
			   m_GPA.GaugeCollection.Gauges.Count == 0)
			{
				return;
			}
			m_ListViewUnusedGauges.Items.Clear ();
			m_ListViewUnusedGauges.Refresh();
			
			m_ListViewUnusedGauges.BeginUpdate ();
			ArrayList tmpGauges = m_Cleaner.UnusedGauges;
			foreach(Gauge gi in tmpGauges)
			{
				string gname = gi.Name;
				ListViewItem tmpLVI = new ListViewItem (new string[] 
				{ 	gname,
					gi.GaugeTypeString,
					"",
					GaugeExplorer.Helper.FileOperations.GetDirname(gi.Path)}
				);
		        if(gi.GaugeType == EGaugeType.eGaugefile)
				{
					tmpLVI.ImageIndex = 0;
				}
				else
				if(gi.GaugeType == EGaugeType.eCabinetfile)
				{
					tmpLVI.ImageIndex = 1;
				}
				else
				if(gi.GaugeType == EGaugeType.eXMLFolder)
				{
					tmpLVI.ImageIndex = 2;
				}
				else
				{
					// Gauges of any other type get no row, so they can never be checked or
					// processed.
					continue;
				}
				tmpLVI.Tag = gi;
				// Every listed gauge starts checked.
				tmpLVI.Checked = true;
				m_ListViewUnusedGauges.Items.Add (tmpLVI);
			}
			// A width of -1 sizes the Name and Folder columns to their longest item.
			m_ListViewUnusedGauges.Columns[0].Width = -1;
			m_ListViewUnusedGauges.Columns[3].Width = -1;
			m_ListViewUnusedGauges.EndUpdate();
			UpdateInfo();
		}
		private void UpdateInfo()
		{
			int iTotal = m_ListViewUnusedGauges.Items.Count;
			int iSelected = m_ListViewUnusedGauges.CheckedItems.Count;
			// With 12 rows and 5 checked, this reads "(12/5) Total of 12 Gauges to delete. 5 are
			// selected".
			m_LabelInfo.Text ="(" + iTotal + "/" + iSelected  + ") Total of " + iTotal + " Gauges to delete. " + iSelected + " are selected";
			// Start buttons are enabled only while at least one row is checked.
			if(m_ListViewUnusedGauges.CheckedItems.Count > 0)
			{
				m_ButtonStartDelete.Enabled = true;
				m_ButtonStartMove.Enabled = true;
			}
			else
			{
				m_ButtonStartDelete.Enabled = false;
				m_ButtonStartMove.Enabled = false;
			}
		}
		private void OnOptions(object sender, System.EventArgs e)
		{
			SettingsDialog tmpSD = new SettingsDialog();
			tmpSD.SettingView = SettingsDialog.ESettingView.eMoveDelete;
			tmpSD.ShowDialog(this);
			this.DialogResult = DialogResult.None;
		}
		private void OnStop(object sender, System.EventArgs e)
		{
			m_bStopPressed = true;
		}
		private void OnClose(object sender, System.EventArgs e)
		{
			// OK once a start was pressed, even if the run was aborted.
			this.DialogResult = (m_bModified ? System.Windows.Forms.DialogResult.OK: System.Windows.Forms.DialogResult.Cancel);
			Close();
		}
		private void OnListViewCLicked(object sender, System.EventArgs e)
		{
			UpdateInfo();
		}

		private void OnItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the checked state changes, so counting CheckedItems here
			// would be off by one; the timer defers UpdateInfo until the new state is in place.
			m_Timer.Enabled = true;
		}

		private void OnTimerTick(object sender, System.EventArgs e)
		{
			// Stopped first so that one tick handles any number of check changes made since the
			// last tick.
			m_Timer.Enabled = false;
			UpdateInfo();
		}
		private ArrayList GetCheckedGauges()
		{
			ArrayList CheckedList = new ArrayList();
			foreach(ListViewItem tmpLvi in m_ListViewUnusedGauges.CheckedItems)
			{
				Gauge tmpGauge = (Gauge)(tmpLvi.Tag);
				// Filters out eUnknown gauges, matching OnLoad, which gives them no row.
				if(tmpGauge.GaugeType != EGaugeType.eUnknown)
				{
					CheckedList.Add(tmpGauge);
				}
			}
			return CheckedList;
		}
		private void OnStartDelete(object sender, System.EventArgs e)
		{
			m_bModified = true;
			m_bStopPressed = false;
			// Everything except Stop stays locked until EndCleaning re-enables Close and Options.
			m_ButtonStartDelete.Enabled = false;
			m_ButtonStartMove.Enabled = false;
			m_ButtonStop.Enabled = true;
			m_ButtonClose.Enabled = false;
			m_ButtonOptions.Enabled = false;
			// Replaces the cleaner's list with only the checked gauges; this must happen before
			// StartCleaning so that unchecked gauges are left untouched.
			m_Cleaner.UnusedGauges = this.GetCheckedGauges();
			m_Cleaner.StartCleaning(GaugeCleaner.ECleaningType.eDelete); 
		}

		private void OnStartMove(object sender, System.EventArgs e)
		{
			m_bModified = true;
			m_bStopPressed = false;
			m_ButtonStartDelete.Enabled = false;
			m_ButtonStartMove.Enabled = false;
			m_ButtonStop.Enabled = true;
			m_ButtonClose.Enabled = false;
			m_ButtonOptions.Enabled = false;
			// Same hand-over as OnStartDelete; only the cleaning type differs.
			m_Cleaner.UnusedGauges = this.GetCheckedGauges();
			m_Cleaner.StartCleaning(GaugeCleaner.ECleaningType.eMove); 
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			m_Resizing = true;
			if(m_SplittFraction > 0)
			{
				// For example, a fraction of 0.5 with a 400-pixel panel puts the splitter at 200;
				// the cast truncates any remainder.
				m_Splitter.SplitPosition = (int)(m_SplittFraction * m_Panel.Size.Height);
			}
			m_Resizing = false;
		}

		private void OnSplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if(m_Resizing == false)
			{
				// Only user drags reach this branch, so a drag stores the new proportion used by
				// later resizes.
				m_SplittFraction = ((double)m_Splitter.SplitPosition)/((double)m_Panel.Size.Height);
			}
		}
	}
}
