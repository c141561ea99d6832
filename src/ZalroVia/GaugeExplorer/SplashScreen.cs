using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// The start window: shows the program's name and a status line until it is closed. It lives
	/// on the UI thread, so the caller pumps it with Application.DoEvents.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private static SplashScreen m_SplashForm = null;
		private System.Windows.Forms.Label m_LabelStatus;

		/// <summary>
		/// The splash window while it is open, else null.
		/// </summary>
		public static SplashScreen SplashForm
		{
			get { return m_SplashForm; }
		}

		private SplashScreen()
		{
			Label l_LabelTitle = new Label();
			l_LabelTitle.Text = "GaugeExplorer";
			l_LabelTitle.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
			l_LabelTitle.ForeColor = Color.Navy;
			l_LabelTitle.TextAlign = ContentAlignment.MiddleCenter;
			l_LabelTitle.Dock = DockStyle.Fill;
			m_LabelStatus = new Label();
			m_LabelStatus.Dock = DockStyle.Bottom;
			m_LabelStatus.Height = 24;
			m_LabelStatus.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.AddRange(new Control[] { l_LabelTitle, m_LabelStatus });
			this.BackColor = Color.LightGoldenrodYellow;
			this.ClientSize = new Size(360, 160);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
		}

		/// <summary>
		/// Opens the splash window.
		/// </summary>
		public static void ShowSplashScreen()
		{
			if (m_SplashForm == null)
			{
				m_SplashForm = new SplashScreen();
				m_SplashForm.Show();
				m_SplashForm.Refresh();
			}
		}

		/// <summary>
		/// Shows p_Status, after the current status when p_bAppend is set.
		/// </summary>
		public static void SetStatus(string p_Status, bool p_bAppend)
		{
			if (m_SplashForm != null)
			{
				m_SplashForm.m_LabelStatus.Text = p_bAppend ? m_SplashForm.m_LabelStatus.Text + p_Status : p_Status;
				m_SplashForm.m_LabelStatus.Refresh();
			}
		}

		/// <summary>
		/// Closes the splash window.
		/// </summary>
		public static void CloseForm()
		{
			if (m_SplashForm != null)
			{
				m_SplashForm.Close();
				m_SplashForm = null;
			}
		}
	}
}
