/*
 * Shows a borderless, topmost popup above the bottom right of the primary screen's working area,
 * and animates its height from a Stopwatch. Show stores the title, text and three phase lengths,
 * then restarts both the clock and the timer. Each timer tick reads the elapsed time and sets the
 * height for the rising, full or sinking phase, or hides the window when all three have passed.
 * OnPaint always draws the full 200 by 90 box from the top, so a partly raised window shows only
 * its upper rows.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// A small popup at the bottom right of the screen that rises, stays and sinks again.
	/// </summary>
	public class TaskbarNotifier : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer m_Timer;
		private Stopwatch m_Clock = new Stopwatch();
		private string m_Title = "";
		private string m_Text = "";
		private int m_Showing;
		private int m_Staying;
		private int m_Hiding;
		private Size m_FullSize = new Size(200, 90);

		public TaskbarNotifier()
		{
			m_Timer = new System.Windows.Forms.Timer();
			// The animation uses the clock, not the number of ticks, so late ticks do not slow it
			// down.
			m_Timer.Interval = 15;
			m_Timer.Tick += new EventHandler(this.OnTimerTick);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.BackColor = Color.LightGoldenrodYellow;
		}

		/// <summary>
		/// Returning true keeps the popup from taking focus from the active window.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Shows p_Text under p_Title: rising over p_Showing ms, staying p_Staying ms, sinking
		/// over p_Hiding ms.
		/// </summary>
		public void Show(string p_Title, string p_Text, int p_Showing, int p_Staying, int p_Hiding)
		{
			m_Title = p_Title;
			m_Text = p_Text;
			m_Showing = p_Showing;
			m_Staying = p_Staying;
			m_Hiding = p_Hiding;
			// Sizing the window to zero height before Show keeps it from appearing at full height
			// for a moment.
			SetVisibleHeight(0);
			if (!Visible)
				Show();
			Invalidate();
			m_Clock.Reset();
			m_Clock.Start();
			m_Timer.Start();
		}

		private void SetVisibleHeight(int p_Height)
		{
			Rectangle l_Area = Screen.PrimaryScreen.WorkingArea;
			// The height is clamped to at least 1 px. For example, with the working-area bottom at
			// 1040 and a height of 45, the top is 995, and x is 208 px in from the right edge.
			this.Bounds = new Rectangle(l_Area.Right - m_FullSize.Width - 8, l_Area.Bottom - p_Height, m_FullSize.Width, Math.Max(p_Height, 1));
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			long l_Time = m_Clock.ElapsedMilliseconds;
			// l_Time is a long, so the product is taken before the division. With 500 ms to show,
			// 250 ms elapsed gives 90*250/500 = 45. When sinking with 500/3000/500, 3750 ms gives
			// 90*(4000-3750)/500 = 45. A phase length of 0 skips its branch, so it never divides
			// by 0.
			if (l_Time < m_Showing)
				SetVisibleHeight((int)(m_FullSize.Height * l_Time / m_Showing));
			else if (l_Time < m_Showing + m_Staying)
				SetVisibleHeight(m_FullSize.Height);
			else if (l_Time < m_Showing + m_Staying + m_Hiding)
				SetVisibleHeight((int)(m_FullSize.Height * (m_Showing + m_Staying + m_Hiding - l_Time) / m_Hiding));
			else
			{
				// The timer stops after the last phase. A later Show restarts it.
				m_Timer.Stop();
				Hide();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The size is reduced by 1 because DrawRectangle's pen draws one pixel past the
			// rectangle's right and bottom.
			Rectangle l_Box = new Rectangle(0, 0, m_FullSize.Width - 1, m_FullSize.Height - 1);
			e.Graphics.DrawRectangle(Pens.Navy, l_Box);
			// The bold copy of the font is disposed after the title is drawn. The text below it
			// wraps inside the rectangle that starts at y 30.
			using (Font l_Bold = new Font(Font, FontStyle.Bold))
				e.Graphics.DrawString(m_Title, l_Bold, Brushes.Navy, 8, 8);
			e.Graphics.DrawString(m_Text, Font, Brushes.Black, new RectangleF(8, 30, m_FullSize.Width - 16, m_FullSize.Height - 36));
		}
	}
}
