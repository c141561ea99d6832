/*
 * Lists the unused gauges supplied by a GaugeCleaner in a checkable list, lets the user pick some,
 * and then deletes or moves them while logging each result. OnLoad fills the list from
 * m_Cleaner.UnusedGauges and stores each Gauge in its row's Tag. The start handlers replace that
 * list with the checked gauges and call StartCleaning. During a run the cleaner reports through
 * the three callbacks passed in the constructor, which update the log, the progress bar and each
 * row's Status column. m_bStopPressed carries a Stop request back to the cleaner, and m_bModified
 * becomes the dialog result on close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace ZalroVia.GaugeExplorer
{
	public class DeleteMoveDialog : System.Windows.Forms.Form
	{
		#region Private data ...
		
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
		private ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper m_RW;
		private System.Windows.Forms.ProgressBar m_ProgressBar;
		private System.Windows.Forms.ImageList m_ImageListType;
		private System.Windows.Forms.ListView m_ListViewUnusedGauges;
		/// <summary>
		/// Created in the constructor with this form's callbacks; its UnusedGauges list fills the
		/// view on load and is replaced by the checked gauges before each run.
		/// </summary>
		private GaugeCleaner m_Cleaner;
		private System.Windows.Forms.Timer m_Timer;
		private System.Windows.Forms.Button m_ButtonStartDelete;
		private System.Windows.Forms.Button m_ButtonStartMove;
		private System.ComponentModel.IContainer components;
		private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewSortManager;
		private System.Windows.Forms.Panel m_Panel;
		private System.Windows.Forms.Splitter m_Splitter;
		private System.DateTime m_StartTime;

		/// <summary>
		/// Set when any delete or move starts and never cleared; OnClose turns it into
		/// DialogResult.OK, otherwise Cancel.
		/// </summary>
		private bool m_bModified = false;
		/// <summary>
		/// Cleared by each start handler and set by Stop; WhileCleaning forwards it as
		/// e.CancelOperation, and EndCleaning uses it to log "Aborted...".
		/// </summary>
		private bool m_bStopPressed = false;
		/// <summary>
		/// Splitter position as a share of the panel height, used to keep the split proportional
		/// when the form resizes; stays 0 until OnLoad measures it.
		/// </summary>
		private double m_SplittFraction = 0.0;
		private System.Windows.Forms.Panel panelBottomContainer;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonSelectAll;
		private System.Windows.Forms.Button buttonDeselectAll;
		private System.Windows.Forms.ToolTip m_ToolTip;
		
		private GaugePanelAnalyzer m_GPA = null;
		/// <summary>
		/// True only while OnResize moves the splitter, so OnSplitterMoved keeps the fraction the
		/// user chose instead of recomputing it from the rounded resize position.
		/// </summary>
		private bool m_Resizing = false;

		#endregion

		#region Initialization ...
		/// <summary>
		/// For VisualStudio designer
		/// </summary>
		public DeleteMoveDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// I don't want to forcibly create a copy of the GaugePanelAnalyzer
		/// here. I use the reference to avoid meaningless numerous copies of the
		/// GaugePanelAnalyzer object.
		/// </summary>
		/// <param name="p_GPA">Reference to the GaugePanelAnalyzer</param>
		public DeleteMoveDialog( GaugePanelAnalyzer p_GPA ) : this()
		{
			m_GPA = p_GPA;

			// listview config
			m_ListViewSortManager  = new ZalroVia.GaugeExplorer.Helper.ListViewSortManager
				(this.m_ListViewUnusedGauges,
				new System.Type[] {typeof(ZalroVia.GaugeExplorer.Helper.ListViewTextSort),
									typeof(ZalroVia.GaugeExplorer.Helper.ListViewTextSort),
									typeof(ZalroVia.GaugeExplorer.Helper.ListViewTextSort),
									typeof(ZalroVia.GaugeExplorer.Helper.ListViewTextSort)});

			// The cleaner receives this form and three callbacks through which a run reports its
			// start, each processed gauge and its end.
			m_Cleaner = new GaugeCleaner(this, m_GPA, 
				new ZalroVia.GaugeExplorer.Helper.GuiInformationServices(
						new ZalroVia.GaugeExplorer.Helper.GuiInformationServices.BeginWorkingDelegate(BeginCleaning),
						new ZalroVia.GaugeExplorer.Helper.GuiInformationServices.EndWorkingDelegate(EndCleaning),
						new ZalroVia.GaugeExplorer.Helper.GuiInformationServices.WhileWorkingDelegate(WhileCleaning))
				);
		}
		#endregion

		#region Callbacks of GuiInfoServices
		/// <summary>
		/// Adds a red abort note if Stop was pressed, logs the end time and the span since
		/// m_StartTime, then re-enables Close, Options and the bulk check buttons. The start
		/// buttons stay disabled until UpdateInfo runs again after a check change.
		/// </summary>
		private void EndCleaning(object sender, ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			if (m_bStopPressed)
			{
				m_RW.NewLine(2);
				m_RW.Color = Color.Red;
				m_RW.Append("Aborted...");
			}

			m_RW.NewLine();
			DateTime EndTime = DateTime.Now;
			m_RW.Append("End Cleaning on " + 
				EndTime.ToShortDateString() + " " +
				EndTime.ToShortTimeString());

			// For example, a start at 10:00:00 and an end at 10:02:30 give an elapsed time of
			// 00:02:30.
			TimeSpan elapsed = EndTime - m_StartTime;

			m_RW.NewLine();
			m_RW.Append("Elapsed Time is " + elapsed.ToString() );

			this.m_ButtonStop.Enabled = false;
			this.m_ButtonClose.Enabled = true;
			this.m_ButtonOptions.Enabled = true;
			this.buttonSelectAll.Enabled = true;
			this.buttonDeselectAll.Enabled = true;
		}

		/// <summary>
		/// A cleaning operation starts: reset the log and the progressbar
		/// and remember the start time.
		/// </summary>
		/// <param name="sender">The sender of the request.</param>
		/// <param name="e">with the progress information</param>
		private void BeginCleaning(object sender, ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			// lets clear
			m_RW.Clear();

			// set progressbar
			m_ProgressBar.Minimum = e.Progress.Min;
			m_ProgressBar.Maximum = e.Progress.Max;
			m_ProgressBar.Value = e.Progress.Value;

			// calculate elapsed time
			m_StartTime = DateTime.Now;
			m_RW.Append("Start Cleaning on " + 
				m_StartTime.ToShortDateString() + " " +
				m_StartTime.ToShortTimeString());

			m_RW.NewLine();
			// These stay disabled for the whole run, until EndCleaning re-enables them.
			this.buttonSelectAll.Enabled = false;
			this.buttonDeselectAll.Enabled = false;
		}

		/// <summary>
		/// Handles one processed gauge. e.Object is cast to Gauge and its row is found by tag.
		/// Either e.Message2 or the exception message goes to the log and to the Status column.
		/// </summary>
		private void WhileCleaning(object sender, ZalroVia.GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			Gauge g = (Gauge)e.Object;
			// Rows are matched by reference to the Gauge stored in Tag by OnLoad, so the cleaner
			// must report the same objects that GetCheckedGauges gave it.
			ListViewItem item = GetLviByTag(g);

			if (e.Exception == null)
			{
				m_RW.Append(g.Key + " :  ");
				m_RW.Color = Color.DarkGreen;
				m_RW.Append(e.Message2);

				// SubItems[2] is the Status column, because the headers are added in the order
				// Name, Type, Status, Folder.
				item.SubItems[2].Text = e.Message2;
			}
			else
			{
				m_RW.Append(g.Key + " :  ");
				m_RW.Color = Color.Red;
				m_RW.Append(" Error-> " + e.Exception.Message );

				item.SubItems[2].Text = "Error!";
			}

			m_ProgressBar.Value = e.Progress.Value;
			// The Stop request reaches the cleaner through the event args of this progress report.
			e.CancelOperation = m_bStopPressed;

			m_ListViewUnusedGauges.EnsureVisible(item.Index);
			m_RW.NewLine();

			// Resets the color so the next gauge key is not written in this gauge's green or red
			// status color.
			m_RW.Color = Color.Navy;
			m_RW.Refresh(true);
		}
		#endregion

		/// <summary>
		/// Linear scan over all rows, comparing Tag by reference; returns null when no row holds
		/// the gauge.
		/// </summary>
		private System.Windows.Forms.ListViewItem GetLviByTag(Gauge p_Gauge)
		{
			foreach (ListViewItem item in m_ListViewUnusedGauges.Items)
				if (item.Tag == p_Gauge)
					return item;

			return null;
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
			this.panelBottomContainer = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonDeselectAll = new System.Windows.Forms.Button();
			this.buttonSelectAll = new System.Windows.Forms.Button();
			this.m_LabelInfo = new System.Windows.Forms.Label();
			this.m_RichTextBox = new System.Windows.Forms.RichTextBox();
			this.m_ButtonOptions = new System.Windows.Forms.Button();
			this.m_ButtonClose = new System.Windows.Forms.Button();
			this.m_ButtonStop = new System.Windows.Forms.Button();
			this.m_ButtonStartDelete = new System.Windows.Forms.Button();
			this.m_RW = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
			this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.m_ButtonStartMove = new System.Windows.Forms.Button();
			this.m_Panel = new System.Windows.Forms.Panel();
			this.m_Splitter = new System.Windows.Forms.Splitter();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.panelBottomContainer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.m_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_ListViewUnusedGauges);
			this.groupBox1.Controls.Add(this.panelBottomContainer);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(600, 208);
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
			this.m_ListViewUnusedGauges.Size = new System.Drawing.Size(594, 165);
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
			// panelBottomContainer
			// 
			this.panelBottomContainer.Controls.Add(this.panel1);
			this.panelBottomContainer.Controls.Add(this.m_LabelInfo);
			this.panelBottomContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomContainer.Location = new System.Drawing.Point(3, 181);
			this.panelBottomContainer.Name = "panelBottomContainer";
			this.panelBottomContainer.Size = new System.Drawing.Size(594, 24);
			this.panelBottomContainer.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonDeselectAll);
			this.panel1.Controls.Add(this.buttonSelectAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(546, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(48, 24);
			this.panel1.TabIndex = 2;
			// 
			// buttonDeselectAll
			// 
			this.buttonDeselectAll.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.buttonDeselectAll.ImageIndex = 4;
			this.buttonDeselectAll.ImageList = this.m_ImageListType;
			this.buttonDeselectAll.Location = new System.Drawing.Point(24, 1);
			this.buttonDeselectAll.Name = "buttonDeselectAll";
			this.buttonDeselectAll.Size = new System.Drawing.Size(23, 23);
			this.buttonDeselectAll.TabIndex = 1;
			this.m_ToolTip.SetToolTip(this.buttonDeselectAll, "Deselect All");
			this.buttonDeselectAll.Click += new System.EventHandler(this.OnDeselectAll);
			// 
			// buttonSelectAll
			// 
			this.buttonSelectAll.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.buttonSelectAll.ImageIndex = 5;
			this.buttonSelectAll.ImageList = this.m_ImageListType;
			this.buttonSelectAll.Location = new System.Drawing.Point(1, 1);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(23, 23);
			this.buttonSelectAll.TabIndex = 0;
			this.m_ToolTip.SetToolTip(this.buttonSelectAll, "Select All");
			this.buttonSelectAll.Click += new System.EventHandler(this.OnSelectAll);
			// 
			// m_LabelInfo
			// 
			this.m_LabelInfo.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_LabelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_LabelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_LabelInfo.ForeColor = System.Drawing.Color.Navy;
			this.m_LabelInfo.Location = new System.Drawing.Point(0, 0);
			this.m_LabelInfo.Name = "m_LabelInfo";
			this.m_LabelInfo.Size = new System.Drawing.Size(594, 24);
			this.m_LabelInfo.TabIndex = 1;
			this.m_LabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ToolTip.SetToolTip(this.m_LabelInfo, "Info about Gauges to clean and selections");
			// 
			// m_RichTextBox
			// 
			this.m_RichTextBox.BackColor = System.Drawing.Color.LemonChiffon;
			this.m_RichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_RichTextBox.ForeColor = System.Drawing.Color.Navy;
			this.m_RichTextBox.Location = new System.Drawing.Point(0, 213);
			this.m_RichTextBox.Name = "m_RichTextBox";
			this.m_RichTextBox.ReadOnly = true;
			this.m_RichTextBox.Size = new System.Drawing.Size(600, 163);
			this.m_RichTextBox.TabIndex = 2;
			this.m_RichTextBox.Text = "";
			// 
			// m_ButtonOptions
			// 
			this.m_ButtonOptions.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonOptions.ImageIndex = 3;
			this.m_ButtonOptions.ImageList = this.m_ImageListType;
			this.m_ButtonOptions.Location = new System.Drawing.Point(8, 392);
			this.m_ButtonOptions.Name = "m_ButtonOptions";
			this.m_ButtonOptions.Size = new System.Drawing.Size(88, 23);
			this.m_ButtonOptions.TabIndex = 3;
			this.m_ButtonOptions.Text = "&Options...";
			this.m_ButtonOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ToolTip.SetToolTip(this.m_ButtonOptions, "Show Options Dialog");
			this.m_ButtonOptions.Click += new System.EventHandler(this.OnOptions);
			// 
			// m_ButtonClose
			// 
			this.m_ButtonClose.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_ButtonClose.Location = new System.Drawing.Point(528, 392);
			this.m_ButtonClose.Name = "m_ButtonClose";
			this.m_ButtonClose.TabIndex = 4;
			this.m_ButtonClose.Text = "Close";
			this.m_ToolTip.SetToolTip(this.m_ButtonClose, "Close this dialog");
			this.m_ButtonClose.Click += new System.EventHandler(this.OnClose);
			// 
			// m_ButtonStop
			// 
			this.m_ButtonStop.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStop.Image")));
			this.m_ButtonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStop.Location = new System.Drawing.Point(320, 392);
			this.m_ButtonStop.Name = "m_ButtonStop";
			this.m_ButtonStop.Size = new System.Drawing.Size(56, 23);
			this.m_ButtonStop.TabIndex = 5;
			this.m_ButtonStop.Text = "&Stop";
			this.m_ButtonStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ToolTip.SetToolTip(this.m_ButtonStop, "Aborts a cleaning operation");
			this.m_ButtonStop.Click += new System.EventHandler(this.OnStop);
			// 
			// m_ButtonStartDelete
			// 
			this.m_ButtonStartDelete.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStartDelete.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStartDelete.Image")));
			this.m_ButtonStartDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStartDelete.Location = new System.Drawing.Point(112, 392);
			this.m_ButtonStartDelete.Name = "m_ButtonStartDelete";
			this.m_ButtonStartDelete.Size = new System.Drawing.Size(96, 23);
			this.m_ButtonStartDelete.TabIndex = 6;
			this.m_ButtonStartDelete.Text = "Start &Delete";
			this.m_ButtonStartDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ToolTip.SetToolTip(this.m_ButtonStartDelete, "Start Cleaning with Delete");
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
			this.m_ProgressBar.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_ProgressBar.Location = new System.Drawing.Point(384, 395);
			this.m_ProgressBar.Name = "m_ProgressBar";
			this.m_ProgressBar.Size = new System.Drawing.Size(128, 16);
			this.m_ProgressBar.TabIndex = 7;
			this.m_ToolTip.SetToolTip(this.m_ProgressBar, "Progress of the cleaning process");
			this.m_ProgressBar.Value = 20;
			// 
			// m_Timer
			// 
			this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
			// 
			// m_ButtonStartMove
			// 
			this.m_ButtonStartMove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonStartMove.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonStartMove.Image")));
			this.m_ButtonStartMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonStartMove.Location = new System.Drawing.Point(216, 392);
			this.m_ButtonStartMove.Name = "m_ButtonStartMove";
			this.m_ButtonStartMove.Size = new System.Drawing.Size(96, 23);
			this.m_ButtonStartMove.TabIndex = 8;
			this.m_ButtonStartMove.Text = "Start &Move";
			this.m_ButtonStartMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ToolTip.SetToolTip(this.m_ButtonStartMove, "Start Cleaning with Move");
			this.m_ButtonStartMove.Click += new System.EventHandler(this.OnStartMove);
			// 
			// m_Panel
			// 
			this.m_Panel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_Panel.Controls.Add(this.m_RichTextBox);
			this.m_Panel.Controls.Add(this.m_Splitter);
			this.m_Panel.Controls.Add(this.groupBox1);
			this.m_Panel.Location = new System.Drawing.Point(8, 8);
			this.m_Panel.Name = "m_Panel";
			this.m_Panel.Size = new System.Drawing.Size(600, 376);
			this.m_Panel.TabIndex = 9;
			// 
			// m_Splitter
			// 
			this.m_Splitter.BackColor = System.Drawing.Color.DimGray;
			this.m_Splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_Splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_Splitter.Location = new System.Drawing.Point(0, 208);
			this.m_Splitter.Name = "m_Splitter";
			this.m_Splitter.Size = new System.Drawing.Size(600, 5);
			this.m_Splitter.TabIndex = 1;
			this.m_Splitter.TabStop = false;
			this.m_Splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
			// 
			// DeleteMoveDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 421);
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
			this.panelBottomContainer.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.m_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Measures the designer split before any resize; a splitter at 208 in a panel 376 high
			// gives about 0.553.
			m_SplittFraction = (double)m_Splitter.SplitPosition / m_Panel.Size.Height;

			// Start buttons stay off until UpdateInfo sees a checked row, and the designer's
			// progress value of 20 is cleared.
			m_ButtonStartDelete.Enabled = false;
			m_ButtonStartMove.Enabled = false;
			m_ButtonStop.Enabled = false;
			m_ProgressBar.Value = 0;

			// With no analyzer or no gauges, the list stays empty and neither the prompt nor the
			// count label is set.
			if (m_GPA == null || m_GPA.GaugeCollection.Gauges.Count == 0)
				return;

			m_ListViewUnusedGauges.Items.Clear();
			m_ListViewUnusedGauges.Refresh();
			m_ListViewUnusedGauges.BeginUpdate();

			// Only gauge files, cabinet files and XML folders get a row, with images 0, 1 and 2;
			// any other type is skipped by the continue.
			foreach (Gauge g in m_Cleaner.UnusedGauges)
			{   
				// Columns are key, type text, an empty status that WhileCleaning fills in, and the
				// folder part of the gauge's path.
				string[] item = new string[4] {g.Key, g.GaugeTypeString, "", 
					ZalroVia.GaugeExplorer.Helper.FileOperations.GetDirname(g.Path)};

				ListViewItem lvi = new ListViewItem(item);
				if (g.GaugeType == EGaugeType.eGaugefile)
				{
					lvi.ImageIndex = 0;
				}
				else if (g.GaugeType == EGaugeType.eCabinetfile)
				{
					lvi.ImageIndex = 1;
				}
				else if (g.GaugeType == EGaugeType.eXMLFolder)
				{
					lvi.ImageIndex = 2;
				}
				else continue;

				lvi.Tag = g;
				lvi.Checked = false;
				m_ListViewUnusedGauges.Items.Add(lvi);
			}

			// A width of -1 sizes the Name and Folder columns to their longest item.
			m_ListViewUnusedGauges.Columns[0].Width=-1;
			m_ListViewUnusedGauges.Columns[3].Width=-1;

			m_ListViewUnusedGauges.EndUpdate();

			m_RW.Clear();
			m_RW.Bold = true;
			m_RW.Color = Color.Maroon;
			m_RW.Append("Please select / check at least 1 gauge to clean!");

			UpdateInfo(); // to update count info

			return;
		}

		/// <summary>
		/// Update info about count of checked/selected gauges to clean
		/// </summary>
		private void UpdateInfo()
		{
			int count = m_ListViewUnusedGauges.Items.Count;
			int countChecked = m_ListViewUnusedGauges.CheckedItems.Count;

			// For example, 12 rows with 3 checked give "(12/3) Total of 12 Gauges to delete. 3 are
			// selected".
			m_LabelInfo.Text = "(" + count.ToString() + "/" + countChecked.ToString()
				+ ") Total of " + count.ToString() + " Gauges to delete. " + countChecked.ToString()
				+ " are selected";

			if (m_ListViewUnusedGauges.CheckedItems.Count > 0)
			{
				this.m_ButtonStartDelete.Enabled = true;
				m_ToolTip.SetToolTip(this.m_ButtonStartDelete, "Start Cleaning with Delete");
				this.m_ButtonStartMove.Enabled = true;
				m_ToolTip.SetToolTip(m_ButtonStartMove, "Start Cleaning with Move");
			}
			else
			{
				this.m_ButtonStartDelete.Enabled = false;
				m_ToolTip.SetToolTip(this.m_ButtonStartDelete, "There are no gauges selected/checked for Delete");
				this.m_ButtonStartMove.Enabled = false;
				m_ToolTip.SetToolTip(m_ButtonStartMove, "There are no gauges selected/checked for Move");
			}
		
		}

		private void OnOptions(object sender, System.EventArgs e)
		{
			// Opens the settings modally in its move/delete view and disposes it when it closes.
			SettingsDialog sd = new SettingsDialog();
			sd.SettingView = SettingsDialog.ESettingView.eMoveDelete;
			sd.ShowDialog(this);
			sd.Dispose();

			// keep it open
			DialogResult = DialogResult.None;
		}

		private void OnStop(object sender, System.EventArgs e)
		{
			m_bStopPressed = true;
		}

		private void OnClose(object sender, System.EventArgs e)
		{
			// Tells the caller whether any run was started in this dialog.
			DialogResult = m_bModified ? DialogResult.OK : DialogResult.Cancel;
			Close();
		}

		private void OnListViewCLicked(object sender, System.EventArgs e)
		{
			UpdateInfo();
		}

		/// <summary>
		/// ItemCheck fires before the row's Checked state changes, so CheckedItems still holds the
		/// old count here. The timer defers UpdateInfo until the new state is in place.
		/// </summary>
		private void OnItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// don't update now, because it's too early...
			this.m_Timer.Enabled = true;
		}

		private void OnTimerTick(object sender, System.EventArgs e)
		{
			// Stopping the timer first makes each enable lead to one update, and several checks
			// made before a tick share that one update.
			m_Timer.Enabled = false;
			UpdateInfo();
		}

		/// <summary>
		/// exclude GaugeType of eOtherFormat
		/// </summary>
		/// <returns></returns>
		private ArrayList GetCheckedGauges()
		{
			ArrayList al = new ArrayList();

			foreach (ListViewItem lvi in this.m_ListViewUnusedGauges.CheckedItems)
			{
				Gauge g = (Gauge)lvi.Tag;
				if(g.GaugeType != EGaugeType.eOtherFormat)
					al.Add(g);
			}

			return al;
		}

		private void OnStartDelete(object sender, System.EventArgs e)
		{
			// Marks the dialog as modified as soon as a run starts, whether or not any gauge is
			// removed, and disables the controls that could start a second run, close the form or
			// open options.
			m_bModified = true;
			m_bStopPressed = false;
			this.m_ButtonStartDelete.Enabled = false;
			this.m_ButtonStartMove.Enabled = false;
			this.m_ButtonStop.Enabled = true;
			this.m_ButtonClose.Enabled = false;
			this.m_ButtonOptions.Enabled = false;
			m_RW.Clear();
			// Replacing the cleaner's list makes the run cover only the checked gauges.
			m_Cleaner.UnusedGauges = this.GetCheckedGauges();
			m_Cleaner.StartCleaning(GaugeCleaner.ECleaningType.eDelete);
		}

		/// <summary>
		/// Same sequence as OnStartDelete, but the run moves the gauges instead of deleting them.
		/// </summary>
		private void OnStartMove(object sender, System.EventArgs e)
		{
			m_bModified = true;
			m_bStopPressed = false;
			this.m_ButtonStartDelete.Enabled = false;
			this.m_ButtonStartMove.Enabled = false;
			this.m_ButtonStop.Enabled = true;
			this.m_ButtonClose.Enabled = false;
			this.m_ButtonOptions.Enabled = false;
			m_RW.Clear();
			m_Cleaner.UnusedGauges = this.GetCheckedGauges();
			m_Cleaner.StartCleaning(GaugeCleaner.ECleaningType.eMove);
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			m_Resizing = true;
			// The fraction is 0 before OnLoad measures it, so early resize events leave the
			// splitter alone. Otherwise 0.553 × a 476-high panel gives a split at 263.
			if (m_SplittFraction > 0)
				m_Splitter.SplitPosition = (int)(m_SplittFraction * this.m_Panel.Size.Height);

			m_Resizing = false;
		}

		private void OnSplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Stores the user's new split, e.g. 150 / 376 ≈ 0.399, which later resizes then keep.
			if (!m_Resizing)
				m_SplittFraction = (double)m_Splitter.SplitPosition / this.m_Panel.Size.Height;
		}

		private void OnSelectAll(object sender, System.EventArgs e)
		{
			// Each Checked change raises ItemCheck, so the count label and start buttons refresh
			// through the timer afterwards.
			foreach (ListViewItem lvi in m_ListViewUnusedGauges.Items)
				lvi.Checked = true;
		}

		private void OnDeselectAll(object sender, System.EventArgs e)
		{
			foreach (ListViewItem lvi in m_ListViewUnusedGauges.Items)
				lvi.Checked = false;
		}
	}
}
