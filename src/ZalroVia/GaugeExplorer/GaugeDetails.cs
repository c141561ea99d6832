/*
 * Shows one gauge's properties in a dialog and lists the panel files that use it, so the user can
 * open a chosen panel in a text or graphical editor. The gauge comes in through the constructor,
 * and OnLoad copies its fields into read-only label controls and fills the list box. Selecting a
 * list entry turns on the two edit buttons, which pass the selected string to CallExternals. The
 * Close button is both the Accept and the Cancel button, so Enter and Escape both close the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using ZalroVia.GaugeExplorer.Helper;

namespace ZalroVia.GaugeExplorer
{
	public class GaugeDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ButtonClose;
		private System.Windows.Forms.GroupBox m_GroupBoxDetails;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelName;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelPath;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelType;
		private System.Windows.Forms.ListBox m_ListBoxPanels;
		private System.Windows.Forms.GroupBox m_GroupBoxPanels;
		private System.Windows.Forms.Button m_ButtonOpenPanel;
		private System.Windows.Forms.Button m_ButtonEditGraphical;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelUsed;
		private System.Windows.Forms.Label m_LabelIcon;
		private System.Windows.Forms.ImageList m_ImageList;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelLeft;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelCreated;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelVersion;
		private System.Windows.Forms.Panel panelMiddle;
		private System.Windows.Forms.Panel panelRight;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelCompany;
		private ZalroVia.GaugeExplorer.Helper.CUILabelValueControl m_LabelLanguage;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stays null with the parameterless constructor; OnLoad then fills nothing and the dialog
		/// shows empty fields and an empty list.
		/// </summary>
		Gauge m_Gauge = null;
		public GaugeDetails() {
			//
			// Erforderlich für die Windows Forms-Designerunterstützung
			//
			InitializeComponent();
		}
		/// <summary>
		/// The gauge must be given here, before the form is shown, because OnLoad reads m_Gauge
		/// when the Load event fires.
		/// </summary>
		public GaugeDetails(Gauge p_Gauge) {
			//
			// Erforderlich für die Windows Forms-Designerunterstützung
			//
			InitializeComponent();
			
			m_Gauge = p_Gauge;	
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components owns the ImageList, so it is only released on an explicit dispose and not
			// from the finalizer path.
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GaugeDetails));
			this.m_ButtonClose = new System.Windows.Forms.Button();
			this.m_GroupBoxDetails = new System.Windows.Forms.GroupBox();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.m_LabelCompany = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelLanguage = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.panelMiddle = new System.Windows.Forms.Panel();
			this.m_LabelVersion = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelCreated = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.m_LabelUsed = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelType = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.panelTop = new System.Windows.Forms.Panel();
			this.m_LabelName = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_LabelPath = new ZalroVia.GaugeExplorer.Helper.CUILabelValueControl();
			this.m_ListBoxPanels = new System.Windows.Forms.ListBox();
			this.m_GroupBoxPanels = new System.Windows.Forms.GroupBox();
			this.m_ButtonOpenPanel = new System.Windows.Forms.Button();
			this.m_ButtonEditGraphical = new System.Windows.Forms.Button();
			this.m_LabelIcon = new System.Windows.Forms.Label();
			this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_GroupBoxDetails.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelMiddle.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.m_GroupBoxPanels.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ButtonClose
			// 
			this.m_ButtonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonClose.Location = new System.Drawing.Point(648, 488);
			this.m_ButtonClose.Name = "m_ButtonClose";
			this.m_ButtonClose.TabIndex = 0;
			this.m_ButtonClose.Text = "Close";
			this.m_ButtonClose.Click += new System.EventHandler(this.OnButtonClose);
			// 
			// m_GroupBoxDetails
			// 
			this.m_GroupBoxDetails.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_GroupBoxDetails.Controls.Add(this.panelBottom);
			this.m_GroupBoxDetails.Controls.Add(this.panelTop);
			this.m_GroupBoxDetails.Location = new System.Drawing.Point(8, 8);
			this.m_GroupBoxDetails.Name = "m_GroupBoxDetails";
			this.m_GroupBoxDetails.Size = new System.Drawing.Size(728, 176);
			this.m_GroupBoxDetails.TabIndex = 1;
			this.m_GroupBoxDetails.TabStop = false;
			this.m_GroupBoxDetails.Text = "Details";
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.panelRight);
			this.panelBottom.Controls.Add(this.panelMiddle);
			this.panelBottom.Controls.Add(this.panelLeft);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.Location = new System.Drawing.Point(3, 88);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(722, 85);
			this.panelBottom.TabIndex = 5;
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.m_LabelCompany);
			this.panelRight.Controls.Add(this.m_LabelLanguage);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(480, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(242, 85);
			this.panelRight.TabIndex = 2;
			// 
			// m_LabelCompany
			// 
			this.m_LabelCompany.BorderColor = System.Drawing.Color.White;
			this.m_LabelCompany.BorderWidth = 2;
			this.m_LabelCompany.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelCompany.HasBorder = true;
			this.m_LabelCompany.LabelText = "Company";
			this.m_LabelCompany.LabelWidth = 80;
			this.m_LabelCompany.Location = new System.Drawing.Point(0, 40);
			this.m_LabelCompany.Name = "m_LabelCompany";
			this.m_LabelCompany.ReadOnly = true;
			this.m_LabelCompany.Size = new System.Drawing.Size(242, 40);
			this.m_LabelCompany.TabIndex = 5;
			this.m_LabelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelCompany.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelCompany.ValueText = "";
			// 
			// m_LabelLanguage
			// 
			this.m_LabelLanguage.BorderColor = System.Drawing.Color.White;
			this.m_LabelLanguage.BorderWidth = 2;
			this.m_LabelLanguage.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelLanguage.HasBorder = true;
			this.m_LabelLanguage.LabelText = "Language";
			this.m_LabelLanguage.LabelWidth = 80;
			this.m_LabelLanguage.Location = new System.Drawing.Point(0, 0);
			this.m_LabelLanguage.Name = "m_LabelLanguage";
			this.m_LabelLanguage.ReadOnly = true;
			this.m_LabelLanguage.Size = new System.Drawing.Size(242, 40);
			this.m_LabelLanguage.TabIndex = 4;
			this.m_LabelLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelLanguage.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelLanguage.ValueText = "";
			// 
			// panelMiddle
			// 
			this.panelMiddle.Controls.Add(this.m_LabelVersion);
			this.panelMiddle.Controls.Add(this.m_LabelCreated);
			this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMiddle.Location = new System.Drawing.Point(240, 0);
			this.panelMiddle.Name = "panelMiddle";
			this.panelMiddle.Size = new System.Drawing.Size(240, 85);
			this.panelMiddle.TabIndex = 1;
			// 
			// m_LabelVersion
			// 
			this.m_LabelVersion.BorderColor = System.Drawing.Color.White;
			this.m_LabelVersion.BorderWidth = 2;
			this.m_LabelVersion.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelVersion.HasBorder = true;
			this.m_LabelVersion.LabelText = "Version";
			this.m_LabelVersion.LabelWidth = 80;
			this.m_LabelVersion.Location = new System.Drawing.Point(0, 40);
			this.m_LabelVersion.Name = "m_LabelVersion";
			this.m_LabelVersion.ReadOnly = true;
			this.m_LabelVersion.Size = new System.Drawing.Size(240, 40);
			this.m_LabelVersion.TabIndex = 5;
			this.m_LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelVersion.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelVersion.ValueText = "";
			// 
			// m_LabelCreated
			// 
			this.m_LabelCreated.BorderColor = System.Drawing.Color.White;
			this.m_LabelCreated.BorderWidth = 2;
			this.m_LabelCreated.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelCreated.HasBorder = true;
			this.m_LabelCreated.LabelText = "Created";
			this.m_LabelCreated.LabelWidth = 80;
			this.m_LabelCreated.Location = new System.Drawing.Point(0, 0);
			this.m_LabelCreated.Name = "m_LabelCreated";
			this.m_LabelCreated.ReadOnly = true;
			this.m_LabelCreated.Size = new System.Drawing.Size(240, 40);
			this.m_LabelCreated.TabIndex = 4;
			this.m_LabelCreated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelCreated.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelCreated.ValueText = "";
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.m_LabelUsed);
			this.panelLeft.Controls.Add(this.m_LabelType);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(240, 85);
			this.panelLeft.TabIndex = 0;
			// 
			// m_LabelUsed
			// 
			this.m_LabelUsed.BorderColor = System.Drawing.Color.White;
			this.m_LabelUsed.BorderWidth = 2;
			this.m_LabelUsed.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelUsed.HasBorder = true;
			this.m_LabelUsed.LabelText = "Used";
			this.m_LabelUsed.LabelWidth = 80;
			this.m_LabelUsed.Location = new System.Drawing.Point(0, 40);
			this.m_LabelUsed.Name = "m_LabelUsed";
			this.m_LabelUsed.ReadOnly = true;
			this.m_LabelUsed.Size = new System.Drawing.Size(240, 40);
			this.m_LabelUsed.TabIndex = 3;
			this.m_LabelUsed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelUsed.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelUsed.ValueText = "";
			// 
			// m_LabelType
			// 
			this.m_LabelType.BorderColor = System.Drawing.Color.White;
			this.m_LabelType.BorderWidth = 2;
			this.m_LabelType.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelType.HasBorder = true;
			this.m_LabelType.LabelText = "Type";
			this.m_LabelType.LabelWidth = 80;
			this.m_LabelType.Location = new System.Drawing.Point(0, 0);
			this.m_LabelType.Name = "m_LabelType";
			this.m_LabelType.ReadOnly = true;
			this.m_LabelType.Size = new System.Drawing.Size(240, 40);
			this.m_LabelType.TabIndex = 2;
			this.m_LabelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelType.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelType.ValueText = "";
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.m_LabelName);
			this.panelTop.Controls.Add(this.m_LabelPath);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(3, 16);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(722, 72);
			this.panelTop.TabIndex = 4;
			// 
			// m_LabelName
			// 
			this.m_LabelName.BorderColor = System.Drawing.Color.White;
			this.m_LabelName.BorderWidth = 2;
			this.m_LabelName.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelName.HasBorder = true;
			this.m_LabelName.LabelText = "Gaugename";
			this.m_LabelName.LabelWidth = 80;
			this.m_LabelName.Location = new System.Drawing.Point(0, 34);
			this.m_LabelName.Name = "m_LabelName";
			this.m_LabelName.ReadOnly = true;
			this.m_LabelName.Size = new System.Drawing.Size(722, 34);
			this.m_LabelName.TabIndex = 0;
			this.m_LabelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelName.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelName.ValueText = "";
			// 
			// m_LabelPath
			// 
			this.m_LabelPath.BorderColor = System.Drawing.Color.White;
			this.m_LabelPath.BorderWidth = 2;
			this.m_LabelPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_LabelPath.HasBorder = true;
			this.m_LabelPath.LabelText = "Path";
			this.m_LabelPath.LabelWidth = 80;
			this.m_LabelPath.Location = new System.Drawing.Point(0, 0);
			this.m_LabelPath.Name = "m_LabelPath";
			this.m_LabelPath.ReadOnly = true;
			this.m_LabelPath.Size = new System.Drawing.Size(722, 34);
			this.m_LabelPath.TabIndex = 1;
			this.m_LabelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_LabelPath.ValueControlType = ZalroVia.GaugeExplorer.Helper.CUILabelValueControl.EUIValueControl.eLabel;
			this.m_LabelPath.ValueText = "";
			// 
			// m_ListBoxPanels
			// 
			this.m_ListBoxPanels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListBoxPanels.HorizontalScrollbar = true;
			this.m_ListBoxPanels.IntegralHeight = false;
			this.m_ListBoxPanels.Location = new System.Drawing.Point(3, 16);
			this.m_ListBoxPanels.Name = "m_ListBoxPanels";
			this.m_ListBoxPanels.Size = new System.Drawing.Size(722, 277);
			this.m_ListBoxPanels.TabIndex = 2;
			this.m_ListBoxPanels.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			this.m_ListBoxPanels.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
			// 
			// m_GroupBoxPanels
			// 
			this.m_GroupBoxPanels.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_GroupBoxPanels.Controls.Add(this.m_ListBoxPanels);
			this.m_GroupBoxPanels.Location = new System.Drawing.Point(8, 184);
			this.m_GroupBoxPanels.Name = "m_GroupBoxPanels";
			this.m_GroupBoxPanels.Size = new System.Drawing.Size(728, 296);
			this.m_GroupBoxPanels.TabIndex = 3;
			this.m_GroupBoxPanels.TabStop = false;
			this.m_GroupBoxPanels.Text = "Used in Panels";
			// 
			// m_ButtonOpenPanel
			// 
			this.m_ButtonOpenPanel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonOpenPanel.Enabled = false;
			this.m_ButtonOpenPanel.Location = new System.Drawing.Point(40, 488);
			this.m_ButtonOpenPanel.Name = "m_ButtonOpenPanel";
			this.m_ButtonOpenPanel.Size = new System.Drawing.Size(112, 23);
			this.m_ButtonOpenPanel.TabIndex = 4;
			this.m_ButtonOpenPanel.Text = "&Edit Panel (Text)";
			this.m_ButtonOpenPanel.Click += new System.EventHandler(this.OnEditText);
			// 
			// m_ButtonEditGraphical
			// 
			this.m_ButtonEditGraphical.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_ButtonEditGraphical.Enabled = false;
			this.m_ButtonEditGraphical.Location = new System.Drawing.Point(160, 488);
			this.m_ButtonEditGraphical.Name = "m_ButtonEditGraphical";
			this.m_ButtonEditGraphical.Size = new System.Drawing.Size(112, 23);
			this.m_ButtonEditGraphical.TabIndex = 4;
			this.m_ButtonEditGraphical.Text = "&Edit Panel";
			this.m_ButtonEditGraphical.Click += new System.EventHandler(this.OnEditGraphical);
			// 
			// m_LabelIcon
			// 
			this.m_LabelIcon.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_LabelIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_LabelIcon.ImageIndex = 0;
			this.m_LabelIcon.ImageList = this.m_ImageList;
			this.m_LabelIcon.Location = new System.Drawing.Point(8, 488);
			this.m_LabelIcon.Name = "m_LabelIcon";
			this.m_LabelIcon.Size = new System.Drawing.Size(20, 20);
			this.m_LabelIcon.TabIndex = 5;
			// 
			// m_ImageList
			// 
			this.m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
			this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// GaugeDetails
			// 
			this.AcceptButton = this.m_ButtonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonClose;
			this.ClientSize = new System.Drawing.Size(744, 517);
			this.Controls.Add(this.m_LabelIcon);
			this.Controls.Add(this.m_ButtonOpenPanel);
			this.Controls.Add(this.m_GroupBoxPanels);
			this.Controls.Add(this.m_GroupBoxDetails);
			this.Controls.Add(this.m_ButtonClose);
			this.Controls.Add(this.m_ButtonEditGraphical);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GaugeDetails";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "GaugeDetails";
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_GroupBoxDetails.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelMiddle.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.m_GroupBoxPanels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnButtonClose(object sender, System.EventArgs e){
			this.Close();
		}

		/// <summary>
		/// Double-clicking behaves the same as the text-edit button; the cast assumes every list
		/// item is a string, which holds for the values OnLoad adds from UsedPanelfiles.
		/// </summary>
		private void OnDoubleClick(object sender, System.EventArgs e){
			if(this.m_ListBoxPanels.SelectedItem != null){
				ZalroVia.GaugeExplorer.Helper.CallExternals.CallTextEditor((string)this.m_ListBoxPanels.SelectedItem);
			}
		}

		private void OnEditText(object sender, System.EventArgs e){
			if(this.m_ListBoxPanels.SelectedItem != null){
				ZalroVia.GaugeExplorer.Helper.CallExternals.CallTextEditor((string)this.m_ListBoxPanels.SelectedItem);
			}
		}

		private void OnEditGraphical(object sender, System.EventArgs e){
			if(this.m_ListBoxPanels.SelectedItem != null){
				ZalroVia.GaugeExplorer.Helper.CallExternals.CallPanelEditor((string)this.m_ListBoxPanels.SelectedItem);
			}
		}

		private void OnLoad(object sender, System.EventArgs e){
			if(m_Gauge != null){
				this.m_ListBoxPanels.Items.Clear();
				// Adds the dictionary's values, not its keys, so what is shown and later passed to
				// the editors is the stored value for each file.
				foreach(string filename in m_Gauge.UsedPanelfiles.Keys){
					this.m_ListBoxPanels.Items.Add(m_Gauge.UsedPanelfiles[filename]);
				}
				this.m_LabelName.ValueText	 = m_Gauge.Name;
				this.m_LabelPath.ValueText	 = m_Gauge.Path;
				this.m_LabelType.ValueText	 = m_Gauge.GaugeTypeString;
				this.m_LabelUsed.ValueText	 = m_Gauge.Used.ToString();
				// "G" gives the general date with long time in the current culture, taken from the
				// file's last write time.
				this.m_LabelCreated.ValueText	 = m_Gauge.FileInfo.LastWriteTime.ToString("G");
				// When no version info exists, Version, Language and Company keep their empty
				// designer text.
				if(m_Gauge.FileVersionInfo != null){
					this.m_LabelVersion.ValueText	 = m_Gauge.FileVersionInfo.ProductVersion;
					this.m_LabelLanguage.ValueText	 = m_Gauge.FileVersionInfo.Language;
					this.m_LabelCompany.ValueText	 = m_Gauge.FileVersionInfo.CompanyName;
				}

				// Picks image 0, 1 or 2 of the ImageList for the three known types; any other type
				// keeps the designer default of 0.
				if(m_Gauge.GaugeType == EGaugeType.eGaugefile){
					this.m_LabelIcon.ImageIndex = 0;
				}
				else if(m_Gauge.GaugeType == EGaugeType.eCabinetfile){
					this.m_LabelIcon.ImageIndex = 1;
				}
				else if(m_Gauge.GaugeType == EGaugeType.eXMLFolder){
					this.m_LabelIcon.ImageIndex = 2;
				}
			}
		}

		/// <summary>
		/// Both edit buttons start disabled and are only enabled while a list item is selected.
		/// </summary>
		private void OnSelectionChanged(object sender, System.EventArgs e){
			if(this.m_ListBoxPanels.SelectedItem != null){
				m_ButtonEditGraphical.Enabled = true;
				m_ButtonOpenPanel.Enabled = true;
			}
			else{
				m_ButtonEditGraphical.Enabled = false;
				m_ButtonOpenPanel.Enabled = false;
			}
		}
	}
}
