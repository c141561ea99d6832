/*
 * Drives a Windows Forms browser that scans gauge files, panel files and a backup folder, then
 * shows the results across a set of tabbed list views with a detail pane below. A scan is a chain
 * of four background stages (gauges, panels, analysis, backups): each stage is queued on the
 * thread pool with a GuiInformationServices carrying an end callback, and each successful end
 * callback starts the next stage. m_CurrentScan always points at the running stage so Stop can
 * reach it, and SetStartScan/SetStopScan switch the toolbar between busy and idle. The tab
 * selection sets m_CurrentListView, which every item action, the context menu and
 * UpdateEnableState read to decide what is possible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ShellLib;

using GaugeExplorer.Helper;

namespace GaugeExplorer
{
	/// <summary>
	/// Summary description for GaugeExplorerMainForm.
	/// </summary>
	public class GaugeExplorerMainForm : System.Windows.Forms.Form
	{
		#region MenuVariablen
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ToolBar toolBar1;
		/// <summary>
		/// Shown and animated only while a scan stage runs; SetStartScan starts it and SetStopScan
		/// stops and hides it again.
		/// </summary>
		private System.Windows.Forms.BusyBar.ColorFadeBusyBar m_ColorFadeBusyBar;
		private System.Windows.Forms.StatusBar m_StatusBar;
		private System.Windows.Forms.MainMenu m_MainMenu;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonStartScan;
		private System.Windows.Forms.ImageList m_ImageList;

		private System.Windows.Forms.ColumnHeader m_ColumnHeaderName;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderType;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderUsed;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderUsedIn;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem m_MenuItemExit;
		/// <summary>
		/// Filled from GESettings.Instance in OnMainFormLoad, so it is null until the form has
		/// loaded.
		/// </summary>
		private GaugeExplorer.GESettings m_Settings;

		/// <summary>
		/// One-shot delay for auto-start scanning: OnMainFormLoad enables it, and OnTimerTick
		/// disables it before starting the scan, so it fires only once.
		/// </summary>
		private System.Windows.Forms.Timer m_Timer;
		#endregion

		#region FormVariablen
		private System.Windows.Forms.Panel m_PanelMain;
		private System.Windows.Forms.Panel m_PanelViews;
		private System.Windows.Forms.ListView m_ListViewGauges;
		private System.Windows.Forms.Panel m_PanelInfo;
		private System.Windows.Forms.TabControl m_TabControl;
		private System.Windows.Forms.TabPage m_TabPageGauges;
		private System.Windows.Forms.TabPage m_TabPagePanels;
		private System.Windows.Forms.ListView m_ListViewPanels;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderPanelFile;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderNoGauges;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderMissingGauges;
		/// <summary>
		/// Per-column sorters for the gauges list; the type array passed in the constructor must
		/// match the column count and order of m_ListViewGauges.
		/// </summary>
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewGaugesSortManager;
		private System.Windows.Forms.StatusBarPanel m_StatusBarPanelMain;
		private System.Windows.Forms.StatusBarPanel m_StatusBarPanelPanels;
		private System.Windows.Forms.StatusBarPanel m_StatusBarPanelGauges;
		private System.Windows.Forms.Splitter m_SplitterMain;
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewPanelsSortManager;
		private System.Windows.Forms.TabPage m_TabPageInfo;
		private System.Windows.Forms.RichTextBox m_RichTextBoxInfo;
		/// <summary>
		/// Writes formatted progress text into m_RichTextBoxInfo on the Info tab;
		/// InitializeComponent binds it through RichTextBoxControl.
		/// </summary>
		private GaugeExplorer.Helper.RichTextBoxWrapper m_RTB;
		private System.Windows.Forms.TabPage m_TabPageUsedGauges;
		private System.Windows.Forms.TabPage m_TabPageBackupFolder;
		private System.Windows.Forms.ListView m_ListViewUsedGauges;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ListView m_ListViewBackuped;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TabPage m_TabPageMissingGauges;
		private System.Windows.Forms.ListView m_ListViewMissingGauges;
		private System.Windows.Forms.TabPage m_TabPageUnusedGauges;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ListView m_ListViewUnusedGauges;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewUsedSortManager;
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewUnusedSortManager;
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewMissingSortManager;
		private GaugeExplorer.Helper.ListViewSortManager m_ListViewBackupSortManager;
        /// <summary>
        /// Holds the gauge, panel and backup collections that every scan stage fills and every
        /// Refill method reads; created in OnMainFormLoad, so no scan can start before the form
        /// loads.
        /// </summary>
        private GaugeExplorer.GaugePanelAnalyzer m_GaugePanelAnalyzer;
		/// <summary>
		/// Splitter position as a fraction of m_PanelMain's height, kept so OnResize can restore
		/// the same proportion; 0 means not yet measured.
		/// </summary>
		private double m_SplitterFractionalPosition = 0;

		/// <summary>
		/// List view on the selected tab, or null on the Info tab; every item action, the context
		/// menu and UpdateEnableState act on this list and not on the event sender.
		/// </summary>
		private ListView m_CurrentListView = null;
		/// <summary>
		/// Tab last reported by OnTabPageClicked.
		/// </summary>
		private TabPage m_CurrentTabPage = null;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonProperties;
		/// <summary>
		/// Set true when RescanGauges starts a scan and set false when a stage fails, is aborted,
		/// or the analysis finishes.
		/// </summary>
		bool m_Scanning = false;
		private System.Windows.Forms.ContextMenu m_ContextMenuListView;
		private System.Windows.Forms.MenuItem m_ConextMenuItemProperties;
		private System.Windows.Forms.RichTextBox m_RichTextBoxSubInfo;
		/// <summary>
		/// Writes the selected item's name, path and summary into m_RichTextBoxSubInfo in the
		/// bottom pane.
		/// </summary>
		private GaugeExplorer.Helper.RichTextBoxWrapper m_RTBSubInfo;
		private System.Windows.Forms.MenuItem m_ContextMenuItemEdit;
		private System.Windows.Forms.MenuItem m_ContextMenuItemDetails;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonEdit;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonDetails;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonFSPS;
		private System.Windows.Forms.MenuItem m_ContextMenuItemPanelEditor;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonClean;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonOptions;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonAbout;
		private System.Windows.Forms.ImageList m_ImageListState;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.MenuItem m_MenuItemOptions;
		private System.Windows.Forms.MenuItem m_MenuItemAbout;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonExit;
        private System.Windows.Forms.ImageList m_ImageListTabs;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton m_ToolBarButtonStopScan;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderCreated;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderVersion;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderCompany;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderLanguage;
		#endregion
		/// <summary>
		/// Stage currently running (a collection or the analyzer itself), set by SetStartScan and
		/// cleared by SetStopScan; OnStop calls StopScan on it.
		/// </summary>
		private ScanBase m_CurrentScan = null;
		/// <summary>
		/// True only while OnResize sets SplitPosition itself, so OnSplitterMainMoved does not
		/// recompute the fraction from a truncated pixel value.
		/// </summary>
		private bool m_SplitterSetActive = false;
		private System.Windows.Forms.MenuItem menuItem2;

		/// <summary>
		/// Builds the designer controls, attaches a sort manager to each list view, and disables
		/// the selection-dependent buttons, since no list is current yet.
		/// </summary>
		public GaugeExplorerMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Column sorters, one per column in display order: the Used and Used Panelfiles
			// columns sort as integers and Created sorts as a date, so a count of 10 sorts after 9
			// instead of before it.
			m_ListViewGaugesSortManager = new ListViewSortManager(m_ListViewGauges , new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort), 
																		 typeof(ListViewInt32Sort), typeof(ListViewInt32Sort), typeof(ListViewDateSort),typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) });
			m_ListViewPanelsSortManager = new ListViewSortManager(m_ListViewPanels , new Type[] {typeof(ListViewTextSort), typeof(ListViewInt32Sort), typeof(ListViewInt32Sort)});
			m_ListViewUsedSortManager = new ListViewSortManager(m_ListViewUsedGauges , new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort), 
																	 typeof(ListViewInt32Sort) });
			m_ListViewUnusedSortManager = new ListViewSortManager(m_ListViewUnusedGauges , new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort) });
			m_ListViewMissingSortManager = new ListViewSortManager(m_ListViewMissingGauges , new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort) });
			m_ListViewBackupSortManager = new ListViewSortManager(m_ListViewBackuped , new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort) });

			// m_CurrentListView is still null here, so this leaves Details, Edit, Properties and
			// the panel editor button disabled.
			UpdateEnableState();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On an explicit Dispose, releases the designer container, which owns the image lists,
			// the timer and both rich text wrappers.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GaugeExplorerMainForm));
            this.m_ColorFadeBusyBar = new System.Windows.Forms.BusyBar.ColorFadeBusyBar();
            this.m_StatusBar = new System.Windows.Forms.StatusBar();
            this.m_StatusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_StatusBarPanelGauges = new System.Windows.Forms.StatusBarPanel();
            this.m_StatusBarPanelPanels = new System.Windows.Forms.StatusBarPanel();
            this.m_MainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemOptions = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_PanelMain = new System.Windows.Forms.Panel();
            this.m_PanelViews = new System.Windows.Forms.Panel();
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_TabPageInfo = new System.Windows.Forms.TabPage();
            this.m_RichTextBoxInfo = new System.Windows.Forms.RichTextBox();
            this.m_TabPageUnusedGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewUnusedGauges = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.m_ContextMenuListView = new System.Windows.Forms.ContextMenu();
            this.m_ConextMenuItemProperties = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemEdit = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemPanelEditor = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemDetails = new System.Windows.Forms.MenuItem();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_ImageListState = new System.Windows.Forms.ImageList(this.components);
            this.m_TabPageBackupFolder = new System.Windows.Forms.TabPage();
            this.m_ListViewBackuped = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewGauges = new System.Windows.Forms.ListView();
            this.m_ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderUsed = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderUsedIn = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderCreated = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderCompany = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderLanguage = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageUsedGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewUsedGauges = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageMissingGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewMissingGauges = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPagePanels = new System.Windows.Forms.TabPage();
            this.m_ListViewPanels = new System.Windows.Forms.ListView();
            this.m_ColumnHeaderPanelFile = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderNoGauges = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderMissingGauges = new System.Windows.Forms.ColumnHeader();
            this.m_ImageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.m_SplitterMain = new System.Windows.Forms.Splitter();
            this.m_PanelInfo = new System.Windows.Forms.Panel();
            this.m_RichTextBoxSubInfo = new System.Windows.Forms.RichTextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.m_ToolBarButtonExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonStartScan = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonStopScan = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonDetails = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonProperties = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonEdit = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonFSPS = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonClean = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonOptions = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.m_ToolBarButtonAbout = new System.Windows.Forms.ToolBarButton();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_RTB = new GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.m_RTBSubInfo = new GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelGauges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelPanels)).BeginInit();
            this.m_PanelMain.SuspendLayout();
            this.m_PanelViews.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.m_TabPageInfo.SuspendLayout();
            this.m_TabPageUnusedGauges.SuspendLayout();
            this.m_TabPageBackupFolder.SuspendLayout();
            this.m_TabPageGauges.SuspendLayout();
            this.m_TabPageUsedGauges.SuspendLayout();
            this.m_TabPageMissingGauges.SuspendLayout();
            this.m_TabPagePanels.SuspendLayout();
            this.m_PanelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ColorFadeBusyBar
            // 
            this.m_ColorFadeBusyBar.BackColor = System.Drawing.Color.FloralWhite;
            this.m_ColorFadeBusyBar.BorderStyle3D = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.m_ColorFadeBusyBar.Color2 = System.Drawing.Color.DarkOrange;
            this.m_ColorFadeBusyBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_ColorFadeBusyBar.FadeLength = 240;
            this.m_ColorFadeBusyBar.ForeColor = System.Drawing.Color.Blue;
            this.m_ColorFadeBusyBar.Location = new System.Drawing.Point(0, 459);
            this.m_ColorFadeBusyBar.Name = "m_ColorFadeBusyBar";
            this.m_ColorFadeBusyBar.PingPong = true;
            this.m_ColorFadeBusyBar.ShowBorder = true;
            this.m_ColorFadeBusyBar.Size = new System.Drawing.Size(640, 8);
            this.m_ColorFadeBusyBar.StepSize = 5;
            this.m_ColorFadeBusyBar.StepTimeout = 5;
            this.m_ColorFadeBusyBar.TabIndex = 0;
            this.m_ColorFadeBusyBar.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.Location = new System.Drawing.Point(0, 467);
            this.m_StatusBar.Name = "m_StatusBar";
            this.m_StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.m_StatusBarPanelMain,
																						   this.m_StatusBarPanelGauges,
																						   this.m_StatusBarPanelPanels});
            this.m_StatusBar.ShowPanels = true;
            this.m_StatusBar.Size = new System.Drawing.Size(640, 22);
            this.m_StatusBar.TabIndex = 1;
            this.m_StatusBar.Text = "Idle";
            // 
            // m_StatusBarPanelMain
            // 
            this.m_StatusBarPanelMain.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.m_StatusBarPanelMain.Width = 424;
            // 
            // m_StatusBarPanelPanels
            // 
            this.m_StatusBarPanelPanels.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_MainMenu
            // 
            this.m_MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem1,
																					   this.menuItem5,
																					   this.menuItem3});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_MenuItemExit});
            this.menuItem1.Text = "&File";
            // 
            // m_MenuItemExit
            // 
            this.m_MenuItemExit.Index = 0;
            this.m_MenuItemExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.m_MenuItemExit.Text = "&Exit";
            this.m_MenuItemExit.Click += new System.EventHandler(this.OnExit);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_MenuItemOptions});
            this.menuItem5.Text = "&Extras";
            // 
            // m_MenuItemOptions
            // 
            this.m_MenuItemOptions.Index = 0;
            this.m_MenuItemOptions.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.m_MenuItemOptions.Text = "&Options";
            this.m_MenuItemOptions.Click += new System.EventHandler(this.OnOptions);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_MenuItemAbout,
																					  this.menuItem2});
            this.menuItem3.Text = "Help";
            // 
            // m_MenuItemAbout
            // 
            this.m_MenuItemAbout.Index = 0;
            this.m_MenuItemAbout.Text = "&About";
            this.m_MenuItemAbout.Click += new System.EventHandler(this.OnAbout);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "&Help";
            this.menuItem2.Click += new System.EventHandler(this.OnHelp);
            // 
            // m_PanelMain
            // 
            this.m_PanelMain.BackColor = System.Drawing.Color.Ivory;
            this.m_PanelMain.Controls.Add(this.m_PanelViews);
            this.m_PanelMain.Controls.Add(this.m_SplitterMain);
            this.m_PanelMain.Controls.Add(this.m_PanelInfo);
            this.m_PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelMain.Location = new System.Drawing.Point(0, 28);
            this.m_PanelMain.Name = "m_PanelMain";
            this.m_PanelMain.Size = new System.Drawing.Size(640, 431);
            this.m_PanelMain.TabIndex = 2;
            // 
            // m_PanelViews
            // 
            this.m_PanelViews.BackColor = System.Drawing.Color.Lavender;
            this.m_PanelViews.Controls.Add(this.m_TabControl);
            this.m_PanelViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelViews.Location = new System.Drawing.Point(0, 0);
            this.m_PanelViews.Name = "m_PanelViews";
            this.m_PanelViews.Size = new System.Drawing.Size(640, 314);
            this.m_PanelViews.TabIndex = 1;
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_TabPageInfo);
            this.m_TabControl.Controls.Add(this.m_TabPageGauges);
            this.m_TabControl.Controls.Add(this.m_TabPageUnusedGauges);
            this.m_TabControl.Controls.Add(this.m_TabPageUsedGauges);
            this.m_TabControl.Controls.Add(this.m_TabPageMissingGauges);
            this.m_TabControl.Controls.Add(this.m_TabPageBackupFolder);
            this.m_TabControl.Controls.Add(this.m_TabPagePanels);
            this.m_TabControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.HotTrack = true;
            this.m_TabControl.ImageList = this.m_ImageListTabs;
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(640, 314);
            this.m_TabControl.TabIndex = 1;
            this.m_TabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_TabPageInfo
            // 
            this.m_TabPageInfo.BackColor = System.Drawing.Color.LemonChiffon;
            this.m_TabPageInfo.Controls.Add(this.m_RichTextBoxInfo);
            this.m_TabPageInfo.ImageIndex = 0;
            this.m_TabPageInfo.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageInfo.Name = "m_TabPageInfo";
            this.m_TabPageInfo.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageInfo.TabIndex = 2;
            this.m_TabPageInfo.Text = "Info";
            this.m_TabPageInfo.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_RichTextBoxInfo
            // 
            this.m_RichTextBoxInfo.BackColor = System.Drawing.Color.LemonChiffon;
            this.m_RichTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RichTextBoxInfo.ForeColor = System.Drawing.Color.Maroon;
            this.m_RichTextBoxInfo.Location = new System.Drawing.Point(0, 0);
            this.m_RichTextBoxInfo.Name = "m_RichTextBoxInfo";
            this.m_RichTextBoxInfo.ReadOnly = true;
            this.m_RichTextBoxInfo.Size = new System.Drawing.Size(632, 287);
            this.m_RichTextBoxInfo.TabIndex = 0;
            this.m_RichTextBoxInfo.Text = "";
            // 
            // m_TabPageUnusedGauges
            // 
            this.m_TabPageUnusedGauges.Controls.Add(this.m_ListViewUnusedGauges);
            this.m_TabPageUnusedGauges.ImageIndex = 3;
            this.m_TabPageUnusedGauges.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageUnusedGauges.Name = "m_TabPageUnusedGauges";
            this.m_TabPageUnusedGauges.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageUnusedGauges.TabIndex = 6;
            this.m_TabPageUnusedGauges.Text = "Unused Gauges";
            this.m_TabPageUnusedGauges.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewUnusedGauges
            // 
            this.m_ListViewUnusedGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnHeader11,
																									 this.columnHeader12});
            this.m_ListViewUnusedGauges.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewUnusedGauges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewUnusedGauges.FullRowSelect = true;
            this.m_ListViewUnusedGauges.HideSelection = false;
            this.m_ListViewUnusedGauges.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewUnusedGauges.Name = "m_ListViewUnusedGauges";
            this.m_ListViewUnusedGauges.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewUnusedGauges.SmallImageList = this.m_ImageList;
            this.m_ListViewUnusedGauges.StateImageList = this.m_ImageListState;
            this.m_ListViewUnusedGauges.TabIndex = 2;
            this.m_ListViewUnusedGauges.View = System.Windows.Forms.View.Details;
            this.m_ListViewUnusedGauges.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewUnusedGauges.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Name";
            this.columnHeader11.Width = 150;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Type";
            this.columnHeader12.Width = 80;
            // 
            // m_ContextMenuListView
            // 
            this.m_ContextMenuListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.m_ConextMenuItemProperties,
																								   this.m_ContextMenuItemEdit,
																								   this.m_ContextMenuItemPanelEditor,
																								   this.m_ContextMenuItemDetails});
            this.m_ContextMenuListView.Popup += new System.EventHandler(this.OnContextMenuListViewPopup);
            // 
            // m_ConextMenuItemProperties
            // 
            this.m_ConextMenuItemProperties.Index = 0;
            this.m_ConextMenuItemProperties.Text = "&Properties";
            this.m_ConextMenuItemProperties.Click += new System.EventHandler(this.OnContextMenuItemPropertiesClick);
            // 
            // m_ContextMenuItemEdit
            // 
            this.m_ContextMenuItemEdit.Index = 1;
            this.m_ContextMenuItemEdit.Text = "&Edit";
            this.m_ContextMenuItemEdit.Click += new System.EventHandler(this.OnContextMenuItemEditClick);
            // 
            // m_ContextMenuItemPanelEditor
            // 
            this.m_ContextMenuItemPanelEditor.Index = 2;
            this.m_ContextMenuItemPanelEditor.Text = "P&anelEditor";
            this.m_ContextMenuItemPanelEditor.Click += new System.EventHandler(this.OnContextMenuItemPanelEditorClick);
            // 
            // m_ContextMenuItemDetails
            // 
            this.m_ContextMenuItemDetails.Index = 3;
            this.m_ContextMenuItemDetails.Text = "&Details";
            this.m_ContextMenuItemDetails.Click += new System.EventHandler(this.OnContextMenuItemDetailsClick);
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_ImageListState
            // 
            this.m_ImageListState.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ImageListState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListState.ImageStream")));
            this.m_ImageListState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_TabPageBackupFolder
            // 
            this.m_TabPageBackupFolder.Controls.Add(this.m_ListViewBackuped);
            this.m_TabPageBackupFolder.ImageIndex = 6;
            this.m_TabPageBackupFolder.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageBackupFolder.Name = "m_TabPageBackupFolder";
            this.m_TabPageBackupFolder.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageBackupFolder.TabIndex = 5;
            this.m_TabPageBackupFolder.Text = "Backuped";
            this.m_TabPageBackupFolder.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewBackuped
            // 
            this.m_ListViewBackuped.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.columnHeader5,
																								  this.columnHeader6});
            this.m_ListViewBackuped.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewBackuped.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewBackuped.FullRowSelect = true;
            this.m_ListViewBackuped.HideSelection = false;
            this.m_ListViewBackuped.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewBackuped.Name = "m_ListViewBackuped";
            this.m_ListViewBackuped.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewBackuped.SmallImageList = this.m_ImageList;
            this.m_ListViewBackuped.TabIndex = 1;
            this.m_ListViewBackuped.View = System.Windows.Forms.View.Details;
            this.m_ListViewBackuped.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewBackuped.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 150;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Type";
            this.columnHeader6.Width = 80;
            // 
            // m_TabPageGauges
            // 
            this.m_TabPageGauges.Controls.Add(this.m_ListViewGauges);
            this.m_TabPageGauges.ImageIndex = 1;
            this.m_TabPageGauges.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageGauges.Name = "m_TabPageGauges";
            this.m_TabPageGauges.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageGauges.TabIndex = 0;
            this.m_TabPageGauges.Text = "Gauges";
            this.m_TabPageGauges.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewGauges
            // 
            this.m_ListViewGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.m_ColumnHeaderName,
																								this.m_ColumnHeaderType,
																								this.m_ColumnHeaderUsed,
																								this.m_ColumnHeaderUsedIn,
																								this.m_ColumnHeaderCreated,
																								this.m_ColumnHeaderVersion,
																								this.m_ColumnHeaderCompany,
																								this.m_ColumnHeaderLanguage});
            this.m_ListViewGauges.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewGauges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewGauges.FullRowSelect = true;
            this.m_ListViewGauges.HideSelection = false;
            this.m_ListViewGauges.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewGauges.Name = "m_ListViewGauges";
            this.m_ListViewGauges.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewGauges.SmallImageList = this.m_ImageList;
            this.m_ListViewGauges.StateImageList = this.m_ImageListState;
            this.m_ListViewGauges.TabIndex = 0;
            this.m_ListViewGauges.View = System.Windows.Forms.View.Details;
            this.m_ListViewGauges.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewGauges.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // m_ColumnHeaderName
            // 
            this.m_ColumnHeaderName.Text = "Name";
            this.m_ColumnHeaderName.Width = 150;
            // 
            // m_ColumnHeaderType
            // 
            this.m_ColumnHeaderType.Text = "Type";
            this.m_ColumnHeaderType.Width = 80;
            // 
            // m_ColumnHeaderUsed
            // 
            this.m_ColumnHeaderUsed.Text = "Used";
            // 
            // m_ColumnHeaderUsedIn
            // 
            this.m_ColumnHeaderUsedIn.Text = "Used Panelfiles";
            this.m_ColumnHeaderUsedIn.Width = 200;
            // 
            // m_ColumnHeaderCreated
            // 
            this.m_ColumnHeaderCreated.Text = "Created";
            this.m_ColumnHeaderCreated.Width = 100;
            // 
            // m_ColumnHeaderVersion
            // 
            this.m_ColumnHeaderVersion.Text = "Version";
            this.m_ColumnHeaderVersion.Width = 80;
            // 
            // m_ColumnHeaderCompany
            // 
            this.m_ColumnHeaderCompany.Text = "Company";
            // 
            // m_ColumnHeaderLanguage
            // 
            this.m_ColumnHeaderLanguage.Text = "Language";
            // 
            // m_TabPageUsedGauges
            // 
            this.m_TabPageUsedGauges.Controls.Add(this.m_ListViewUsedGauges);
            this.m_TabPageUsedGauges.ImageIndex = 4;
            this.m_TabPageUsedGauges.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageUsedGauges.Name = "m_TabPageUsedGauges";
            this.m_TabPageUsedGauges.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageUsedGauges.TabIndex = 3;
            this.m_TabPageUsedGauges.Text = "Used Gauges";
            this.m_TabPageUsedGauges.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewUsedGauges
            // 
            this.m_ListViewUsedGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader1,
																								   this.columnHeader2,
																								   this.columnHeader4});
            this.m_ListViewUsedGauges.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewUsedGauges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewUsedGauges.FullRowSelect = true;
            this.m_ListViewUsedGauges.HideSelection = false;
            this.m_ListViewUsedGauges.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewUsedGauges.Name = "m_ListViewUsedGauges";
            this.m_ListViewUsedGauges.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewUsedGauges.SmallImageList = this.m_ImageList;
            this.m_ListViewUsedGauges.StateImageList = this.m_ImageListState;
            this.m_ListViewUsedGauges.TabIndex = 1;
            this.m_ListViewUsedGauges.View = System.Windows.Forms.View.Details;
            this.m_ListViewUsedGauges.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewUsedGauges.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Used Panelfiles";
            this.columnHeader4.Width = 200;
            // 
            // m_TabPageMissingGauges
            // 
            this.m_TabPageMissingGauges.Controls.Add(this.m_ListViewMissingGauges);
            this.m_TabPageMissingGauges.ImageIndex = 2;
            this.m_TabPageMissingGauges.Location = new System.Drawing.Point(4, 23);
            this.m_TabPageMissingGauges.Name = "m_TabPageMissingGauges";
            this.m_TabPageMissingGauges.Size = new System.Drawing.Size(632, 287);
            this.m_TabPageMissingGauges.TabIndex = 4;
            this.m_TabPageMissingGauges.Text = "Missing Gauges";
            this.m_TabPageMissingGauges.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewMissingGauges
            // 
            this.m_ListViewMissingGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader3,
																								   this.columnHeader7});
            this.m_ListViewMissingGauges.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewMissingGauges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewMissingGauges.FullRowSelect = true;
            this.m_ListViewMissingGauges.HideSelection = false;
            this.m_ListViewMissingGauges.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewMissingGauges.Name = "m_ListViewMissingGauges";
            this.m_ListViewMissingGauges.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewMissingGauges.SmallImageList = this.m_ImageList;
            this.m_ListViewMissingGauges.StateImageList = this.m_ImageListState;
            this.m_ListViewMissingGauges.TabIndex = 1;
            this.m_ListViewMissingGauges.View = System.Windows.Forms.View.Details;
            this.m_ListViewMissingGauges.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewMissingGauges.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Used Panelfiles";
            this.columnHeader7.Width = 200;
            // 
            // m_TabPagePanels
            // 
            this.m_TabPagePanels.Controls.Add(this.m_ListViewPanels);
            this.m_TabPagePanels.ImageIndex = 5;
            this.m_TabPagePanels.Location = new System.Drawing.Point(4, 23);
            this.m_TabPagePanels.Name = "m_TabPagePanels";
            this.m_TabPagePanels.Size = new System.Drawing.Size(632, 287);
            this.m_TabPagePanels.TabIndex = 1;
            this.m_TabPagePanels.Text = "Panels";
            this.m_TabPagePanels.Click += new System.EventHandler(this.OnTabPageClicked);
            // 
            // m_ListViewPanels
            // 
            this.m_ListViewPanels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.m_ColumnHeaderPanelFile,
																							   this.m_ColumnHeaderNoGauges,
																							   this.m_ColumnHeaderMissingGauges});
            this.m_ListViewPanels.ContextMenu = this.m_ContextMenuListView;
            this.m_ListViewPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ListViewPanels.FullRowSelect = true;
            this.m_ListViewPanels.HideSelection = false;
            this.m_ListViewPanels.Location = new System.Drawing.Point(0, 0);
            this.m_ListViewPanels.Name = "m_ListViewPanels";
            this.m_ListViewPanels.Size = new System.Drawing.Size(632, 287);
            this.m_ListViewPanels.SmallImageList = this.m_ImageList;
            this.m_ListViewPanels.TabIndex = 0;
            this.m_ListViewPanels.View = System.Windows.Forms.View.Details;
            this.m_ListViewPanels.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_ListViewPanels.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectionChanged);
            // 
            // m_ColumnHeaderPanelFile
            // 
            this.m_ColumnHeaderPanelFile.Text = "PanelFile";
            this.m_ColumnHeaderPanelFile.Width = 200;
            // 
            // m_ColumnHeaderNoGauges
            // 
            this.m_ColumnHeaderNoGauges.Text = "Gauges";
            this.m_ColumnHeaderNoGauges.Width = 80;
            // 
            // m_ColumnHeaderMissingGauges
            // 
            this.m_ColumnHeaderMissingGauges.Text = "Missing Gauges";
            this.m_ColumnHeaderMissingGauges.Width = 120;
            // 
            // m_ImageListTabs
            // 
            this.m_ImageListTabs.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ImageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListTabs.ImageStream")));
            this.m_ImageListTabs.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_SplitterMain
            // 
            this.m_SplitterMain.BackColor = System.Drawing.Color.Gray;
            this.m_SplitterMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_SplitterMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_SplitterMain.Location = new System.Drawing.Point(0, 314);
            this.m_SplitterMain.Name = "m_SplitterMain";
            this.m_SplitterMain.Size = new System.Drawing.Size(640, 5);
            this.m_SplitterMain.TabIndex = 2;
            this.m_SplitterMain.TabStop = false;
            this.m_SplitterMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMainMoved);
            // 
            // m_PanelInfo
            // 
            this.m_PanelInfo.BackColor = System.Drawing.Color.Honeydew;
            this.m_PanelInfo.Controls.Add(this.m_RichTextBoxSubInfo);
            this.m_PanelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PanelInfo.Location = new System.Drawing.Point(0, 319);
            this.m_PanelInfo.Name = "m_PanelInfo";
            this.m_PanelInfo.Size = new System.Drawing.Size(640, 112);
            this.m_PanelInfo.TabIndex = 0;
            // 
            // m_RichTextBoxSubInfo
            // 
            this.m_RichTextBoxSubInfo.BackColor = System.Drawing.Color.MintCream;
            this.m_RichTextBoxSubInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RichTextBoxSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_RichTextBoxSubInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.m_RichTextBoxSubInfo.Location = new System.Drawing.Point(0, 0);
            this.m_RichTextBoxSubInfo.Name = "m_RichTextBoxSubInfo";
            this.m_RichTextBoxSubInfo.ReadOnly = true;
            this.m_RichTextBoxSubInfo.Size = new System.Drawing.Size(640, 112);
            this.m_RichTextBoxSubInfo.TabIndex = 0;
            this.m_RichTextBoxSubInfo.Text = "";
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.m_ToolBarButtonExit,
																						this.toolBarButton5,
																						this.m_ToolBarButtonStartScan,
																						this.m_ToolBarButtonStopScan,
																						this.toolBarButton1,
																						this.m_ToolBarButtonDetails,
																						this.m_ToolBarButtonProperties,
																						this.m_ToolBarButtonEdit,
																						this.m_ToolBarButtonFSPS,
																						this.toolBarButton2,
																						this.m_ToolBarButtonClean,
																						this.toolBarButton3,
																						this.m_ToolBarButtonOptions,
																						this.toolBarButton4,
																						this.m_ToolBarButtonAbout});
            this.toolBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.m_ImageList;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(640, 28);
            this.toolBar1.TabIndex = 3;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolbarButtonClick);
            // 
            // m_ToolBarButtonExit
            // 
            this.m_ToolBarButtonExit.ImageIndex = 29;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // m_ToolBarButtonStartScan
            // 
            this.m_ToolBarButtonStartScan.ImageIndex = 12;
            this.m_ToolBarButtonStartScan.ToolTipText = "Start Scanning";
            // 
            // m_ToolBarButtonStopScan
            // 
            this.m_ToolBarButtonStopScan.Enabled = false;
            this.m_ToolBarButtonStopScan.ImageIndex = 25;
            this.m_ToolBarButtonStopScan.ToolTipText = "Stop Scanning";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // m_ToolBarButtonDetails
            // 
            this.m_ToolBarButtonDetails.ImageIndex = 26;
            this.m_ToolBarButtonDetails.ToolTipText = "Show Details";
            // 
            // m_ToolBarButtonProperties
            // 
            this.m_ToolBarButtonProperties.ImageIndex = 6;
            this.m_ToolBarButtonProperties.ToolTipText = "Show File Properties";
            // 
            // m_ToolBarButtonEdit
            // 
            this.m_ToolBarButtonEdit.ImageIndex = 21;
            this.m_ToolBarButtonEdit.ToolTipText = "Open File with texteditor";
            // 
            // m_ToolBarButtonFSPS
            // 
            this.m_ToolBarButtonFSPS.ImageIndex = 8;
            this.m_ToolBarButtonFSPS.ToolTipText = "Open File with Paneleditor";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // m_ToolBarButtonClean
            // 
            this.m_ToolBarButtonClean.ImageIndex = 0;
            this.m_ToolBarButtonClean.ToolTipText = "Start Cleaning (deleting, moving)";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // m_ToolBarButtonOptions
            // 
            this.m_ToolBarButtonOptions.ImageIndex = 11;
            this.m_ToolBarButtonOptions.ToolTipText = "Options";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // m_ToolBarButtonAbout
            // 
            this.m_ToolBarButtonAbout.ImageIndex = 27;
            this.m_ToolBarButtonAbout.ToolTipText = "About";
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 500;
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // m_RTB
            // 
            this.m_RTB.Bold = false;
            this.m_RTB.Color = System.Drawing.Color.Maroon;
            this.m_RTB.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_RTB.Indent = 0;
            this.m_RTB.RichTextBoxControl = this.m_RichTextBoxInfo;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Name";
            this.columnHeader8.Width = 150;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Type";
            this.columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Used Panelfiles";
            this.columnHeader10.Width = 200;
            // 
            // m_RTBSubInfo
            // 
            this.m_RTBSubInfo.Bold = false;
            this.m_RTBSubInfo.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.m_RTBSubInfo.Font = null;
            this.m_RTBSubInfo.Indent = 0;
            this.m_RTBSubInfo.RichTextBoxControl = this.m_RichTextBoxSubInfo;
            // 
            // GaugeExplorerMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(640, 489);
            this.Controls.Add(this.m_PanelMain);
            this.Controls.Add(this.m_ColorFadeBusyBar);
            this.Controls.Add(this.m_StatusBar);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.m_MainMenu;
            this.Name = "GaugeExplorerMainForm";
            this.Text = "GaugeExplorer";
            this.Resize += new System.EventHandler(this.OnResize);
            this.Load += new System.EventHandler(this.OnMainFormLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelGauges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelPanels)).EndInit();
            this.m_PanelMain.ResumeLayout(false);
            this.m_PanelViews.ResumeLayout(false);
            this.m_TabControl.ResumeLayout(false);
            this.m_TabPageInfo.ResumeLayout(false);
            this.m_TabPageUnusedGauges.ResumeLayout(false);
            this.m_TabPageBackupFolder.ResumeLayout(false);
            this.m_TabPageGauges.ResumeLayout(false);
            this.m_TabPageUsedGauges.ResumeLayout(false);
            this.m_TabPageMissingGauges.ResumeLayout(false);
            this.m_TabPagePanels.ResumeLayout(false);
            this.m_PanelInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this STA thread until the main form closes.
			Application.Run(new GaugeExplorerMainForm());
		}

		/// <summary>
		/// Must run before any scan, because it creates m_GaugePanelAnalyzer, which every scan
		/// stage and refill uses.
		/// </summary>
		private void OnMainFormLoad(object sender, System.EventArgs e)
		{
			m_Settings = GESettings.Instance;
			m_ColorFadeBusyBar.Visible = false;
			m_GaugePanelAnalyzer = new GaugeExplorer.GaugePanelAnalyzer();
			// Records the designer's starting split as a fraction; for example, a position of 112
			// in a 431-pixel panel gives about 0.26, which OnResize then keeps.
			m_SplitterFractionalPosition = ((double)m_SplitterMain.SplitPosition) / ((double)this.m_PanelMain.Size.Height);
			// Scanning does not start here but on the first timer tick, 500 ms later, after the
			// form has had a chance to appear.
			if (GESettings.Instance.AutoStartScanning)
			{
				m_Timer.Enabled = true;
			}
		}

		/// <summary>
		/// Toolbar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnToolbarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{		
			// Routes each toolbar button to the same handler the menus and context menu use;
			// separator buttons match no branch and only trigger the state update below.
			if (e.Button == m_ToolBarButtonStartScan)
			{
				RescanGauges();
			}
			else if (e.Button == m_ToolBarButtonProperties)
			{
				OnShowProperties();
			}
			else if (e.Button == m_ToolBarButtonEdit)
			{
				// The toolbar event args are passed on as plain EventArgs; none of these handlers
				// read them.
				OnContextMenuItemEditClick(sender, e);
			}
			else if (e.Button == m_ToolBarButtonFSPS)
			{
				OnContextMenuItemPanelEditorClick(sender, e);
			}
			else if (e.Button == m_ToolBarButtonDetails)
			{
				OnContextMenuItemDetailsClick(sender, e);
			}
			else if (e.Button == m_ToolBarButtonAbout)
			{
				OnAbout(sender, e);
			}
			else if (e.Button == m_ToolBarButtonClean)
			{
				OnStartClean(sender, e);
			}
			else if (e.Button == m_ToolBarButtonOptions)
			{
				OnOptions(sender, e);
			}
			else if (e.Button == m_ToolBarButtonExit)
			{
				OnExit(sender, e);
			}
			else if (e.Button == m_ToolBarButtonStopScan)
			{
				OnStop(sender, e);
			}

			// Runs after every button, so button states follow any change the action made, such as
			// a finished dialog.
			UpdateEnableState();
		}	 
		
		/// <summary>
		/// Opens the shell Properties sheet for the file behind the first selected item; does
		/// nothing without a current list, a selection, or a tag that implements IFsFileObject.
		/// </summary>
		private void OnShowProperties()
		{
			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					if (m_CurrentListView.SelectedItems[0].Tag != null)
					{
						if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
						{
							IFsFileObject fileInfo = (IFsFileObject)m_CurrentListView.SelectedItems[0].Tag;

							ShellApi.SHELLEXECUTEINFO info = new ShellApi.SHELLEXECUTEINFO();
							// ShellExecuteEx requires cbSize to hold the structure's own
							// marshalled size before the call.
							info.cbSize = (uint)Marshal.SizeOf(info);
							info.lpFile = fileInfo.Path;
							info.lpVerb = "properties";
							info.fMask = 0x0000000C; // SEE_MASK_INVOKEIDLIST
							info.nShow = 1; // SW_SHOWNORMAL
							// Uses the shell "properties" verb, so no program is launched; Windows
							// shows its standard file properties dialog for fileInfo.Path.
							int retVal = ShellApi.ShellExecuteEx(ref info);

						}
					}
				}
			}

		}
		private void OnExit(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Asks the running stage to stop; it is expected to finish through its end callback with
		/// Aborted set, where SetStopScan restores the idle toolbar.
		/// </summary>
		private void OnStop(object sender, System.EventArgs e)
		{
			if (m_CurrentScan != null)
			{
				m_CurrentScan.StopScan();
			}
		}

		/// <summary>
		/// Shows the settings dialog modally, then rebuilds the unused gauges list from the current
		/// gauge collection once the dialog closes.
		/// </summary>
		private void OnOptions(object sender, System.EventArgs e)
		{
			SettingsDialog dlg = new SettingsDialog();
			dlg.ShowDialog(this);
			// Runs whatever the dialog result is, including Cancel.
			RefillUnusedGaugesListView();
		}

		/// <summary>
		/// Rescan Gauges
		/// </summary>

		private void OnTimerTick(object sender, System.EventArgs e)
		{
			// Disabled first so the tick cannot repeat while the scan runs.
			m_Timer.Enabled = false;
			RescanGauges();
		}

		/// <summary>
		/// Starts a full scan: clears all six lists, shows the Info tab, then queues the gauge
		/// collection scan; EndScanGauges continues the chain with panels, analysis and backups.
		/// </summary>
		private void RescanGauges()
		{
			this.Cursor = Cursors.WaitCursor;
			m_ListViewBackuped.Items.Clear();
			m_ListViewGauges.Items.Clear();
			m_ListViewMissingGauges.Items.Clear();
			m_ListViewPanels.Items.Clear();
			m_ListViewUnusedGauges.Items.Clear();
			m_ListViewUsedGauges.Items.Clear();
			// Switching to the Info tab keeps progress text in view while the lists are empty.
			m_TabControl.SelectedTab = m_TabPageInfo;
			CleanStatusbar();
			SetStartScan("Get gauges...", m_GaugePanelAnalyzer.GaugeCollection);
			m_RTB.Clear();
			m_RTB.Color = Color.DarkRed;
			m_RTB.Bold = true;
			m_RTB.Append("Start Exploring....");
			m_RTB.Bold = false;
			m_RTB.NewLine();
			m_RTB.Color = Color.DarkBlue;
			m_RTB.Indent = 10;
			m_RTB.SetBullet(true);
			m_RTB.Append("Find all gauges started ...");
			m_RTB.Refresh();
			// Stays true until a stage fails, is aborted, or EndAnalyze finishes.
			m_Scanning = true;
			// The end callback continues the chain, and the progress callback reports status
			// messages through WriteToStatusbar.
			GaugeExplorer.Helper.GuiInformationServices info = new GaugeExplorer.Helper.GuiInformationServices(null,
				new GuiInformationServices.EndWorkingDelegate(EndScanGauges),
				new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
			// The scan runs on a thread-pool thread with info as its state object; this method
			// returns at once with the wait cursor still set.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(m_GaugePanelAnalyzer.GaugeCollection.StartScan), info);

		}

		/// <summary>
		/// Progress callback shared by all four stages; puts the stage's message in the main status
		/// panel and leaves the counts unchanged.
		/// </summary>
		private void WriteToStatusbar(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{
			UpdateStatusBar(e.Message, false);
		}

		/// <summary>
		/// End of the gauge stage; an error opens the Options dialog and stops the chain, an abort
		/// stops the chain, and success fills the gauge list and starts the panel scan.
		/// </summary>
		private void EndScanGauges(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{			
			m_RTB.Bold = true;
			m_RTB.Append(" finished");
			if (e.Exception != null)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" with Error!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				// Opens the settings dialog right after the failure, where the configured
				// locations can be changed before another scan.
				OnOptions(sender, e);
				m_Scanning = false;
			}
			else if (e.Aborted)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" Aborted!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else
			{
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				// Usage counts are not final yet; EndScanPanels and EndAnalyze call this again as
				// later stages complete.
				RefillGaugeListView();
				RescanPanels();
			}
			UpdateEnableState();
		}

		/// <summary>
		/// Rebuilds the Gauges tab from the gauge collection with eight columns; the version
		/// columns stay empty when a gauge has no FileVersionInfo.
		/// </summary>
		private void RefillGaugeListView()
		{
			m_ListViewGauges.Items.Clear();
			m_ListViewGauges.Refresh();
			m_ListViewGauges.BeginUpdate();
			foreach (Gauge gauge in m_GaugePanelAnalyzer.GaugeCollection.Gauges.Values)
			{
				string name = gauge.Name;
				// Order must match the columns and the sorter types set in the constructor: name,
				// type, use count, panel file count, last write time, then version, company and
				// language.
				string[] itemParams = new string[8]{name, gauge.GaugeTypeString, gauge.Used.ToString(), gauge.UsedPanelfiles.Count.ToString(), 
					                                      gauge.FileInfo.LastWriteTime.ToString("G"), "", "", ""};
				if (gauge.FileVersionInfo != null)
				{
					itemParams[5] = gauge.FileVersionInfo.ProductVersion;
					itemParams[6] = gauge.FileVersionInfo.CompanyName;
					itemParams[7] = gauge.FileVersionInfo.Language;
				}
				ListViewItem item = new ListViewItem(itemParams);
				if (gauge.GaugeType == EGaugeType.eGaugefile)
				{
					item.ImageIndex = 2;
				}
				else if (gauge.GaugeType == EGaugeType.eCabinetfile)
				{
					item.ImageIndex = 3;
				}
				else if (gauge.GaugeType == EGaugeType.eXMLFolder)
				{
					item.ImageIndex = 4;
				}
				else
				{
					// A gauge whose type is none of the three handled types is skipped and never
					// added to the list.
					continue;
				}
				item.Tag = gauge;
				// State image 0 marks a gauge used at least once and 1 an unused one; the Used and
				// Unused tabs reuse the same indices.
				item.StateImageIndex = (gauge.Used > 0) ? 0 : 1;
				m_ListViewGauges.Items.Add(item);
			}
			// A width of -1 makes the column fit its longest item.
			m_ListViewGauges.Columns[0].Width = -1;
			m_ListViewGauges.EndUpdate();
			UpdateEnableState();
		}

		/// <summary>
		/// Second stage: queues the panel collection scan and becomes the stage OnStop reaches;
		/// EndScanPanels receives the result.
		/// </summary>
		private void RescanPanels()
		{
			SetStartScan("Get Panels...", m_GaugePanelAnalyzer.PanelCollection);
			m_RTB.Append("Scan all panel files started ...");
			m_RTB.Refresh();
			GaugeExplorer.Helper.GuiInformationServices info = new GaugeExplorer.Helper.GuiInformationServices(null,
				new GuiInformationServices.EndWorkingDelegate(EndScanPanels),
				new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(m_GaugePanelAnalyzer.PanelCollection.StartScan), info);
			UpdateEnableState();
		}

		/// <summary>
		/// End of the panel stage; success refills the gauge list and starts the analysis, while an
		/// error or abort resets the toolbar and ends the scan.
		/// </summary>
		private void EndScanPanels(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{			
			m_RTB.Bold = true;
			m_RTB.Append(" finished");
			if (e.Exception != null)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" with Error!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else if (e.Aborted)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" Aborted!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else
			{
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				// Refills before the analysis starts, so the Gauges tab reflects the panel scan
				// while the next stage runs.
				RefillGaugeListView();
				Reanalyze();
			}
			UpdateEnableState();
		}
        
		/// <summary>
		/// Third stage: queues the analyzer's own StartScan, which works on the two collections
		/// filled by the earlier stages; EndAnalyze receives the result.
		/// </summary>
		private void Reanalyze()
		{
			if (GESettings.Instance.IgnoreStandardGauges)
			{
				// Saves and restores the writer's colour so only this note is orange and the
				// following progress text keeps the current colour.
				Color oldColor = m_RTB.Color;
				m_RTB.Color = Color.Orange;
				m_RTB.Append("Ignoring Standard Gauges");
				m_RTB.Color = oldColor;
				m_RTB.NewLine();
			}
			SetStartScan("Start Analyze...", m_GaugePanelAnalyzer);
			m_RTB.Append("Analyzing started ...");
			m_RTB.Refresh();
			
			GaugeExplorer.Helper.GuiInformationServices info = new GaugeExplorer.Helper.GuiInformationServices(null,
				new GuiInformationServices.EndWorkingDelegate(EndAnalyze),
				new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(m_GaugePanelAnalyzer.StartScan), info);
			UpdateEnableState();
		}

		/// <summary>
		/// End of the analysis; on success it fills all five result lists, writes a summary of
		/// counts from the analyzer and starts the backup folder scan.
		/// </summary>
		private void EndAnalyze(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{	
			// The cursor is reset here on every outcome, before the backup stage runs, so the wait
			// cursor is not shown during the backup scan.
			this.Cursor = Cursors.Default;
			m_RTB.Bold = true;
			m_RTB.Append(" finished");
			if (e.Exception != null)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" with Error!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else if (e.Aborted)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" Aborted!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else
			{
				m_RTB.Bold = false;
				m_RTB.NewLine();
				// Ends the bulleted progress list, so the summary that follows starts unindented
				// and unbulleted.
				m_RTB.SetBullet(false);
				m_RTB.NewLine();
				RefillGaugeListView();
				RefillPanelListView();
				RefillUsedGaugesListView();
				RefillUnusedGaugesListView();
				RefillMissingGaugesListView();
							    
				m_RTB.Indent = 0;
				m_RTB.Color = Color.DarkGreen;
				m_RTB.Append("Summary:");
				m_RTB.NewLine();
				m_RTB.Indent = 10;
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.GaugeCollection.Gauges.Count.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" gauges found");
				m_RTB.NewLine();
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.MaxUsedGauges.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" used gauges, where ");
				m_RTB.Append(this.m_GaugePanelAnalyzer.MaxUsedStandardGauges.ToString());
				m_RTB.Append(" are Standardgauges");
				m_RTB.NewLine();
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.MaxUnusedGauges.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" unused gauges, where ");
				m_RTB.Append(this.m_GaugePanelAnalyzer.MaxUnusedStandardGauges.ToString());
				m_RTB.Append(" are Standardgauges");
				m_RTB.NewLine();
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.MaxMissingGauges.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" missing gauges");
				m_RTB.NewLine();
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.PanelCollection.Panels.Count.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" panel files found");
				m_RTB.NewLine();
				m_RTB.Refresh();
				// m_Scanning becomes false right after this, although the backup stage is still
				// running and the toolbar stays busy until EndScanBackups.
				ReScanBackups();
				m_Scanning = false;
			}
			UpdateEnableState();
		}

		/// <summary>
		/// Last stage: queues the backup collection scan; the folder comes from
		/// m_Settings.BackupFolder, which is written to the progress text.
		/// </summary>
		private void ReScanBackups()
		{
			SetStartScan("Start scanning backup folder...", m_GaugePanelAnalyzer.BackupGaugeCollection);	
			m_RTB.NewLine();
			m_RTB.Color = Color.DarkBlue;
			m_RTB.Append("Start scanning backup folder " + m_Settings.BackupFolder);
			m_RTB.NewLine();
			m_RTB.Refresh();

			GaugeExplorer.Helper.GuiInformationServices info = new GaugeExplorer.Helper.GuiInformationServices(null,
				new GuiInformationServices.EndWorkingDelegate(EndScanBackups),
				new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(m_GaugePanelAnalyzer.BackupGaugeCollection.StartScan), info);
			UpdateEnableState();
		}

		/// <summary>
		/// End of the backup stage; every outcome calls SetStopScan, so this is where a full
		/// successful scan returns the toolbar to idle.
		/// </summary>
		private void EndScanBackups(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
		{		
			m_RTB.Bold = true;
			m_RTB.Append(" finished");
			if (e.Exception != null)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" with Error!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else if (e.Aborted)
			{
				m_RTB.Color = Color.Red;
				m_RTB.Append(" Aborted!!");
				m_RTB.Bold = false;
				m_RTB.NewLine();
				m_RTB.Refresh();
				SetStopScan();
				m_Scanning = false;
			}
			else
			{
				// SetStopScan runs before the refill, so the toolbar is idle again even while the
				// backup list is being filled.
				SetStopScan();
				RefillBackupGaugesListView();
				m_RTB.NewLine();
				m_RTB.Color = Color.DarkGreen;
				m_RTB.Bold = true;
				m_RTB.Append(this.m_GaugePanelAnalyzer.BackupGaugeCollection.Gauges.Count.ToString());
				m_RTB.Bold = false;
				m_RTB.Append(" gauges found in backup folder");
				m_RTB.NewLine();
				m_RTB.Refresh();
			}
			UpdateEnableState();
		}

		/// <summary>
		/// Rebuilds the Panels tab with each panel's used and missing gauge counts, then updates
		/// the status bar totals.
		/// </summary>
		private void RefillPanelListView()
		{
			m_ListViewPanels.Items.Clear();
			m_ListViewPanels.Refresh();
			m_ListViewPanels.BeginUpdate();

			foreach (Panel panel in m_GaugePanelAnalyzer.PanelCollection.Panels.Values)
			{
				string name = panel.Name;
				string[] itemParams = new string[3]{name, panel.UsedGauges.Count.ToString(), panel.MissingGauges.Count.ToString()};
				ListViewItem item = new ListViewItem(itemParams);
				item.ImageIndex = 28;
				item.Tag = panel;
				m_ListViewPanels.Items.Add(item);
			}
			m_ListViewPanels.Columns[0].Width = -1;
			m_ListViewPanels.EndUpdate();
			UpdateStatusBar(null, true);
			UpdateEnableState();
		}
					
		/// <summary>
		/// Lists only gauges with Used &gt; 0; the third column is the number of panel files that
		/// use the gauge.
		/// </summary>
		private void RefillUsedGaugesListView()
		{
			m_ListViewUsedGauges.Items.Clear();
			m_ListViewUsedGauges.Refresh();
			m_ListViewUsedGauges.BeginUpdate();
			foreach (Gauge gauge in m_GaugePanelAnalyzer.GaugeCollection.Gauges.Values)
			{
				if (gauge.Used > 0)
				{
					string name = gauge.Name;
					string[] itemParams = new string[3]{name, gauge.GaugeTypeString, gauge.UsedPanelfiles.Count.ToString()};
					ListViewItem item = new ListViewItem(itemParams);
					if (gauge.GaugeType == EGaugeType.eGaugefile)
					{
						item.ImageIndex = 2;
					}
					else if (gauge.GaugeType == EGaugeType.eCabinetfile)
					{
						item.ImageIndex = 3;
					}
					else if (gauge.GaugeType == EGaugeType.eXMLFolder)
					{
						item.ImageIndex = 4;
					}
					else
					{
						continue;
					}
					item.Tag = gauge;
					item.StateImageIndex = 0;
					m_ListViewUsedGauges.Items.Add(item);
				}
			}
			m_ListViewUsedGauges.Columns[0].Width = -1;
			m_ListViewUsedGauges.EndUpdate();
			UpdateStatusBar(null, true);
			UpdateEnableState();
		}

		/// <summary>
		/// Lists gauges with Used == 0, leaving out any that the analyzer's IsStandardGauge reports
		/// as standard.
		/// </summary>
		private void RefillUnusedGaugesListView()
		{
			m_ListViewUnusedGauges.Items.Clear();
			m_ListViewUnusedGauges.Refresh();
			m_ListViewUnusedGauges.BeginUpdate();
			foreach (Gauge gauge in m_GaugePanelAnalyzer.GaugeCollection.Gauges.Values)
			{
				// Both conditions must hold, so an unused standard gauge is left out while a used
				// one belongs to the Used tab instead.
				if (gauge.Used == 0 && !m_GaugePanelAnalyzer.IsStandardGauge(gauge))
				{
					string name = gauge.Name;
					string[] itemParams = new string[2]{name, gauge.GaugeTypeString};
					ListViewItem item = new ListViewItem(itemParams);
					if (gauge.GaugeType == EGaugeType.eGaugefile)
					{
						item.ImageIndex = 2;
					}
					else if (gauge.GaugeType == EGaugeType.eCabinetfile)
					{
						item.ImageIndex = 3;
					}
					else if (gauge.GaugeType == EGaugeType.eXMLFolder)
					{
						item.ImageIndex = 4;
					}
					else
					{
						continue;
					}
					item.Tag = gauge;
					item.StateImageIndex = 1;
					m_ListViewUnusedGauges.Items.Add(item);
				}
			}
			m_ListViewUnusedGauges.Columns[0].Width = -1;
			m_ListViewUnusedGauges.EndUpdate();
			UpdateStatusBar(null, true);
			UpdateEnableState();

		}

		/// <summary>
		/// Rebuilds the Backuped tab from the backup collection; it sets no state images, and
		/// gauges of unhandled types are skipped as in the other lists.
		/// </summary>
		private void RefillBackupGaugesListView()
		{
			m_ListViewBackuped.Items.Clear();
			m_ListViewBackuped.Refresh();
			m_ListViewBackuped.BeginUpdate();
			foreach (Gauge gauge in m_GaugePanelAnalyzer.BackupGaugeCollection.Gauges.Values)
			{
				string name = gauge.Name;
				string[] itemParams = new string[2]{name, gauge.GaugeTypeString};
				ListViewItem item = new ListViewItem(itemParams);
				if (gauge.GaugeType == EGaugeType.eGaugefile)
				{
					item.ImageIndex = 2;
				}
				else if (gauge.GaugeType == EGaugeType.eCabinetfile)
				{
					item.ImageIndex = 3;
				}
				else if (gauge.GaugeType == EGaugeType.eXMLFolder)
				{
					item.ImageIndex = 4;
				}
				else
				{
					continue;
				}
				item.Tag = gauge;
				m_ListViewBackuped.Items.Add(item);			
			}
			m_ListViewBackuped.Columns[0].Width = -1;
			m_ListViewBackuped.EndUpdate();
			UpdateEnableState();
		}

		/// <summary>
		/// One row per missing gauge name per panel, so a gauge missing from three panels appears
		/// three times, each time with that panel's path.
		/// </summary>
		private void RefillMissingGaugesListView()
		{
			m_ListViewMissingGauges.Items.Clear();
			m_ListViewMissingGauges.Refresh();
			m_ListViewMissingGauges.BeginUpdate();
			foreach (Panel panel in m_GaugePanelAnalyzer.PanelCollection.Panels.Values)
			{
				// The keys of MissingGauges are gauge names; no gauge object exists for them, so
				// the name is the only data shown.
				foreach (string gaugeName in panel.MissingGauges.Keys)
				{
					string[] itemParams = new string[2]{gaugeName, panel.Path};
					ListViewItem item = new ListViewItem(itemParams);
					item.ImageIndex = 2;
					item.StateImageIndex = 2;
					// The tag is the panel, not a gauge, so Details on this tab opens PanelDetails
					// for the panel that refers to the missing gauge.
					item.Tag = panel;
					m_ListViewMissingGauges.Items.Add(item);
				}
			}
			m_ListViewMissingGauges.Columns[0].Width = -1;
			m_ListViewMissingGauges.Columns[1].Width = -1;
			m_ListViewMissingGauges.EndUpdate();
			UpdateStatusBar(null, true);
			UpdateEnableState();
		}

		/// <summary>
		/// Marks p_ScanBase as the running stage for OnStop and switches the UI to busy: Options,
		/// Clean and Start are disabled, Stop is enabled, and the busy bar runs.
		/// </summary>
		private void SetStartScan(string p_Message, ScanBase p_ScanBase)
		{
			m_CurrentScan = p_ScanBase;
			m_MenuItemOptions.Enabled = false;
			m_ToolBarButtonClean.Enabled = false;
			m_ToolBarButtonOptions.Enabled = false;
			m_ToolBarButtonStartScan.Enabled = false;
			m_ToolBarButtonStopScan.Enabled = true;
			m_ColorFadeBusyBar.Visible = true;
			UpdateStatusBar(p_Message, false);
			m_ColorFadeBusyBar.Start();
		}

		/// <summary>
		/// Returns the UI to idle: resets the cursor, clears m_CurrentScan so Stop has no target,
		/// re-enables Options, Clean and Start, and hides the busy bar.
		/// </summary>
		private void SetStopScan()
		{
			this.Cursor = Cursors.Default;
			m_CurrentScan = null;
			m_MenuItemOptions.Enabled = true;
			m_ToolBarButtonClean.Enabled = true;
			m_ToolBarButtonOptions.Enabled = true;
			m_ToolBarButtonStartScan.Enabled = true;
			m_ToolBarButtonStopScan.Enabled = false;
			m_ColorFadeBusyBar.Stop();
			UpdateStatusBar(null, false);
			m_ColorFadeBusyBar.Visible = false;
		}


		/// <summary>
		/// A null message shows "Idle..."; with p_UpdateAll the gauge and panel totals are also
		/// rewritten from the collections, for example "42 gauges" and "7 panels".
		/// </summary>
		private void UpdateStatusBar(string p_Message, bool p_UpdateAll)
		{
			if (p_Message == null)
			{
				this.m_StatusBarPanelMain.Text = "Idle...";
			}
			else
			{
				this.m_StatusBarPanelMain.Text = p_Message;
			}
			if (p_UpdateAll)
			{
				this.m_StatusBarPanelGauges.Text = this.m_GaugePanelAnalyzer.GaugeCollection.Gauges.Count.ToString() + " gauges";
				this.m_StatusBarPanelPanels.Text = this.m_GaugePanelAnalyzer.PanelCollection.Panels.Count.ToString() + " panels";
			}
		}

		/// <summary>
		/// Blanks both count panels at the start of a rescan, so no totals from the previous run
		/// remain visible.
		/// </summary>
		private void CleanStatusbar()
		{
			this.m_StatusBarPanelMain.Text = "Idle...";
			this.m_StatusBarPanelGauges.Text = "";
			this.m_StatusBarPanelPanels.Text = "";
		}

		/// <summary>
		/// Reapplies the stored fraction to the new panel height; for example, 0.2599 on a
		/// 600-pixel panel gives 155 after the int cast truncates. While the fraction is 0, before
		/// OnMainFormLoad, resizes leave the splitter alone.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			if (m_SplitterFractionalPosition > 0.0)
			{
				// Setting SplitPosition raises SplitterMoved; the flag makes OnSplitterMainMoved
				// ignore that event so the fraction is not recomputed from a rounded value.
				m_SplitterSetActive = true;
				m_SplitterMain.SplitPosition = (int)(m_SplitterFractionalPosition * m_PanelMain.Size.Height);
				m_SplitterSetActive = false;
			}
		}

		/// <summary>
		/// Stores the new proportion only for moves made by the user; moves made by OnResize are
		/// ignored through m_SplitterSetActive.
		/// </summary>
		private void OnSplitterMainMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (!m_SplitterSetActive)
			{
				m_SplitterFractionalPosition = ((double)m_SplitterMain.SplitPosition) / ((double)this.m_PanelMain.Size.Height);
			}
		}

		/// <summary>
		/// Maps the selected tab to its list view, or to null for Info, and clears the detail pane
		/// because the old selection belongs to the previous tab.
		/// </summary>
		private void OnTabPageClicked(object sender, System.EventArgs e)
		{
			TabControl tabControl = (TabControl)sender;
			m_CurrentTabPage = tabControl.SelectedTab;
			// The detail pane is cleared even when a list on the new tab already has a selection;
			// it refills only on the next selection change.
			m_RTBSubInfo.Clear();
			if (m_CurrentTabPage == m_TabPageInfo)
			{
				m_CurrentListView = null;
			}
			else if (m_CurrentTabPage == m_TabPageGauges)
			{
				m_CurrentListView = m_ListViewGauges;
			}
			else if (m_CurrentTabPage == m_TabPageUsedGauges)
			{
				m_CurrentListView = m_ListViewUsedGauges;
			}
			else if (m_CurrentTabPage == m_TabPageUnusedGauges)
			{
				m_CurrentListView = m_ListViewUnusedGauges;
			}
			else if (m_CurrentTabPage == m_TabPageMissingGauges)
			{
				m_CurrentListView = m_ListViewMissingGauges;
			}
			else if (m_CurrentTabPage == m_TabPageBackupFolder)
			{
				m_CurrentListView = m_ListViewBackuped;
			}
			else if (m_CurrentTabPage == m_TabPagePanels)
			{
				m_CurrentListView = m_ListViewPanels;
			}
			else
			{
				m_CurrentListView = null;
			}		
			UpdateEnableState();
		}

		/// <summary>
		/// Context menu entry; it works like the Properties toolbar button.
		/// </summary>
		private void OnContextMenuItemPropertiesClick(object sender, System.EventArgs e)
		{
			OnShowProperties();		
		}

		/// <summary>
		/// Shows name, path and summary of the first selected item of the current list when its tag
		/// implements IFsFileObject; every other case clears the pane.
		/// </summary>
		private void OnListViewSelectionChanged(object sender, System.EventArgs e)
		{
			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					if (m_CurrentListView.SelectedItems[0].Tag != null)
					{
						if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
						{
							IFsFileObject fileInfo = (IFsFileObject)m_CurrentListView.SelectedItems[0].Tag;
							m_RTBSubInfo.Clear();
							m_RTBSubInfo.Append("Name:\t");
							m_RTBSubInfo.Bold = true;
							m_RTBSubInfo.Append(fileInfo.Name);
							m_RTBSubInfo.Bold = false;
							m_RTBSubInfo.NewLine(2);
							m_RTBSubInfo.Append("Path:\t");
							m_RTBSubInfo.Bold = true;
							m_RTBSubInfo.Append(fileInfo.Path);
							m_RTBSubInfo.Bold = false;
							m_RTBSubInfo.NewLine(2);
							m_RTBSubInfo.Append(fileInfo.Summary);
						}
						else
						{
							m_RTBSubInfo.Clear();
						}
					}
					else
					{
						m_RTBSubInfo.Clear();
					}				
				}
				else
				{
					m_RTBSubInfo.Clear();
				}
			}
			else
			{
				m_RTBSubInfo.Clear();
			}

			UpdateEnableState();
		}

		/// <summary>
		/// Resets Details, Edit, Properties and the panel editor button, then enables those that
		/// fit the current list and selection; Edit and the panel editor apply only to panel rows.
		/// </summary>
		private void UpdateEnableState()
		{
			m_ToolBarButtonDetails.Enabled = false;
			m_ToolBarButtonEdit.Enabled = false;
			m_ToolBarButtonProperties.Enabled = false;
			m_ToolBarButtonFSPS.Enabled = false;

			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					m_ToolBarButtonProperties.Enabled = true;
					if (m_CurrentListView == m_ListViewBackuped
						||
						m_CurrentListView == m_ListViewGauges
						||
						m_CurrentListView == m_ListViewMissingGauges
						||
						m_CurrentListView == m_ListViewUnusedGauges
						||
						m_CurrentListView == m_ListViewUsedGauges
						||
						m_CurrentListView == m_ListViewPanels)
					{
						m_ToolBarButtonDetails.Enabled = true;
					}
					if (m_CurrentListView == m_ListViewPanels)
					{
						m_ToolBarButtonEdit.Enabled = true;
						// The panel editor button also needs GESettings.Instance.Editor2 to be a
						// non-empty string.
						if (GaugeExplorer.GESettings.Instance.Editor2 != "")
						{
							m_ToolBarButtonFSPS.Enabled = true;
						}
					}
				}
			}
			
		}

		/// <summary>
		/// Opens the selected panel file in the text editor through CallExternals; for other lists,
		/// no selection, or a tag without IFsFileObject, it does nothing.
		/// </summary>
		private void OnContextMenuItemEditClick(object sender, System.EventArgs e)
		{
			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					if (m_CurrentListView == m_ListViewPanels)
					{
						if (m_CurrentListView.SelectedItems[0].Tag != null)
						{
							if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
							{
								IFsFileObject fileInfo = (IFsFileObject)m_CurrentListView.SelectedItems[0].Tag;
								GaugeExplorer.Helper.CallExternals.CallTextEditor(fileInfo.Path);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens GaugeDetails for rows on the four gauge-based lists and PanelDetails for the
		/// Panels and Missing Gauges lists, whose tags are panels.
		/// </summary>
		private void OnContextMenuItemDetailsClick(object sender, System.EventArgs e)
		{
			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					if (m_CurrentListView == m_ListViewBackuped
						||
						m_CurrentListView == m_ListViewGauges
						||
						m_CurrentListView == m_ListViewUnusedGauges
						||
						m_CurrentListView == m_ListViewUsedGauges)
					{
						if (m_CurrentListView.SelectedItems[0].Tag != null)
						{
							if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
							{
								// Casts the tag to Gauge after checking it is an IFsFileObject; on
								// these four lists the Refill methods tag every row with a Gauge.
								Gauge gauge = (Gauge)m_CurrentListView.SelectedItems[0].Tag;
								GaugeDetails dlg = new GaugeDetails(gauge);
								dlg.ShowDialog(this);
							}
						}
					}
					else if (m_CurrentListView == m_ListViewPanels
						||
						m_CurrentListView == m_ListViewMissingGauges)
					{
						if (m_CurrentListView.SelectedItems[0].Tag != null)
						{
							if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
							{
								Panel panel = (Panel)m_CurrentListView.SelectedItems[0].Tag;
								PanelDetails dlg = new PanelDetails(panel, m_GaugePanelAnalyzer.GaugeCollection);
								dlg.ShowDialog(this);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the context menu items each time it opens, from the current list alone; unlike
		/// UpdateEnableState it does not look at whether an item is selected.
		/// </summary>
		private void OnContextMenuListViewPopup(object sender, System.EventArgs e)
		{
			m_ConextMenuItemProperties.Enabled = false;
			m_ContextMenuItemDetails.Enabled = false;
			m_ContextMenuItemEdit.Enabled = false;
			m_ContextMenuItemPanelEditor.Enabled = false;
			if (m_CurrentListView != null)
			{
				m_ConextMenuItemProperties.Enabled = true;
				if (m_CurrentListView == m_ListViewBackuped
					||
					m_CurrentListView == m_ListViewGauges
					||
					m_CurrentListView == m_ListViewMissingGauges
					||
					m_CurrentListView == m_ListViewUnusedGauges
					||
					m_CurrentListView == m_ListViewUsedGauges
					||
					m_CurrentListView == m_ListViewPanels)
				{
					m_ContextMenuItemDetails.Enabled = true;
				}
				if (m_CurrentListView == m_ListViewPanels)
				{
					m_ContextMenuItemEdit.Enabled = true;
					if (GaugeExplorer.GESettings.Instance.Editor2 != "")
					{
						m_ContextMenuItemPanelEditor.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Opens the selected panel file through CallExternals.CallPanelEditor; it applies only to
		/// the Panels list, like Edit.
		/// </summary>
		private void OnContextMenuItemPanelEditorClick(object sender, System.EventArgs e)
		{
			if (m_CurrentListView != null)
			{
				if (m_CurrentListView.SelectedItems.Count > 0)
				{
					if (m_CurrentListView == m_ListViewPanels)
					{
						if (m_CurrentListView.SelectedItems[0].Tag != null)
						{
							if (m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
							{
								IFsFileObject fileInfo = (IFsFileObject)m_CurrentListView.SelectedItems[0].Tag;
								GaugeExplorer.Helper.CallExternals.CallPanelEditor(fileInfo.Path);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Double-clicking a row does the same as the Details command.
		/// </summary>
		private void OnListViewDoubleClick(object sender, System.EventArgs e)
		{
			OnContextMenuItemDetailsClick(sender, e);
		}

		/// <summary>
		/// Shows the About dialog modally, owned by this form.
		/// </summary>
		private void OnAbout(object sender, System.EventArgs e)
		{
			AboutDialog dlg = new AboutDialog();
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Gives the clean-up dialog the analyzer so it can work on the scanned results, then shows
		/// it modally.
		/// </summary>
		private void OnStartClean(object sender, System.EventArgs e)
		{
			DeleteMoveDialog dlg = new DeleteMoveDialog(this.m_GaugePanelAnalyzer);
			dlg.ShowDialog(this);
			// Only an OK result triggers a full rescan, so the lists match the files after the
			// deletes or moves.
			if (dlg.DialogResult == DialogResult.OK)
			{
				RescanGauges();
			}
		}

		/// <summary>
		/// Opens the help file that sits next to the executable at its table of contents.
		/// </summary>
		private void OnHelp(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\GaugeExplorer.chm",
				HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// F1 opens the same help file at its table of contents, whichever control has focus.
		/// </summary>
		private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this, System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\GaugeExplorer.chm",
				HelpNavigator.TableOfContents);
		}
	}
}
