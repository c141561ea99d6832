/*
 * Shows one panel's path, the gauges it uses and the gauges it lacks, and offers buttons that open
 * the panel's file in an external text editor or panel editor. The two-argument constructor stores
 * the panel and the gauge collection, and the Load handler then fills both list views and the
 * three summary labels from them. Each used gauge name is matched against the collection before it
 * is listed, while missing names are listed as they are. Built with the parameterless constructor,
 * the panel stays null, so loading shows empty lists and labels and both edit buttons do nothing.
 */
namespace ZalroVia.GaugeExplorer
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the details of a panel.
	/// </summary>
	public class PanelDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null means no panel was given. OnLoad, OnEditText and OnEditGraphical all check it and
		/// then do nothing.
		/// </summary>
		private Panel m_Panel						= null;
		/// <summary>
		/// Only read in OnLoad, and only when m_Panel is set, so it must be non-null whenever a
		/// panel is passed in.
		/// </summary>
		private GaugeCollection m_GaugeCollection	= null;
		private System.Windows.Forms.Button m_ButtonClose;
		private System.Windows.Forms.GroupBox m_GroupBoxDetails;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelPath;
		private System.Windows.Forms.Button m_ButtonOpenPanel;
		private System.Windows.Forms.Button m_ButtonEditGraphical;
		private System.Windows.Forms.ImageList m_ImageList;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelMissinggauges;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelUsedGauges;
		private System.Windows.Forms.GroupBox m_GroupBoxUsedGauges;
		private System.Windows.Forms.GroupBox m_GroupBoxMissingGauges;
		private System.Windows.Forms.ListView m_ListViewUsedGauges;
		private System.Windows.Forms.ListView m_ListViewMissingGauges;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.ComponentModel.IContainer components;
		private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewUsedSortManager;
		private ZalroVia.GaugeExplorer.Helper.ListViewSortManager m_ListViewMissingSortManager;
	
		public PanelDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// init the sorters
			InitSortManagers();
		}

		/// <summary>
		/// InitializeComponent must run before InitSortManagers, because the sort managers are
		/// handed list views that exist only after it.
		/// </summary>
		public PanelDetails(Panel p_Panel, GaugeCollection p_GaugeCollection)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// assign
			m_Panel				= p_Panel;
			m_GaugeCollection	= p_GaugeCollection;
			// init the sorters
			InitSortManagers();
		}

		/// <summary>
		/// initialize the list sorters
		/// </summary>
		private void InitSortManagers()
		{
			// setup sorters
			m_ListViewUsedSortManager = new ZalroVia.GaugeExplorer.Helper.ListViewSortManager(m_ListViewUsedGauges,
				new System.Type[] {typeof (ZalroVia.GaugeExplorer.Helper.ListViewTextSort), typeof (ZalroVia.GaugeExplorer.Helper.ListViewTextSort), typeof(ZalroVia.GaugeExplorer.Helper.ListViewInt32Sort), typeof (ZalroVia.GaugeExplorer.Helper.ListViewTextSort)});
			// One sorter type per column: the missing list has only the Name column. The used
			// list's third column, Used, is sorted as Int32, so 10 comes after 9 rather than
			// before it as text would.
			m_ListViewMissingSortManager = new ZalroVia.GaugeExplorer.Helper.ListViewSortManager(m_ListViewMissingGauges, new System.Type[] {typeof (ZalroVia.GaugeExplorer.Helper.ListViewTextSort)});
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose; the base call always
			// runs.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PanelDetails));
			this.m_ButtonClose = new System.Windows.Forms.Button();
			this.m_GroupBoxDetails = new System.Windows.Forms.GroupBox();
			this.m_LabelMissinggauges = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelUsedGauges = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelPath = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_GroupBoxUsedGauges = new System.Windows.Forms.GroupBox();
			this.m_ListViewUsedGauges = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_ButtonOpenPanel = new System.Windows.Forms.Button();
			this.m_ButtonEditGraphical = new System.Windows.Forms.Button();
			this.m_GroupBoxMissingGauges = new System.Windows.Forms.GroupBox();
			this.m_ListViewMissingGauges = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.m_GroupBoxDetails.SuspendLayout();
			this.m_GroupBoxUsedGauges.SuspendLayout();
			this.m_GroupBoxMissingGauges.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ButtonClose
			// 
			this.m_ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.m_ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonClose.Location = new System.Drawing.Point(608, 480);
			this.m_ButtonClose.Name = "m_ButtonClose";
			this.m_ButtonClose.TabIndex = 0;
			this.m_ButtonClose.Text = "Close";
			this.m_ButtonClose.Click += new System.EventHandler(this.OnButtonClose);
			// 
			// m_GroupBoxDetails
			// 
			this.m_GroupBoxDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_GroupBoxDetails.Controls.Add(this.m_LabelMissinggauges);
			this.m_GroupBoxDetails.Controls.Add(this.m_LabelUsedGauges);
			this.m_GroupBoxDetails.Controls.Add(this.m_LabelPath);
			this.m_GroupBoxDetails.Location = new System.Drawing.Point(8, 8);
			this.m_GroupBoxDetails.Name = "m_GroupBoxDetails";
			this.m_GroupBoxDetails.Size = new System.Drawing.Size(688, 120);
			this.m_GroupBoxDetails.TabIndex = 1;
			this.m_GroupBoxDetails.TabStop = false;
			this.m_GroupBoxDetails.Text = "Details";
			// 
			// m_LabelMissinggauges
			// 
			this.m_LabelMissinggauges.BorderColor = System.Drawing.Color.White;
			this.m_LabelMissinggauges.BorderWidth = 2;
			this.m_LabelMissinggauges.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelMissinggauges.HasBorder = true;
			this.m_LabelMissinggauges.LabelText = "Missing Gauges";
			this.m_LabelMissinggauges.LabelWidth = 150;
			this.m_LabelMissinggauges.Location = new System.Drawing.Point(3, 84);
			this.m_LabelMissinggauges.Name = "m_LabelMissinggauges";
			this.m_LabelMissinggauges.ReadOnly = true;
			this.m_LabelMissinggauges.Size = new System.Drawing.Size(682, 34);
			this.m_LabelMissinggauges.TabIndex = 3;
			this.m_LabelMissinggauges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelMissinggauges.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelMissinggauges.ValueText = "";
			// 
			// m_LabelUsedGauges
			// 
			this.m_LabelUsedGauges.BorderColor = System.Drawing.Color.White;
			this.m_LabelUsedGauges.BorderWidth = 2;
			this.m_LabelUsedGauges.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelUsedGauges.HasBorder = true;
			this.m_LabelUsedGauges.LabelText = "Used Gauges";
			this.m_LabelUsedGauges.LabelWidth = 150;
			this.m_LabelUsedGauges.Location = new System.Drawing.Point(3, 50);
			this.m_LabelUsedGauges.Name = "m_LabelUsedGauges";
			this.m_LabelUsedGauges.ReadOnly = true;
			this.m_LabelUsedGauges.Size = new System.Drawing.Size(682, 34);
			this.m_LabelUsedGauges.TabIndex = 2;
			this.m_LabelUsedGauges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelUsedGauges.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelUsedGauges.ValueText = "";
			// 
			// m_LabelPath
			// 
			this.m_LabelPath.BorderColor = System.Drawing.Color.White;
			this.m_LabelPath.BorderWidth = 2;
			this.m_LabelPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelPath.HasBorder = true;
			this.m_LabelPath.LabelText = "Path";
			this.m_LabelPath.LabelWidth = 150;
			this.m_LabelPath.Location = new System.Drawing.Point(3, 16);
			this.m_LabelPath.Name = "m_LabelPath";
			this.m_LabelPath.ReadOnly = true;
			this.m_LabelPath.Size = new System.Drawing.Size(682, 34);
			this.m_LabelPath.TabIndex = 1;
			this.m_LabelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelPath.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelPath.ValueText = "";
			// 
			// m_GroupBoxUsedGauges
			// 
			this.m_GroupBoxUsedGauges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_GroupBoxUsedGauges.Controls.Add(this.m_ListViewUsedGauges);
			this.m_GroupBoxUsedGauges.Location = new System.Drawing.Point(8, 136);
			this.m_GroupBoxUsedGauges.Name = "m_GroupBoxUsedGauges";
			this.m_GroupBoxUsedGauges.Size = new System.Drawing.Size(688, 216);
			this.m_GroupBoxUsedGauges.TabIndex = 3;
			this.m_GroupBoxUsedGauges.TabStop = false;
			this.m_GroupBoxUsedGauges.Text = "Used Gauges";
			// 
			// m_ListViewUsedGauges
			// 
			this.m_ListViewUsedGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader1,
																								   this.columnHeader2,
																								   this.columnHeader3,
																								   this.columnHeader4});
			this.m_ListViewUsedGauges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListViewUsedGauges.Location = new System.Drawing.Point(3, 16);
			this.m_ListViewUsedGauges.MultiSelect = false;
			this.m_ListViewUsedGauges.Name = "m_ListViewUsedGauges";
			this.m_ListViewUsedGauges.Size = new System.Drawing.Size(682, 197);
			this.m_ListViewUsedGauges.SmallImageList = this.m_ImageList;
			this.m_ListViewUsedGauges.TabIndex = 0;
			this.m_ListViewUsedGauges.View = System.Windows.Forms.View.Details;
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
			// columnHeader3
			// 
			this.columnHeader3.Text = "Used";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Folder";
			// 
			// m_ImageList
			// 
			this.m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
			this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_ButtonOpenPanel
			// 
			this.m_ButtonOpenPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.m_ButtonOpenPanel.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonOpenPanel.Image")));
			this.m_ButtonOpenPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonOpenPanel.Location = new System.Drawing.Point(8, 480);
			this.m_ButtonOpenPanel.Name = "m_ButtonOpenPanel";
			this.m_ButtonOpenPanel.Size = new System.Drawing.Size(136, 23);
			this.m_ButtonOpenPanel.TabIndex = 4;
			this.m_ButtonOpenPanel.Text = "&Edit Panel (Text)";
			this.m_ButtonOpenPanel.Click += new System.EventHandler(this.OnEditText);
			// 
			// m_ButtonEditGraphical
			// 
			this.m_ButtonEditGraphical.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.m_ButtonEditGraphical.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonEditGraphical.Image")));
			this.m_ButtonEditGraphical.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_ButtonEditGraphical.Location = new System.Drawing.Point(152, 480);
			this.m_ButtonEditGraphical.Name = "m_ButtonEditGraphical";
			this.m_ButtonEditGraphical.Size = new System.Drawing.Size(136, 23);
			this.m_ButtonEditGraphical.TabIndex = 4;
			this.m_ButtonEditGraphical.Text = "&Edit Panel";
			this.m_ButtonEditGraphical.Click += new System.EventHandler(this.OnEditGraphical);
			// 
			// m_GroupBoxMissingGauges
			// 
			this.m_GroupBoxMissingGauges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_GroupBoxMissingGauges.Controls.Add(this.m_ListViewMissingGauges);
			this.m_GroupBoxMissingGauges.Location = new System.Drawing.Point(8, 352);
			this.m_GroupBoxMissingGauges.Name = "m_GroupBoxMissingGauges";
			this.m_GroupBoxMissingGauges.Size = new System.Drawing.Size(688, 120);
			this.m_GroupBoxMissingGauges.TabIndex = 5;
			this.m_GroupBoxMissingGauges.TabStop = false;
			this.m_GroupBoxMissingGauges.Text = "Missing Gauges";
			// 
			// m_ListViewMissingGauges
			// 
			this.m_ListViewMissingGauges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									   this.columnHeader5});
			this.m_ListViewMissingGauges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListViewMissingGauges.Location = new System.Drawing.Point(3, 16);
			this.m_ListViewMissingGauges.MultiSelect = false;
			this.m_ListViewMissingGauges.Name = "m_ListViewMissingGauges";
			this.m_ListViewMissingGauges.Size = new System.Drawing.Size(682, 101);
			this.m_ListViewMissingGauges.SmallImageList = this.m_ImageList;
			this.m_ListViewMissingGauges.TabIndex = 1;
			this.m_ListViewMissingGauges.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Name";
			this.columnHeader5.Width = 120;
			// 
			// PanelDetails
			// 
			this.AcceptButton = this.m_ButtonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonClose;
			this.ClientSize = new System.Drawing.Size(704, 509);
			this.Controls.Add(this.m_GroupBoxMissingGauges);
			this.Controls.Add(this.m_ButtonOpenPanel);
			this.Controls.Add(this.m_GroupBoxUsedGauges);
			this.Controls.Add(this.m_GroupBoxDetails);
			this.Controls.Add(this.m_ButtonClose);
			this.Controls.Add(this.m_ButtonEditGraphical);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PanelDetails";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "PanelDetails";
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_GroupBoxDetails.ResumeLayout(false);
			this.m_GroupBoxUsedGauges.ResumeLayout(false);
			this.m_GroupBoxMissingGauges.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Close Button was pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnButtonClose(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Edit the panel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditText(object sender, System.EventArgs e)
		{
			if (m_Panel != null)
			{
				// The panel's file path goes to the external text editor.
				ZalroVia.GaugeExplorer.Helper.CallExternals.CallTextEditor(m_Panel.Path);
			}
		}

		/// <summary>
		/// Edit the panel, graphical
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditGraphical(object sender, System.EventArgs e)
		{
			if (m_Panel != null)
			{
				// Same path as the text button, but given to the graphical panel editor.
				ZalroVia.GaugeExplorer.Helper.CallExternals.CallPanelEditor(m_Panel.Path);
			}
		}

		/// <summary>
		/// Sets the constant values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLoad(object sender, System.EventArgs e)
		{
			bool bFilled = false;

			if (m_Panel != null)
			{
				// based on the path, and the gauge type, fill the used gauges
				m_ListViewUsedGauges.Items.Clear();
				m_ListViewUsedGauges.BeginUpdate();
				// Each name is looked up as given, then with ".cab", then with ".gau", and the
				// first match wins. For example, "foo" tries "foo", then "foo.cab", then
				// "foo.gau". A name matching none of these gets no row.
				foreach (string sUsedGauge in m_Panel.UsedGauges.Keys)
				{
					// check to see if the gauge is in the gauge collection
					Gauge gtGauge = null;
					if (m_GaugeCollection.Gauges.ContainsKey(sUsedGauge))
						gtGauge = (Gauge)m_GaugeCollection.Gauges[sUsedGauge];
					else
					{
						if (m_GaugeCollection.Gauges.ContainsKey(sUsedGauge + ".cab"))
							gtGauge = (Gauge)m_GaugeCollection.Gauges[sUsedGauge + ".cab"];
						else if (m_GaugeCollection.Gauges.ContainsKey(sUsedGauge + ".gau"))
							gtGauge = (Gauge)m_GaugeCollection.Gauges[sUsedGauge + ".gau"];
					}
					if (gtGauge != null)
					{
						string[] sItems		= new string[4];
						sItems[0] = gtGauge.Name;
						sItems[1] = gtGauge.GaugeTypeString;
						sItems[2] = gtGauge.Used.ToString();
						sItems[3] = ZalroVia.GaugeExplorer.Helper.FileOperations.GetDirname(gtGauge.Path);
						// create a new list viewitem and add it
						ListViewItem lviItem	= new ListViewItem(sItems);
						// The gauge type picks the icon: 0 for gauge files, 1 for cabinets, 2 for
						// XML folders. Any other type leaves the loop through continue, so the
						// item is not added and bFilled is not set.
						if (gtGauge.GaugeType == EGaugeType.eGaugefile)
							lviItem.ImageIndex	= 0;
						else if (gtGauge.GaugeType == EGaugeType.eCabinetfile)
							lviItem.ImageIndex	= 1;
						else if (gtGauge.GaugeType == EGaugeType.eXMLFolder)
							lviItem.ImageIndex	= 2;
						else
							continue;
						m_ListViewUsedGauges.Items.Add(lviItem);
						bFilled					= true;
					}
				}
				// fix the sizes of the columns
				if (bFilled)
				{
					// A width of -1 sizes the Name and Folder columns to their longest item. It is
					// applied only when at least one row was added.
					m_ListViewUsedGauges.Columns[0].Width = -1;
					m_ListViewUsedGauges.Columns[3].Width = -1;
				}
				m_ListViewUsedGauges.EndUpdate();

				// do the same for the missing gauges
				m_ListViewMissingGauges.Items.Clear();
				m_ListViewMissingGauges.BeginUpdate();
				bFilled				= false;
				foreach (string sMissingGauge in m_Panel.MissingGauges.Keys)
				{
					string[] sItems		= new string[1];
					sItems[0] = sMissingGauge;
					// create a new list viewitem and add it
					ListViewItem lviItem	= new ListViewItem(sItems);
					// Index 3 is the image list entry used for every missing gauge.
					lviItem.ImageIndex		= 3;
					m_ListViewMissingGauges.Items.Add(lviItem);
					bFilled					= true;
				}
				// fix the sizes of the columns
				if (bFilled)
				{
					m_ListViewMissingGauges.Columns[0].Width = -1;
				}
				m_ListViewMissingGauges.EndUpdate();

				// fill line labels and values
				m_LabelPath.ValueText			= m_Panel.Path;
				// The counts come straight from the panel's dictionaries. The used count can
				// therefore be larger than the number of rows shown when lookups fail or types are
				// skipped.
				m_LabelUsedGauges.ValueText		= m_Panel.UsedGauges.Count.ToString();
				m_LabelMissinggauges.ValueText	= m_Panel.MissingGauges.Count.ToString();
			}
		}
	}
}
