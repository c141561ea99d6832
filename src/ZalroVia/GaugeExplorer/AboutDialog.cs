/*
 * Shows the program version and the executable's last-write time, and fills a scrolling box with
 * credit text, images, spacers, divider lines and hyperlinks. The form fades in when it loads and
 * fades out when Close is pressed, both driven by one 30 ms timer that moves Opacity by 0.05 per
 * tick. m_Opacity and m_OpacityStep are shared between the handlers, and the sign of the step
 * tells the tick handler whether to close the form at the end. Scrolling stays off while a fade
 * runs and turns on once the timer stops.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using ZalroVia.UserControls;

namespace ZalroVia.GaugeExplorer
{
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ButtonClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_LabelVersion;
		private System.Windows.Forms.Label m_LabelDate;
        private System.Windows.Forms.Timer m_Timer;
        

		private System.ComponentModel.IContainer components;

		public AboutDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_LabelVersion.Text = VersionInfo.GetString();
			// "G" formats the file's last-write time as a short date plus long time in the current
			// culture.
			m_LabelDate.Text = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("G");
            // Scrolling starts only after the fade-in ends, when OnTimerTick finds the timer
            // stopped.
            m_ScrollingBox.ScrollEnabled = false;

            // Every item below is added between setting IgnoreCollectionChanged to true here and
            // back to false after the last item.
            m_ScrollingBox.Items.IgnoreCollectionChanged = true;

            m_ScrollingBox.Items.Add(new ScrollingBoxText("This application is Freeware!"));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedOrange.bmp")));
            m_ScrollingBox.Items.Add (new ScrollingBoxText("Developed by Alex Sample"));
            m_ScrollingBox.Items.Add (new ScrollingBoxSpace(new SizeF(20.0f, 15.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("author@mail.example", "mailto:author@mail.example", Color.DarkBlue, true, null));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 15.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("Klein.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 15.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxLine(100, 2, Color.DarkOrange));

            m_ScrollingBox.Items.Add(new ScrollingBoxText("Thanks to:"));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Sample42 for the BusyBar at"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.codeproject.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Chris Example for the ShellLib at"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.codeproject.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Dana Example for the TaskbarNotifier at"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.codeproject.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Eli Example for the SplashScreen at"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.codeproject.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Finn Example for the panelStidio at"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.fspanelstudio.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("iBE-Software for the HelpNDoc"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.ibe-software.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("Flightsimulator Sites for uploading:"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.avsim.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.flightsim.com"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.fsnordic.net"));
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 5.0f)));
            m_ScrollingBox.Items.Add(new ScrollingBoxImage(ResourceGetters.GetImageFromResources("LedGreenSmall.bmp")));
            m_ScrollingBox.Items.Add(new ScrollingBoxText("PC Pilot for having me on their CD"));
            m_ScrollingBox.Items.Add(new ScrollingBoxHyperlink("http://www.pcpilot.net"));


            
            m_ScrollingBox.Items.Add(new ScrollingBoxSpace(new SizeF(20.0f, 15.0f)));
            
            m_ScrollingBox.Items.Add(new ScrollingBoxLine(100, 2, Color.DarkOrange));
            m_ScrollingBox.Items.Add(new ScrollingBoxDateTime(""));
            m_ScrollingBox.Items.IgnoreCollectionChanged = false;

		    // Environment.NewLine splits the tooltip into three lines, and the leading spaces line
		    // the second line up under the text after "Left click:".
		    m_ToolTip.SetToolTip (m_ScrollingBox, "Left click:  Stop / Start scrolling" + Environment.NewLine +
                "             or on a hyperlink, open link" + Environment.NewLine + 
                "Right click: scroll manually up and down");
		}

		/// <summary>
		/// components owns the timer and the tooltip, because both were constructed with it, so
		/// disposing it releases them. The scrolling box is a child control and is released by
		/// base.Dispose.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutDialog));
            this.m_ButtonClose = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_LabelVersion = new System.Windows.Forms.Label();
            this.m_LabelDate = new System.Windows.Forms.Label();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ScrollingBox = new ZalroVia.UserControls.ScrollingBox();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // m_ButtonClose
            // 
            this.m_ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonClose.Location = new System.Drawing.Point(123, 474);
            this.m_ButtonClose.Name = "m_ButtonClose";
            this.m_ButtonClose.Size = new System.Drawing.Size(85, 23);
            this.m_ButtonClose.TabIndex = 0;
            this.m_ButtonClose.Text = "Close";
            this.m_ButtonClose.Click += new System.EventHandler(this.OnClose);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(312, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // m_LabelVersion
            // 
            this.m_LabelVersion.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LabelVersion.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.m_LabelVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_LabelVersion.ForeColor = System.Drawing.Color.Navy;
            this.m_LabelVersion.Location = new System.Drawing.Point(8, 256);
            this.m_LabelVersion.Name = "m_LabelVersion";
            this.m_LabelVersion.Size = new System.Drawing.Size(312, 24);
            this.m_LabelVersion.TabIndex = 3;
            this.m_LabelVersion.Text = "Version 0.5 Beta";
            this.m_LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LabelDate
            // 
            this.m_LabelDate.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LabelDate.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.m_LabelDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_LabelDate.ForeColor = System.Drawing.Color.Navy;
            this.m_LabelDate.Location = new System.Drawing.Point(8, 288);
            this.m_LabelDate.Name = "m_LabelDate";
            this.m_LabelDate.Size = new System.Drawing.Size(312, 24);
            this.m_LabelDate.TabIndex = 3;
            this.m_LabelDate.Text = "Today";
            this.m_LabelDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 30;
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // m_ScrollingBox
            // 
            this.m_ScrollingBox.Alignment = System.Drawing.StringAlignment.Center;
            this.m_ScrollingBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ScrollingBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.m_ScrollingBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_ScrollingBox.ForeColor = System.Drawing.Color.Maroon;
            this.m_ScrollingBox.Location = new System.Drawing.Point(8, 320);
            this.m_ScrollingBox.Name = "m_ScrollingBox";
            this.m_ScrollingBox.Padding = ((ZalroVia.UserControls.Padding) (resources.GetObject("m_ScrollingBox.Padding")));
            this.m_ScrollingBox.Size = new System.Drawing.Size(312, 144);
            this.m_ScrollingBox.Step = 1;
            this.m_ScrollingBox.TabIndex = 4;
            // 
            // AboutDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(330, 503);
            this.ControlBox = false;
            this.Controls.Add(this.m_ScrollingBox);
            this.Controls.Add(this.m_LabelVersion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_ButtonClose);
            this.Controls.Add(this.m_LabelDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About GaugeExplorer";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Close does not close the form directly. It makes the step negative and restarts the
        /// timer, and OnTimerTick closes the form once opacity reaches 0. Pressed during the
        /// fade-in, it reverses the fade from the current opacity.
        /// </summary>
        private void OnClose(object sender, System.EventArgs e)
        {
            m_OpacityStep = -0.05;
            m_Timer.Enabled = true;
        }

        /// <summary>
        /// Tracks the value last written to Opacity. It starts at 0, which matches the Opacity set
        /// in OnLoad.
        /// </summary>
        private double m_Opacity;
        private ZalroVia.UserControls.ScrollingBox m_ScrollingBox;
        /// <summary>
        /// +0.05 while fading in, -0.05 while fading out. From 1.0 a fade-out takes about 20 ticks,
        /// roughly 600 ms.
        /// </summary>
        private double m_OpacityStep;
        private ToolTip m_ToolTip;
        private void OnLoad(object sender, System.EventArgs e)
        {
            this.Opacity = 0.0;
            m_OpacityStep = 0.05;
            m_Timer.Enabled = true;
        }

        /// <summary>
        /// Each tick stops the timer first and re-arms it only while opacity lies strictly between
        /// 0 and 1, so the timer ends by itself at either limit.
        /// </summary>
        private void OnTimerTick(object sender, System.EventArgs e)
        {
            m_Timer.Enabled = false;
            m_Opacity += m_OpacityStep;
            // Repeated 0.05 steps can land just past 0 or 1, for example 1.0000000000000002.
            // Clamping keeps Opacity in its 0..1 range and makes the end tests below exact.
            if (m_Opacity > 1.0) m_Opacity = 1.0;
            if (m_Opacity < 0.0) m_Opacity = 0.0;
            this.Opacity = m_Opacity;

            if ((m_Opacity > 0.0) && (m_Opacity < 1.0))
            {
                m_Timer.Enabled = true;
            }
            else
            {
                // At 1.0 with a positive step the fade-in is done and the form stays open. Only
                // the fade-out closes the form.
                if (m_OpacityStep < 0)
                {
                    this.Close();
                }
            }
            // The timer is running only mid-fade, so the box scrolls only after the fade-in has
            // finished and stops as soon as a fade-out begins.
            m_ScrollingBox.ScrollEnabled = !m_Timer.Enabled;

        }


	}
}
