/*
 * Runs the main window of a tool that scans gauge files, panel files and a backup folder, then
 * shows the results in tabbed list views. A scan is a chain of background steps: gauges, then
 * panels, then analysis, then the backup folder. Each step is queued on the thread pool with a
 * GuiInformationServices object. That object carries a progress callback and an end callback, and
 * each end callback starts the next step on success. SetStartScan and SetStopScan switch the
 * toolbar and menu between the busy and idle states, and record which step the Stop command acts
 * on. m_CurrentListView follows the selected tab, and it decides which selection commands
 * UpdateEnableState and the context menu enable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ZalroVia.GaugeExplorer.Helper;
using System.Runtime.InteropServices;
using ShellLib;



namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// Owns every control, the analyzer holding the scan results, and the state of the scan chain.
	/// Every handler below reads or updates that shared state.
	/// </summary>
	public class GaugeExplorerMainForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.ToolBar toolBar1;
        /// <summary>
        /// Visible only between SetStartScan and SetStopScan. OnMainFormLoad hides it, so it does
        /// not show before the first scan.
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
        /// Assigned from GESettings.Instance in OnMainFormLoad. Here it is read only for the backup
        /// folder path, and it is still null before Load runs.
        /// </summary>
        private GESettings m_Settings;
        /// <summary>
        /// Set to a 500 ms interval by the designer. OnMainFormLoad enables it when auto-start is
        /// on, and the first tick disables it again, so it starts exactly one scan.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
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
        /// Each sort manager takes a list view and one comparer type per column. The order of the
        /// types must match the column order set in InitializeComponent, or a column is sorted with
        /// the wrong comparer.
        /// </summary>
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewGaugesSortManager;
        private System.Windows.Forms.StatusBarPanel m_StatusBarPanelMain;
        private System.Windows.Forms.StatusBarPanel m_StatusBarPanelPanels;
        private System.Windows.Forms.StatusBarPanel m_StatusBarPanelGauges;
        private System.Windows.Forms.Splitter m_SplitterMain;
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewPanelsSortManager;
        private System.Windows.Forms.TabPage m_TabPageInfo;
        private System.Windows.Forms.RichTextBox m_RichTextBoxInfo;
        /// <summary>
        /// Writes the tagged progress log into the rich text box on the Info tab. WriteToStatusbar
        /// and the end callbacks append to it in the order the steps finish.
        /// </summary>
        private ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper m_RTB;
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
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewUsedSortManager;
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewUnusedSortManager;
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewMissingSortManager;
        private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewBackupSortManager;
        /// <summary>
        /// Holds the gauge, panel and backup collections that every Refill method reads. The
        /// analyzer is itself a ScanBase, so Reanalyze can run it as a step and the Stop command
        /// can stop it. It is created in OnMainFormLoad, not in the constructor.
        /// </summary>
        private GaugePanelAnalyzer m_GaugePanelAnalyzer;
        private System.Windows.Forms.ToolBarButton m_ToolBarButtonProperties;
        /// <summary>
        /// Height of the lower info area as a fraction of the main panel, so the split keeps its
        /// proportion when the window is resized. For example, a split position of 112 in a panel
        /// 431 high gives about 0.26. It stays 0 until OnMainFormLoad sets it, and OnResize does
        /// nothing while it is 0.
        /// </summary>
        private double m_SplitterFractionalPosition;
        /// <summary>
        /// currently activ Listview for the properties handling
        /// </summary>
        private System.Windows.Forms.ListView m_CurrentListView;
        /// <summary>
        /// Shared by all six list views. Its items are enabled in OnContextMenuListViewPopup each
        /// time it opens, not by UpdateEnableState.
        /// </summary>
        private System.Windows.Forms.ContextMenu m_ContextMenuListView;
        private System.Windows.Forms.MenuItem m_ConextMenuItemProperties;
        private System.Windows.Forms.RichTextBox m_RichTextBoxSubInfo;
        /// <summary>
        /// Writes to the lower rich text box, which shows the name, path and summary of the item
        /// selected in the current list.
        /// </summary>
        private ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper m_RTBSubInfo;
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
        /// <summary>
        /// Tab page last handled by OnTabPageClicked. Only that handler uses it to choose
        /// m_CurrentListView.
        /// </summary>
        private System.Windows.Forms.TabPage m_CurrentTabPage;
        private System.Windows.Forms.MenuItem m_MenuItemOptions;
        private System.Windows.Forms.MenuItem m_MenuItemAbout;
        private System.Windows.Forms.ToolBarButton m_ToolBarButtonExit;
        private System.Windows.Forms.ImageList m_ImageListTabs;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton m_ToolBarButtonStopScan;
        /// <summary>
        /// Set true when RescanGauges starts the chain. Set false when a step fails or is aborted,
        /// or when analysis finishes, even though the backup step still runs after that.
        /// </summary>
        private bool m_Scanning;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderCreated;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderVersion;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderCompany;
		private System.Windows.Forms.ColumnHeader m_ColumnHeaderLanguage;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ColumnHeader m_ColumnHeaderLocation;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem m_MenuItemStartScanning;
        private System.Windows.Forms.MenuItem m_MenuItemStartCleaning;
        private System.Windows.Forms.MenuItem m_MenuItemViewDetails;
        private System.Windows.Forms.MenuItem m_MenuItemViewProperties;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem m_MenuItemEdit1;
        private System.Windows.Forms.MenuItem m_MenuItemEdit2;
        private ColumnHeader m_ColumnHeaderPath;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        /// <summary>
        /// Step that OnStop asks to stop. SetStartScan sets it for each step and SetStopScan clears
        /// it to null, so Stop does nothing while no step is running.
        /// </summary>
        private ScanBase m_CurrentScan;
        private MenuItem m_MenuItemStopScanning;
        /// <summary>
        /// Created once in the constructor and reused for every popup that NotifiyTaskbar shows.
        /// </summary>
        private TaskbarNotifier m_TaskbarNotifier;
        /// <summary>
        /// True only while OnResize sets SplitPosition itself. This stops OnSplitterMainMoved from
        /// overwriting the stored fraction with the rounded pixel value.
        /// </summary>
        private bool m_SplitterSetActive;

		/// <summary>
		/// Builds the controls, then the sort managers, which need the list views and their columns
		/// to exist already.
		/// </summary>
		public GaugeExplorerMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created here, not in Load, so it already exists when the first scan step ends.
			m_TaskbarNotifier = new TaskbarNotifier();

			// One sort type per column, in column order: Name, Type, Used, Used in, Location,
			// Path, Created, Version, Company, Language.
			m_ListViewGaugesSortManager = new ListViewSortManager(m_ListViewGauges, new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort),
				typeof(ListViewInt32Sort), typeof(ListViewInt32Sort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewDateSort),
				typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) });
			// The panel file name, the gauge count and the missing count.
			m_ListViewPanelsSortManager = new ListViewSortManager(m_ListViewPanels, new Type[] {typeof(ListViewTextSort), typeof(ListViewInt32Sort), typeof(ListViewInt32Sort)});
			// Name, Type, the count of used panel files, Location and Path.
			m_ListViewUsedSortManager = new ListViewSortManager(m_ListViewUsedGauges, new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort),
				typeof(ListViewInt32Sort), typeof(ListViewTextSort), typeof(ListViewTextSort) });
			// Unused gauges have four text columns: name, type, location and path.
			m_ListViewUnusedSortManager = new ListViewSortManager(m_ListViewUnusedGauges, new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort),
				typeof(ListViewTextSort), typeof(ListViewTextSort) });
			// Missing gauges show the missing gauge name and the path of the panel file that
			// refers to it. Both are sorted as text.
			m_ListViewMissingSortManager = new ListViewSortManager(m_ListViewMissingGauges, new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort) });
			// The backup list has only a name and a type column.
			m_ListViewBackupSortManager = new ListViewSortManager(m_ListViewBackuped, new Type[] {typeof(ListViewTextSort), typeof(ListViewTextSort) });

			// m_CurrentListView is still null here, so this leaves every selection command
			// disabled until a tab is chosen and an item is selected.
			UpdateEnableState();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components, such as the image lists, timer and rich text wrappers, are
			// released only on an explicit Dispose, not from the finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GaugeExplorerMainForm));
            this.m_ColorFadeBusyBar = new System.Windows.Forms.BusyBar.ColorFadeBusyBar();
            this.m_StatusBar = new System.Windows.Forms.StatusBar();
            this.m_StatusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_StatusBarPanelGauges = new System.Windows.Forms.StatusBarPanel();
            this.m_StatusBarPanelPanels = new System.Windows.Forms.StatusBarPanel();
            this.m_MainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemExit = new System.Windows.Forms.MenuItem();
            this.m_MenuItemStartScanning = new System.Windows.Forms.MenuItem();
            this.m_MenuItemStopScanning = new System.Windows.Forms.MenuItem();
            this.m_MenuItemStartCleaning = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemEdit1 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemEdit2 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.m_MenuItemViewDetails = new System.Windows.Forms.MenuItem();
            this.m_MenuItemViewProperties = new System.Windows.Forms.MenuItem();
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
            this.m_TabPageGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewGauges = new System.Windows.Forms.ListView();
            this.m_ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderUsed = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderUsedIn = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderLocation = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderCreated = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderCompany = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnHeaderLanguage = new System.Windows.Forms.ColumnHeader();
            this.m_ContextMenuListView = new System.Windows.Forms.ContextMenu();
            this.m_ConextMenuItemProperties = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemEdit = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemPanelEditor = new System.Windows.Forms.MenuItem();
            this.m_ContextMenuItemDetails = new System.Windows.Forms.MenuItem();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_ImageListState = new System.Windows.Forms.ImageList(this.components);
            this.m_TabPageUnusedGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewUnusedGauges = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageUsedGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewUsedGauges = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageMissingGauges = new System.Windows.Forms.TabPage();
            this.m_ListViewMissingGauges = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.m_TabPageBackupFolder = new System.Windows.Forms.TabPage();
            this.m_ListViewBackuped = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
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
            this.m_RTB = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.m_RTBSubInfo = new ZalroVia.GaugeExplorer.Helper.RichTextBoxWrapper(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelGauges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBarPanelPanels)).BeginInit();
            this.m_PanelMain.SuspendLayout();
            this.m_PanelViews.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.m_TabPageInfo.SuspendLayout();
            this.m_TabPageGauges.SuspendLayout();
            this.m_TabPageUnusedGauges.SuspendLayout();
            this.m_TabPageUsedGauges.SuspendLayout();
            this.m_TabPageMissingGauges.SuspendLayout();
            this.m_TabPageBackupFolder.SuspendLayout();
            this.m_TabPagePanels.SuspendLayout();
            this.m_PanelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ColorFadeBusyBar
            // 
            this.m_ColorFadeBusyBar.BackColor = System.Drawing.Color.FloralWhite;
            this.m_ColorFadeBusyBar.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.m_ColorFadeBusyBar.Color2 = System.Drawing.Color.Aqua;
            this.m_ColorFadeBusyBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_ColorFadeBusyBar.FadeLength = 240;
            this.m_ColorFadeBusyBar.ForeColor = System.Drawing.Color.Navy;
            this.m_ColorFadeBusyBar.Location = new System.Drawing.Point(0, 459);
            this.m_ColorFadeBusyBar.Name = "m_ColorFadeBusyBar";
            this.m_ColorFadeBusyBar.PingPong = true;
            this.m_ColorFadeBusyBar.ShowBorder = true;
            this.m_ColorFadeBusyBar.Size = new System.Drawing.Size(640, 8);
            this.m_ColorFadeBusyBar.StepSize = 3;
            this.m_ColorFadeBusyBar.StepTimeout = 8;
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
            this.menuItem10,
            this.menuItem7,
            this.menuItem5,
            this.menuItem3});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_MenuItemExit,
            this.m_MenuItemStartScanning,
            this.m_MenuItemStopScanning,
            this.m_MenuItemStartCleaning});
            this.menuItem1.Text = "&File";
            // 
            // m_MenuItemExit
            // 
            this.m_MenuItemExit.Index = 0;
            this.m_MenuItemExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.m_MenuItemExit.Text = "&Exit";
            this.m_MenuItemExit.Click += new System.EventHandler(this.OnExit);
            // 
            // m_MenuItemStartScanning
            // 
            this.m_MenuItemStartScanning.Index = 1;
            this.m_MenuItemStartScanning.Text = "&Start Scanning";
            this.m_MenuItemStartScanning.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // m_MenuItemStopScanning
            // 
            this.m_MenuItemStopScanning.Index = 2;
            this.m_MenuItemStopScanning.Text = "Sto&p Scanning";
            this.m_MenuItemStopScanning.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // m_MenuItemStartCleaning
            // 
            this.m_MenuItemStartCleaning.Index = 3;
            this.m_MenuItemStartCleaning.Text = "Start &Cleaning";
            this.m_MenuItemStartCleaning.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 1;
            this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_MenuItemEdit1,
            this.m_MenuItemEdit2});
            this.menuItem10.Text = "&Edit";
            // 
            // m_MenuItemEdit1
            // 
            this.m_MenuItemEdit1.Index = 0;
            this.m_MenuItemEdit1.Text = "Edit panelfile with texteditor";
            this.m_MenuItemEdit1.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // m_MenuItemEdit2
            // 
            this.m_MenuItemEdit2.Index = 1;
            this.m_MenuItemEdit2.Text = "Edit panelfile with PanelShop";
            this.m_MenuItemEdit2.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 2;
            this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_MenuItemViewDetails,
            this.m_MenuItemViewProperties});
            this.menuItem7.Text = "&View";
            // 
            // m_MenuItemViewDetails
            // 
            this.m_MenuItemViewDetails.Index = 0;
            this.m_MenuItemViewDetails.Text = "&Details";
            this.m_MenuItemViewDetails.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // m_MenuItemViewProperties
            // 
            this.m_MenuItemViewProperties.Index = 1;
            this.m_MenuItemViewProperties.Text = "&Properties";
            this.m_MenuItemViewProperties.Click += new System.EventHandler(this.OnMenuClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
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
            this.menuItem3.Index = 4;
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
            this.m_ColumnHeaderLocation,
            this.m_ColumnHeaderPath,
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
            this.m_ColumnHeaderUsed.Width = 50;
            // 
            // m_ColumnHeaderUsedIn
            // 
            this.m_ColumnHeaderUsedIn.Text = "Used Panelfiles";
            this.m_ColumnHeaderUsedIn.Width = 90;
            // 
            // m_ColumnHeaderLocation
            // 
            this.m_ColumnHeaderLocation.Text = "Location";
            // 
            // m_ColumnHeaderPath
            // 
            this.m_ColumnHeaderPath.Text = "Path";
            this.m_ColumnHeaderPath.Width = 120;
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
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader15});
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
            // columnHeader13
            // 
            this.columnHeader13.Text = "Location";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Path";
            this.columnHeader15.Width = 120;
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
            this.columnHeader4,
            this.columnHeader14,
            this.columnHeader16});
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
            this.columnHeader4.Width = 90;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Location";
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Path";
            this.columnHeader16.Width = 120;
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
            this.m_SplitterMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
            this.m_RichTextBoxSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RichTextBoxSubInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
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
            this.m_RTB.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RTB.Indent = 0;
            this.m_RTB.Italic = false;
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
            this.m_RTBSubInfo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.m_RTBSubInfo.Font = null;
            this.m_RTBSubInfo.Indent = 0;
            this.m_RTBSubInfo.Italic = false;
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
            this.m_TabPageGauges.ResumeLayout(false);
            this.m_TabPageUnusedGauges.ResumeLayout(false);
            this.m_TabPageUsedGauges.ResumeLayout(false);
            this.m_TabPageMissingGauges.ResumeLayout(false);
            this.m_TabPageBackupFolder.ResumeLayout(false);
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
            // The splash screen is shown before the main form exists. DoEvents lets it paint
            // before the thread sleeps.
            ZalroVia.GaugeExplorer.SplashScreen.ShowSplashScreen();
            Application.DoEvents();
            ZalroVia.GaugeExplorer.SplashScreen.SetStatus("Starting GaugeExplorer", false);
            // Keeps the splash visible for two seconds before the main form is built. The form's
            // Load handler closes the splash again.
            System.Threading.Thread.Sleep(2000);

            // Blocks until the main form closes. All scan callbacks run while this message loop is
            // active.
            Application.Run(new GaugeExplorerMainForm());
		}

        /// <summary>
        /// Runs once the controls exist: loads the settings, creates the analyzer, captures the
        /// splitter proportion and closes the splash. It then checks the settings, and either opens
        /// the options dialog or arranges the automatic first scan.
        /// </summary>
        private void OnMainFormLoad(object sender, System.EventArgs e)
        {
            SplashScreen.SetStatus("Checking Options...", false);
            System.Threading.Thread.Sleep(1000);

            // Must come before any scan. ReScanBackups reads the backup folder through this field.
            m_Settings = GESettings.Instance;
            m_ColorFadeBusyBar.Visible = false;
            m_GaugePanelAnalyzer = new GaugePanelAnalyzer();
            
            // The cast to double makes this real division. Integer division would always give 0,
            // and OnResize would then never move the splitter.
            m_SplitterFractionalPosition = (double)m_SplitterMain.SplitPosition / m_PanelMain.Size.Height;
            if (SplashScreen.SplashForm != null)
            {
                // Making the main form the splash's owner keeps the splash above it until
                // CloseForm runs.
                SplashScreen.SplashForm.Owner = this;
            }
            this.Activate();
            SplashScreen.CloseForm();
            System.Threading.Thread.Sleep(1000);
            string sMessage;
            // Check returns false with a reason in sMessage. In that case the user is warned and
            // sent to the options dialog, and auto-start is skipped entirely.
            if (!GESettingsCollection.Instance.Check(out sMessage))
            {
                MessageBox.Show(this, "There are wrong settings in the options!" + System.Environment.NewLine + sMessage, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                OnOptions(sender, e);
            }
            else
            {
                if (GESettings.Instance.AutoStartScanning)
                {
                    // The scan starts from the timer's tick, after Load has returned and the form
                    // is shown, not inside this handler.
                    m_Timer.Enabled = true;
                }
            }
            
        }

        /// <summary>
        /// Dispatches on which button object was clicked. Separator buttons match no branch and
        /// fall through. The enable state is refreshed after every click, because a command may
        /// change the selection or the scan state.
        /// </summary>
        private void OnToolbarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == m_ToolBarButtonStartScan)
            {
                this.RescanGauges();
            }
            else if (e.Button == m_ToolBarButtonProperties)
            {
                this.OnShowProperties();
            }
            else if (e.Button == m_ToolBarButtonEdit)
            {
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
            else if (e.Button == this.m_ToolBarButtonStopScan)
            {
                OnStop(sender, e);
            }
            this.UpdateEnableState();
        }
        /// <summary>
        /// Opens the shell's Properties dialog for the file behind the first selected item. It
        /// needs a current list, a selection, and a Tag that is an IFsFileObject; otherwise it does
        /// nothing. Rows on the missing-gauges tab carry their panel, so the dialog shows the panel
        /// file.
        /// </summary>
        private void OnShowProperties()
        {
            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0 &&
                m_CurrentListView.SelectedItems[0].Tag != null &&
                m_CurrentListView.SelectedItems[0].Tag is ZalroVia.GaugeExplorer.IFsFileObject)
            {
                IFsFileObject ifsfo = ((IFsFileObject)m_CurrentListView.SelectedItems[0].Tag);
                ShellApi.SHELLEXECUTEINFO info = new ShellApi.SHELLEXECUTEINFO();

                // ShellExecuteEx reads cbSize to recognise the structure, so it is set to the
                // marshalled size before the call.
                info.cbSize = (uint)Marshal.SizeOf(info);
                info.lpFile = ifsfo.Path;
                info.lpVerb = "properties";
                // The "properties" verb is an item-menu verb, so the IDLIST mask is set together
                // with it.
                info.fMask = ShellApi.SEE_MASK_INVOKEIDLIST;

                info.nShow = 1; // SW_SHOWNORMAL

                ShellApi.ShellExecuteEx(ref info);
            }
        }
        private void OnExit(object sender, System.EventArgs e)
        {
            Close();
            
        }

        /// <summary>
        /// Stops only the step currently recorded by SetStartScan. Between steps, and after
        /// SetStopScan, m_CurrentScan is null and the call is skipped.
        /// </summary>
        private void OnStop(object sender, System.EventArgs e)
        {
            if (m_CurrentScan != null)
            {
                m_CurrentScan.StopScan();
            }
        }
        /// <summary>
        /// Shows the options dialog modally and disposes it once it closes. The unused list is then
        /// rebuilt from the current collections. RescanGauges calls this with null event arguments,
        /// which are not used.
        /// </summary>
        private void OnOptions(object sender, System.EventArgs e)
        {
            SettingsDialog oSettingsDialog = new SettingsDialog();
            oSettingsDialog.ShowDialog(this);
            oSettingsDialog.Dispose();
            this.RefillUnusedGaugesListView();
        }
        /// <summary>
        /// Disabling the timer first makes this a one-shot start, even if RescanGauges takes longer
        /// than the interval.
        /// </summary>
        private void OnTimerTick(object sender, System.EventArgs e)
        {
            m_Timer.Enabled = false;
            RescanGauges();
           
        }

        /// <summary>
        /// First step of the scan chain, which continues EndScanGauges, RescanPanels,
        /// EndScanPanels, Reanalyze, EndAnalyze, ReScanBackups and ends in EndScanBackups. Invalid
        /// settings abort it before anything is cleared. Otherwise all six lists are emptied, so no
        /// row keeps pointing at objects from the previous scan, and the Info tab is brought
        /// forward to show the log.
        /// </summary>
        private void RescanGauges()
        {
            string sMessage;
            if (!GESettingsCollection.Instance.Check(out sMessage))
            {
                MessageBox.Show(this, "There are wrong settings in the options!" + 
                    System.Environment.NewLine + sMessage, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                OnOptions(this, null);
                return;
            }
            
            this.Cursor = Cursors.WaitCursor;
            m_ListViewBackuped.Items.Clear();
            m_ListViewGauges.Items.Clear();
            m_ListViewMissingGauges.Items.Clear();
            m_ListViewPanels.Items.Clear();
            m_ListViewUnusedGauges.Items.Clear();
            m_ListViewUsedGauges.Items.Clear();
            m_TabControl.SelectedTab = m_TabPageInfo;
           
            
            // Clears the gauge and panel counts; they are filled again only once the panel list is
            // refilled.
            this.CleanStatusbar();

            // Records the gauge collection as the current step, so Stop acts on it, and switches
            // the controls to the busy state.
            this.SetStartScan("Get gauges...", m_GaugePanelAnalyzer.GaugeCollection);
            m_RTB.AppendTagged("<x><c:DarkRed><b>Start Exploring....</b><n><c:DarkBlue><e:10><l>Find all gauges started ...<r>");
            m_Scanning = true;
            // The first argument is null. The end callback decides what runs next, and the
            // progress callback sends messages to the log or the status bar.
            GuiInformationServices oGIS = new GuiInformationServices(null, new GuiInformationServices.EndWorkingDelegate(this.EndScanGauges),
                new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
            // StartScan receives oGIS as its thread-pool state and runs off the UI thread.
            // RescanGauges returns at once, and the chain goes on only through EndScanGauges.
            ThreadPool.QueueUserWorkItem(new WaitCallback(m_GaugePanelAnalyzer.GaugeCollection.StartScan), oGIS);
        }
        /// <summary>
        /// Progress callback shared by every step. Messages marked as info go to the Info log. All
        /// other messages replace the text of the main status bar panel.
        /// </summary>
        private void WriteToStatusbar(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
        {
            if (e.IsInfo)
            {
                if (e.Exception != null)
                {
                    // Messages that carry an exception may change the bold and colour state of the
                    // wrapper through their tags. The previous values are saved and restored, so
                    // later log text keeps its formatting.
                    bool bOldBold = m_RTB.Bold;
                    Color col = m_RTB.Color;
                    m_RTB.AppendTagged(e.Message);
                    m_RTB.Refresh();
                    m_RTB.Bold = bOldBold;
                    m_RTB.Color = col;
                }
                else
                {
                    m_RTB.AppendTagged(e.Message);
                    m_RTB.Refresh();
                }
            }
            else
            {
                this.UpdateStatusBar(e.Message, false);
            }
        }
        /// <summary>
        /// End callback of the gauge step. On success it refills the gauge list and starts the
        /// panel step without calling SetStopScan, so the busy state simply continues into the next
        /// step. Failure or abort ends the chain.
        /// </summary>
        private void EndScanGauges(object sender,GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
        {
            m_RTB.AppendTagged(" <b>finished");
            if (e.Exception != null)
            {
                NotifiyTaskbar(this, "Scanning finished" + System.Environment.NewLine + "with Error!");
                m_RTB.AppendTagged("<c:Red> with Error!!</b><n><r>");
                // SetStopScan(false) leaves Clean enabled after an error, unlike the aborted
                // branch below.
                this.SetStopScan(false);
                // After a failed gauge scan, the options dialog is opened so the settings can be
                // corrected.
                OnOptions(sender, e);
                m_Scanning = false;
            }
            else if (e.Aborted)
            {
                NotifiyTaskbar(this, "Scanning aborted" + System.Environment.NewLine + "by user");
                m_RTB.AppendTagged("<c:Red> Aborted!!</b><n><r>");
                this.SetStopScan(true);
                m_Scanning = false;
            }
            else
            {
                m_RTB.AppendTagged("</b><n><r>");
                this.RefillGaugeListView();
                this.RescanPanels();
            }
            this.UpdateEnableState();
        }
        
        /// <summary>
        /// Rebuilds the gauge tab from the gauge collection, with ten values per row in the column
        /// order expected by the sort manager. Gauges that are not a gauge file, a cabinet file or
        /// an XML folder are skipped. Column widths are fitted to their content afterwards.
        /// </summary>
        private void RefillGaugeListView()
        {
            m_ListViewGauges.Items.Clear();
            // Refresh paints the emptied list before BeginUpdate stops redrawing during the fill.
            m_ListViewGauges.Refresh();
            m_ListViewGauges.BeginUpdate();
            // Becomes true once any gauge has version data. Only then are the three version
            // columns resized.
            bool bVersionVisible = false;
            foreach (Gauge gauge in m_GaugePanelAnalyzer.GaugeCollection.Gauges.Values)
            {
                string[] sItems =
                {
                    gauge.Name,
                    gauge.GaugeTypeString,
                    gauge.Used.ToString(),
                    gauge.UsedPanelfiles.Count.ToString(),
                    gauge.GaugeLocationString,
                    FileOperations.GetDirname(gauge.Path),
                    gauge.FileInfo.LastWriteTime.ToString("G"),
                    null,
                    null,
                    null
                };
                // Without version information the three version cells are empty strings, so every
                // row still has ten subitems.
                if (gauge.FileVersionInfo != null)
                {
                    sItems[7] = gauge.FileVersionInfo.ProductVersion;
                    sItems[8] = gauge.FileVersionInfo.CompanyName;
                    sItems[9] = gauge.FileVersionInfo.Language;
                    bVersionVisible = true;
                }
                else
                {
                    sItems[7] = "";
                    sItems[8] = "";
                    sItems[9] = "";
                }
                ListViewItem lItem = new ListViewItem(sItems);
                // Small image 2, 3 or 4 marks the gauge type. Any other type skips the gauge,
                // after its row array has been built.
                if (gauge.GaugeType == EGaugeType.eGaugefile)
                {
                    lItem.ImageIndex = 2;
                }
                else if (gauge.GaugeType == EGaugeType.eCabinetfile)
                {
                    lItem.ImageIndex = 3;
                }
                else if (gauge.GaugeType == EGaugeType.eXMLFolder)
                {
                    lItem.ImageIndex = 4;
                }
                else
                {
                    continue;
                }
                lItem.Tag = gauge;
                // The state image is 0 for a gauge used at least once and 1 for an unused gauge.
                // For example, Used = 3 gives 0 and Used = 0 gives 1.
                lItem.StateImageIndex = gauge.Used>0? 0 : 1; 
                m_ListViewGauges.Items.Add(lItem);
            }
            // A width of -1 fits a column to its longest item. The Used and Used Panelfiles
            // columns keep the widths from the designer.
            m_ListViewGauges.Columns[0].Width = -1;
            m_ListViewGauges.Columns[1].Width = -1;
            m_ListViewGauges.Columns[4].Width = -1;
            m_ListViewGauges.Columns[5].Width = -1;
            m_ListViewGauges.Columns[6].Width = -1;
            if (bVersionVisible)
            {
                m_ListViewGauges.Columns[7].Width = -1;
                m_ListViewGauges.Columns[8].Width = -1;
                m_ListViewGauges.Columns[9].Width = -1;
            }
            m_ListViewGauges.EndUpdate();
            this.UpdateEnableState();
        }
        /// <summary>
        /// Second step: scans the panel files with the same busy handling and progress callback.
        /// EndScanPanels continues the chain.
        /// </summary>
        private void RescanPanels()
        {
            this.SetStartScan("Get Panels...", m_GaugePanelAnalyzer.PanelCollection);
            m_RTB.AppendTagged("Scan all panel files started ...<r>");
            GuiInformationServices oGIS = new GuiInformationServices(null, new GuiInformationServices.EndWorkingDelegate(this.EndScanPanels),
                new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
            ThreadPool.QueueUserWorkItem(new WaitCallback(m_GaugePanelAnalyzer.PanelCollection.StartScan), oGIS);
            this.UpdateEnableState();
        }
        /// <summary>
        /// End callback of the panel step. Unlike the gauge step, an error here does not open the
        /// options dialog. On success the gauge list is rebuilt and the analysis step starts.
        /// </summary>
        private void EndScanPanels(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
        {
            if (e.Exception != null)
            {
                NotifiyTaskbar(this, "Scanning finished" + System.Environment.NewLine + "with Error!");
                m_RTB.AppendTagged("<b><c:Red> with Error!!</b><n><r>");
                this.SetStopScan(false);
                m_Scanning = false;
            }
            else if (e.Aborted)
            {
                NotifiyTaskbar(this, "Scanning aborted" + System.Environment.NewLine + "by user!");
                m_RTB.AppendTagged("<b><c:Red> Aborted!!</b><n><r>");
                this.SetStopScan(true);
                m_Scanning = false;
            }
            else
            {
                m_RTB.AppendTagged("</b><n><r>");
                this.RefillGaugeListView(); //wichtig wegen des used Flags
                // Starts the analysis step. The busy state stays on until a later step calls
                // SetStopScan.
                this.Reanalyze();
            }
            this.UpdateEnableState();   
            
        }

        /// <summary>
        /// Third step: the analyzer itself is the recorded scan, so Stop can abort the analysis.
        /// The note about standard gauges is logged only when that option is set.
        /// </summary>
        private void Reanalyze()
        {
            if (GESettings.Instance.IgnoreStandardGauges)
            {
                m_RTB.AppendTagged("<C:Orange>Ignoring Standard Gauges</C><n>");
            }
            this.SetStartScan("Start Analyze...", m_GaugePanelAnalyzer);
            m_RTB.AppendTagged("Analyzing started ...<r>");
            GuiInformationServices oGIS = new GuiInformationServices(null, new GuiInformationServices.EndWorkingDelegate(this.EndAnalyze),
                new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
            ThreadPool.QueueUserWorkItem(new WaitCallback(m_GaugePanelAnalyzer.StartScan), oGIS);
            this.UpdateEnableState();
        }
        /// <summary>
        /// End callback of the analysis step. It always restores the normal cursor. On success it
        /// refills all five result lists and writes a summary to the log, then starts the backup
        /// scan.
        /// </summary>
        private void EndAnalyze(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
        {
            this.Cursor = Cursors.Default;
            m_RTB.AppendTagged(" <b>finished");
            if (e.Exception != null)
            {
                NotifiyTaskbar(this, "Scanning finished" + System.Environment.NewLine + "with Error!");
                m_RTB.AppendTagged("<c:Red> with Error!!</b><n><r>");
                this.SetStopScan(false);
                m_Scanning = false;
            }
            else if (e.Aborted)
            {
                NotifiyTaskbar(this, "Scanning aborted" + System.Environment.NewLine + "by user!");
                m_RTB.AppendTagged("<c:Red> Aborted!!</b><n><r>");
                this.SetStopScan(true);
                m_Scanning = false;
            }
            else
            {
                m_RTB.AppendTagged("</b><n></l><n>");
                
                // All refills read the collections as the analysis left them, so their counts
                // agree with the summary written below.
                this.RefillGaugeListView();
                this.RefillPanelListView();
                this.RefillUsedGaugesListView();
                this.RefillUnusedGaugesListView();
                this.RefillMissingGaugesListView();
                // Resets the log indentation so the summary starts at the left margin.
                m_RTB.Indent = 0;
                m_RTB.AppendTagged("<c:DarkGreen>Summary:<n><e:10><b>" +
                    m_GaugePanelAnalyzer.GaugeCollection.Gauges.Count.ToString() + "</b>");
                m_RTB.AppendTagged("</b> gauges found<n>");

                m_RTB.AppendTagged("<b>" + m_GaugePanelAnalyzer.MaxUsedGauges.ToString() + "</b>");
                m_RTB.Append(" used gauges, with ");
                m_RTB.Append(m_GaugePanelAnalyzer.MaxUsedStandardGauges.ToString());
                m_RTB.Append(" Standardgauges and ");
                // The non-standard count is derived by subtraction. For example, 40 used gauges of
                // which 15 are standard prints 25 non-standard gauges.
                m_RTB.Append((m_GaugePanelAnalyzer.MaxUsedGauges - m_GaugePanelAnalyzer.MaxUsedStandardGauges).ToString());
                m_RTB.Append(" Non-Standardgauges");
                m_RTB.NewLine();

                m_RTB.AppendTagged("<b>" + m_GaugePanelAnalyzer.MaxUnusedGauges.ToString() + "</b>");
                m_RTB.Append(" unused gauges, with ");
                m_RTB.Append(m_GaugePanelAnalyzer.MaxUnusedStandardGauges.ToString());
                m_RTB.Append(" Standardgauges and ");
                m_RTB.Append((m_GaugePanelAnalyzer.MaxUnusedGauges - m_GaugePanelAnalyzer.MaxUnusedStandardGauges).ToString());
                m_RTB.Append(" Non-Standardgauges");
                m_RTB.NewLine();

                m_RTB.AppendTagged("<b>" + m_GaugePanelAnalyzer.MaxMissingGauges.ToString() + "</b>");
                m_RTB.Append(" missing gauges");
                m_RTB.NewLine();
                m_RTB.AppendTagged("<b>" + m_GaugePanelAnalyzer.PanelCollection.Panels.Count.ToString() + "</b>");
                m_RTB.Append(" panel files found");
                m_RTB.AppendTagged("<n><r>");
                // The backup scan starts before m_Scanning is cleared, so the flag is false while
                // this last step still runs.
                this.ReScanBackups();
                m_Scanning = false;
            }
            this.UpdateEnableState();
        }
        /// <summary>
        /// Last step: scans the configured backup folder into its own collection. The folder path
        /// comes from m_Settings, so OnMainFormLoad must have run.
        /// </summary>
        private void ReScanBackups()
        {
            this.SetStartScan("Start scanning backup folder...", m_GaugePanelAnalyzer.BackupGaugeCollection);
            m_RTB.AppendTagged("<n><c:DarkBlue>Start scanning backup folder " + m_Settings.BackupFolder + "<r>");
            GuiInformationServices oGIS = new GuiInformationServices(null, new GuiInformationServices.EndWorkingDelegate(this.EndScanBackups),
                new GuiInformationServices.WhileWorkingDelegate(this.WriteToStatusbar));
            ThreadPool.QueueUserWorkItem(new WaitCallback(m_GaugePanelAnalyzer.BackupGaugeCollection.StartScan), oGIS);
            this.UpdateEnableState();
        }
        /// <summary>
        /// End callback of the backup step and end of the chain. Only its success branch calls
        /// SetStopScan(false) and shows the success popup. It also fills the backup list.
        /// </summary>
        private void EndScanBackups(object sender, GaugeExplorer.Helper.GuiInformationServicesEventArgs e)
        {
            m_RTB.AppendTagged("<b> finished");
            if (e.Exception != null)
            {
                NotifiyTaskbar(this, "Scanning finished" + System.Environment.NewLine + "with Error!");
                // Only this step writes the exception message itself into the log.
                m_RTB.AppendTagged("<c:Red> with Error!!<n>" + e.Exception.Message + "</b><n><r>");
                this.SetStopScan(false);
                m_Scanning = false;
            }
            else if (e.Aborted)
            {
                NotifiyTaskbar(this, "Scanning aborted" + System.Environment.NewLine + "by user!");
                m_RTB.AppendTagged("<c:Red> Aborted!!</b><n><r>");
                this.SetStopScan(true);
                m_Scanning = false;
            }
            else
            {
                NotifiyTaskbar(this, "Scanning" + System.Environment.NewLine + "successfully finished");
                this.SetStopScan(false);
                this.RefillBackupGaugesListView();
                m_RTB.AppendTagged("<n><c:DarkGreen><b>" + m_GaugePanelAnalyzer.BackupGaugeCollection.Gauges.Count.ToString());
                m_RTB.AppendTagged("</b> gauges found in backup folder<n><r>");
            }
            this.UpdateEnableState();
        }
        /// <summary>
        /// One row per panel, with the counts of used and missing gauges, image 28 and the Panel
        /// object as Tag. Only the name column is fitted to its content. The gauge and panel counts
        /// in the status bar are refreshed as well.
        /// </summary>
        private void RefillPanelListView()
        {
            m_ListViewPanels.Items.Clear();
            m_ListViewPanels.Refresh();
            m_ListViewPanels.BeginUpdate();
            foreach (Panel panel in m_GaugePanelAnalyzer.PanelCollection.Panels.Values)
            {
                string[] sItems =
                {
                    panel.Name,
                    panel.UsedGauges.Count.ToString(),
                    panel.MissingGauges.Count.ToString(),
                };
                ListViewItem lItem = new ListViewItem(sItems);
                lItem.ImageIndex = 28;
                lItem.Tag = panel;
                m_ListViewPanels.Items.Add(lItem);
            }
            m_ListViewPanels.Columns[0].Width = -1;

            m_ListViewPanels.EndUpdate();
            this.UpdateStatusBar(null, true);
            this.UpdateEnableState();
        }
        /// <summary>
        /// Lists only gauges with a Used count above zero, with their state image fixed to 0. This
        /// tab shows the full path, while the gauges tab shows only the directory.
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
                    string[] sItems =
                    {
                        gauge.Name,
                        gauge.GaugeTypeString,
                        gauge.UsedPanelfiles.Count.ToString(),
                        gauge.GaugeLocationString,
                        gauge.Path
                    };
                    ListViewItem lItem = new ListViewItem(sItems);
                    if (gauge.GaugeType == EGaugeType.eGaugefile)
                    {
                        lItem.ImageIndex = 2;
                    }
                    else if (gauge.GaugeType == EGaugeType.eCabinetfile)
                    {
                        lItem.ImageIndex = 3;
                    }
                    else if (gauge.GaugeType == EGaugeType.eXMLFolder)
                    {
                        lItem.ImageIndex = 4;
                    }
                    else
                    {
                        continue;
                    }
                    lItem.Tag = gauge;
                    lItem.StateImageIndex = 0;
                    m_ListViewUsedGauges.Items.Add(lItem);
                }
            }
            m_ListViewUsedGauges.Columns[0].Width = -1;
            m_ListViewUsedGauges.Columns[1].Width = -1;
            m_ListViewUsedGauges.Columns[3].Width = -1;
            m_ListViewUsedGauges.Columns[4].Width = -1;
            m_ListViewUsedGauges.EndUpdate();
            this.UpdateStatusBar(null, true);
            this.UpdateEnableState();
        }
        /// <summary>
        /// Lists gauges that are not used and that the analyzer does not count as standard gauges.
        /// OnOptions also calls this outside the scan chain.
        /// </summary>
        private void RefillUnusedGaugesListView()
        {

            m_ListViewUnusedGauges.Items.Clear();
            m_ListViewUnusedGauges.Refresh();
            m_ListViewUnusedGauges.BeginUpdate();
            foreach (Gauge gauge in m_GaugePanelAnalyzer.GaugeCollection.Gauges.Values)
            {
                if (gauge.Used == 0 && !m_GaugePanelAnalyzer.IsStandardGauge(gauge))
                {
                    string[] sItems =
                    {
                        gauge.Name,
                        gauge.GaugeTypeString,
                        gauge.GaugeLocationString,
                        gauge.Path
                    };
                    ListViewItem lItem = new ListViewItem(sItems);
                    if (gauge.GaugeType == EGaugeType.eGaugefile)
                    {
                        lItem.ImageIndex = 2;
                    }
                    else if (gauge.GaugeType == EGaugeType.eCabinetfile)
                    {
                        lItem.ImageIndex = 3;
                    }
                    else if (gauge.GaugeType == EGaugeType.eXMLFolder)
                    {
                        lItem.ImageIndex = 4;
                    }
                    else
                    {
                        continue;
                    }
                    lItem.Tag = gauge;
                    lItem.StateImageIndex = 1;
                    m_ListViewUnusedGauges.Items.Add(lItem);
                }
            }
            m_ListViewUnusedGauges.Columns[0].Width = -1;
            m_ListViewUnusedGauges.Columns[1].Width = -1;
            m_ListViewUnusedGauges.Columns[2].Width = -1;
            m_ListViewUnusedGauges.Columns[3].Width = -1;
            m_ListViewUnusedGauges.EndUpdate();
            this.UpdateStatusBar(null, true);
            this.UpdateEnableState();
        }

        /// <summary>
        /// Lists the gauges of the backup collection, with only name and type. The designer gives
        /// this list no state image list, so no state icon is set.
        /// </summary>
        private void RefillBackupGaugesListView()
        {
            m_ListViewBackuped.Items.Clear();
            m_ListViewBackuped.Refresh();
            m_ListViewBackuped.BeginUpdate();
            foreach (Gauge gauge in m_GaugePanelAnalyzer.BackupGaugeCollection.Gauges.Values)
            {

                string[] sItems =
                {
                    gauge.Name,
                    gauge.GaugeTypeString
                };
                ListViewItem lItem = new ListViewItem(sItems);
                if (gauge.GaugeType == EGaugeType.eGaugefile)
                {
                    lItem.ImageIndex = 2;
                }
                else if (gauge.GaugeType == EGaugeType.eCabinetfile)
                {
                    lItem.ImageIndex = 3;
                }
                else if (gauge.GaugeType == EGaugeType.eXMLFolder)
                {
                    lItem.ImageIndex = 4;
                }
                else
                {
                    continue;
                }
                lItem.Tag = gauge;
                m_ListViewBackuped.Items.Add(lItem);
                
            }
            m_ListViewBackuped.Columns[0].Width = -1;
            m_ListViewBackuped.Columns[1].Width = -1;
            
            m_ListViewBackuped.EndUpdate();
            this.UpdateEnableState();
        }

        /// <summary>
        /// Adds one row for each missing gauge name in each panel. A gauge missing from three panel
        /// files therefore gives three rows. The Tag is the panel, so Details and Properties on
        /// these rows act on the panel file.
        /// </summary>
        private void RefillMissingGaugesListView()
        {
            m_ListViewMissingGauges.Items.Clear();
            m_ListViewMissingGauges.Refresh();
            m_ListViewMissingGauges.BeginUpdate();
            foreach (Panel p in m_GaugePanelAnalyzer.PanelCollection.Panels.Values)
            {
                foreach (string s in p.MissingGauges.Keys)
                {
                    string[] sItems =
                    {
                        s,
                        p.Path
                    };
                    ListViewItem lItem = new ListViewItem(sItems);
                    lItem.ImageIndex = 2;
                    // State image 2 marks the row as missing, next to 0 for used and 1 for unused
                    // in the other lists.
                    lItem.StateImageIndex = 2;
                    lItem.Tag = p;
                    m_ListViewMissingGauges.Items.Add(lItem);
                }
            }
            m_ListViewMissingGauges.Columns[0].Width = -1;
            m_ListViewMissingGauges.Columns[1].Width = -1;

            m_ListViewMissingGauges.EndUpdate();
            this.UpdateStatusBar(null, true);
            this.UpdateEnableState();
        }

        /// <summary>
        /// Enters the busy state for one step: records the step for Stop, disables Clean, Options
        /// and Start, and enables Stop in both the toolbar and the menu. Each step calls it again,
        /// so m_CurrentScan always names the step now running.
        /// </summary>
        private void SetStartScan(string p_Message, ScanBase p_ScanBase)
        {
            m_CurrentScan = p_ScanBase;
            m_ToolBarButtonClean.Enabled = false;
            m_MenuItemStartCleaning.Enabled = false;
            m_ToolBarButtonOptions.Enabled = false;
            m_MenuItemOptions.Enabled = false;
            m_ToolBarButtonStartScan.Enabled = false;
            m_MenuItemStartScanning.Enabled = false;
            m_ToolBarButtonStopScan.Enabled = true;
            m_MenuItemStopScanning.Enabled = true;
            m_ColorFadeBusyBar.Visible = true;

            this.UpdateStatusBar(p_Message, false);
            m_ColorFadeBusyBar.Start();
        }
        /// <summary>
        /// Leaves the busy state and clears m_CurrentScan. Clean is enabled again only when
        /// p_bAborted is false; after an abort it stays disabled until a later scan ends otherwise.
        /// </summary>
        private void SetStopScan(bool p_bAborted)
        {
            this.Cursor = Cursors.Default;
            m_CurrentScan = null;
            m_ToolBarButtonClean.Enabled = !p_bAborted;
            m_MenuItemStartCleaning.Enabled = !p_bAborted; 
            m_ToolBarButtonOptions.Enabled = true;
            m_MenuItemOptions.Enabled = true;
            m_ToolBarButtonStartScan.Enabled = true;
            m_MenuItemStartScanning.Enabled = true;
            m_ToolBarButtonStopScan.Enabled = false;
            m_MenuItemStopScanning.Enabled = false;
            m_ColorFadeBusyBar.Stop();
            this.UpdateStatusBar(null, false);
            m_ColorFadeBusyBar.Visible = false;

        }
        /// <summary>
        /// A null message resets the main panel to "Idle...". p_UpdateAll also writes the gauge and
        /// panel counts, so it needs the analyzer to exist.
        /// </summary>
        private void UpdateStatusBar(string p_Message, bool p_UpdateAll)
        {
            if (p_Message == null)
            {
                m_StatusBarPanelMain.Text = "Idle...";
            }
            else
            {
                m_StatusBarPanelMain.Text = p_Message;
            }
            if (p_UpdateAll)
            {
                m_StatusBarPanelGauges.Text = m_GaugePanelAnalyzer.GaugeCollection.Gauges.Count.ToString() + " gauges";
                m_StatusBarPanelPanels.Text = m_GaugePanelAnalyzer.PanelCollection.Panels.Count.ToString() + " panels";
            }
        }
        /// <summary>
        /// Empties the counter panels, unlike UpdateStatusBar, which can only overwrite them.
        /// </summary>
        private void CleanStatusbar()
        {
            m_StatusBarPanelMain.Text = "Idle...";
            m_StatusBarPanelGauges.Text = "";
            m_StatusBarPanelPanels.Text = "";
        }

        /// <summary>
        /// Reapplies the stored proportion to the current panel height. For example, 0.26 × 600
        /// gives a split position of 156, truncated by the int cast. Resizes before OnMainFormLoad
        /// sets the fraction are ignored.
        /// </summary>
        private void OnResize(object sender, System.EventArgs e)
        {
            if (m_SplitterFractionalPosition > 0)
            {
                // The flag stays set only around this assignment, so the SplitterMoved event it
                // raises does not overwrite the stored fraction.
                m_SplitterSetActive = true;
                m_SplitterMain.SplitPosition = (int)(m_SplitterFractionalPosition * m_PanelMain.Size.Height);
                m_SplitterSetActive = false;
            }
        }

        /// <summary>
        /// Only splitter moves made by the user update the stored proportion, measured against the
        /// current panel height.
        /// </summary>
        private void OnSplitterMainMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            if (!m_SplitterSetActive)
            {
                m_SplitterFractionalPosition = (double)m_SplitterMain.SplitPosition / m_PanelMain.Size.Height;
            }
        }

        /// <summary>
        /// Maps the selected tab to its list view and clears the detail box. The Info tab, and any
        /// tab not listed here, sets m_CurrentListView to null, which disables all selection
        /// commands.
        /// </summary>
        private void OnTabPageClicked(object sender, System.EventArgs e)
        {
            TabControl tab = (TabControl)sender;
            this.m_CurrentTabPage = tab.SelectedTab;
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
            this.UpdateEnableState();
        }

        private void OnContextMenuItemPropertiesClick(object sender, System.EventArgs e)
        {
            OnShowProperties();
        }

        /// <summary>
        /// Wired to every list view, but it reads m_CurrentListView rather than the sender. For an
        /// item whose Tag is an IFsFileObject it shows the name and path in bold, followed by the
        /// object's summary.
        /// </summary>
        private void OnListViewSelectionChanged(object sender, System.EventArgs e)
        {
            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0)
            {
                if (m_CurrentListView.SelectedItems[0].Tag != null &&
                    m_CurrentListView.SelectedItems[0].Tag is ZalroVia.GaugeExplorer.IFsFileObject)
                {
                    IFsFileObject ifsfo = ((IFsFileObject)m_CurrentListView.SelectedItems[0].Tag);
                    m_RTBSubInfo.Clear();
                    m_RTBSubInfo.Append("Name:\t");
                    m_RTBSubInfo.Bold = true;
                    m_RTBSubInfo.Append(ifsfo.Name);
                    m_RTBSubInfo.Bold = false;
                    // NewLine(2) leaves a blank line between the entries.
                    m_RTBSubInfo.NewLine(2);
                    m_RTBSubInfo.Append("Path:\t");
                    m_RTBSubInfo.Bold = true;
                    m_RTBSubInfo.Append(ifsfo.Path);
                    m_RTBSubInfo.Bold = false;
                    m_RTBSubInfo.NewLine(2);
                    m_RTBSubInfo.Append(ifsfo.Summary);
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
            this.UpdateEnableState();
        }
        /// <summary>
        /// Disables every selection command first, then enables only what the current list and its
        /// selection allow. Properties and Details are enabled for any selected item in the six
        /// lists. Both edit commands need the panels list, and the second one also needs a
        /// non-empty second editor setting.
        /// </summary>
        private void UpdateEnableState()
        {
            m_ToolBarButtonDetails.Enabled = false;
            m_ToolBarButtonEdit.Enabled = false;
            m_ToolBarButtonProperties.Enabled = false;
            m_ToolBarButtonFSPS.Enabled = false;
            m_MenuItemViewDetails.Enabled = false;
            m_MenuItemViewProperties.Enabled = false;
            m_MenuItemEdit1.Enabled = false;
            m_MenuItemEdit2.Enabled = false;

            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0)
            {
                m_ToolBarButtonProperties.Enabled = true;
                m_MenuItemViewProperties.Enabled = true;
                if (m_CurrentListView == m_ListViewBackuped || 
                    m_CurrentListView == m_ListViewGauges ||
                    m_CurrentListView == m_ListViewMissingGauges ||
                    m_CurrentListView == m_ListViewUnusedGauges ||
                    m_CurrentListView == m_ListViewUsedGauges ||
                    m_CurrentListView == m_ListViewPanels)
                {
                    m_ToolBarButtonDetails.Enabled = true;
                    m_MenuItemViewDetails.Enabled = true;
                }
                if (m_CurrentListView == m_ListViewPanels)
                {
                    m_ToolBarButtonEdit.Enabled = true;
                    m_MenuItemEdit1.Enabled = true;
                    if (GESettings.Instance.Editor2 != "")
                    {
                        m_ToolBarButtonFSPS.Enabled = true;
                        m_MenuItemEdit2.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected panel file in the text editor. The handler repeats the enable checks,
        /// because the toolbar and menu also route here.
        /// </summary>
        private void OnContextMenuItemEditClick(object sender, System.EventArgs e)
        {
            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0 &&
                m_CurrentListView == m_ListViewPanels &&
                m_CurrentListView.SelectedItems[0].Tag != null &&
                m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
            {
                IFsFileObject ifsfo = ((IFsFileObject)m_CurrentListView.SelectedItems[0].Tag);
                CallExternals.CallTextEditor(ifsfo.Path);
            }
        }
        /// <summary>
        /// Gauge lists open a GaugeDetails dialog, with the Tag cast to Gauge. The panels and
        /// missing-gauges lists open a PanelDetails dialog with the Tag cast to Panel, and pass the
        /// gauge collection so the panel's gauges can be resolved. Without a selection nothing
        /// happens.
        /// </summary>
        private void OnContextMenuItemDetailsClick(object sender, System.EventArgs e)
        {
            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0 )
            {
                if ( m_CurrentListView == m_ListViewBackuped ||
                    m_CurrentListView == m_ListViewGauges ||
                    m_CurrentListView == m_ListViewUnusedGauges ||
                    m_CurrentListView == m_ListViewUsedGauges)
                {
                    if (m_CurrentListView.SelectedItems[0].Tag != null &&
                            m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
                    {
                        Gauge gauge = ((Gauge)m_CurrentListView.SelectedItems[0].Tag);
                        GaugeDetails oDetails = new GaugeDetails(gauge);
                        oDetails.ShowDialog(this);
                    }
                }
                else if ( m_CurrentListView == m_ListViewPanels ||
                    m_CurrentListView == m_ListViewMissingGauges )
                {
                    if (m_CurrentListView.SelectedItems[0].Tag != null &&
                            m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
                    {
                        Panel p = ((Panel)m_CurrentListView.SelectedItems[0].Tag);
                        PanelDetails oDetails = new PanelDetails(p, m_GaugePanelAnalyzer.GaugeCollection);
                        oDetails.ShowDialog(this);
                    }
                }
                 
            }
        }

        /// <summary>
        /// Sets the item states each time the menu opens. Unlike UpdateEnableState, it needs only a
        /// current list, not a selection. The click handlers check the selection themselves and do
        /// nothing without one.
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
                if (m_CurrentListView == m_ListViewBackuped ||
                    m_CurrentListView == m_ListViewGauges ||
                    m_CurrentListView == m_ListViewMissingGauges ||
                    m_CurrentListView == m_ListViewUnusedGauges ||
                    m_CurrentListView == m_ListViewUsedGauges ||
                    m_CurrentListView == m_ListViewPanels)
                {
                    m_ContextMenuItemDetails.Enabled = true;
                }
                if (m_CurrentListView == m_ListViewPanels)
                {
                    m_ContextMenuItemEdit.Enabled = true;
                    if (GESettings.Instance.Editor2 != "")
                    {
                        m_ContextMenuItemPanelEditor.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same checks as the text-editor command, but the selected panel file is opened with the
        /// panel editor.
        /// </summary>
        private void OnContextMenuItemPanelEditorClick(object sender, System.EventArgs e)
        {
            if (m_CurrentListView != null && m_CurrentListView.SelectedItems.Count > 0 &&
                m_CurrentListView == m_ListViewPanels &&
                m_CurrentListView.SelectedItems[0].Tag != null &&
                m_CurrentListView.SelectedItems[0].Tag is IFsFileObject)
            {
                IFsFileObject ifsfo = ((IFsFileObject)m_CurrentListView.SelectedItems[0].Tag);
                CallExternals.CallPanelEditor(ifsfo.Path);
            }
        }

        /// <summary>
        /// A double-click takes the same path as the Details command, so it obeys the same list and
        /// Tag rules.
        /// </summary>
        private void OnListViewDoubleClick(object sender, System.EventArgs e)
        {
            this.OnContextMenuItemDetailsClick(sender, e);
        }

        private void OnAbout(object sender, System.EventArgs e)
        {
            AboutDialog about = new AboutDialog();
            about.ShowDialog(this);
        }

        /// <summary>
        /// Opens the delete/move dialog on the current analysis results. Only an OK result starts a
        /// full rescan, so the lists show the files as they are after the cleanup.
        /// </summary>
        private void OnStartClean(object sender, System.EventArgs e)
        {
            DeleteMoveDialog oDelDialog = new DeleteMoveDialog(m_GaugePanelAnalyzer);
            oDelDialog.ShowDialog(this);
            if (oDelDialog.DialogResult == DialogResult.OK)
            {
                RescanGauges();
            }
        }

        private void OnHelp(object sender, System.EventArgs e)
        {
            // The help file is looked up in the directory of the running executable, not in the
            // working directory.
            System.IO.FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            System.Windows.Forms.Help.ShowHelp(this, fi.Directory.FullName + "\\GaugeExplorer.chm",
                HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// F1 opens the same table of contents as the Help menu item.
        /// </summary>
        private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            System.IO.FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            System.Windows.Forms.Help.ShowHelp(this, fi.Directory.FullName + "\\GaugeExplorer.chm",
                HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Shared handler for the menu items that mirror toolbar buttons; it dispatches on which
        /// item raised the event. Exit, Options, About and Help have their own handlers.
        /// </summary>
        private void OnMenuClick(object sender, System.EventArgs e)
        {
            if (sender == m_MenuItemStartScanning)
            {
                this.RescanGauges();
            }
            else if (sender == m_MenuItemViewProperties)
            {
                this.OnShowProperties();
            }
            else if (sender == m_MenuItemEdit1)
            {
                OnContextMenuItemEditClick(sender, e);
            }
            else if (sender == m_MenuItemEdit2)
            {
                OnContextMenuItemPanelEditorClick(sender, e);
            }
            else if (sender == m_MenuItemViewDetails)
            {
                OnContextMenuItemDetailsClick(sender, e);
            }
            else if (sender == m_MenuItemStartCleaning)
            {
                OnStartClean(sender, e);
            }
            else if (sender == m_MenuItemStopScanning)
            {
                OnStop(sender, e);
            }
            this.UpdateEnableState();
        }
		/// <summary>
		/// Shows a popup only when the taskbar notification setting is on. Otherwise the call does
		/// nothing.
		/// </summary>
		public void NotifiyTaskbar(object sender, string p_sText)
		{
			// The popup is created with the form, so it is ready for every scan step's end.
			if (GESettings.Instance.NotifyTaskbar)
			{
				m_TaskbarNotifier.Show("Info", p_sText,500,3000,500);
			}
		}
	}
}
