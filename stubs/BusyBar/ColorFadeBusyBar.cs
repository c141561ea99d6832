// Replacement for the outside BusyBar control, which no package registry serves: a bar with a
// colour fade that a timer moves across it, with only the members the program sets and calls.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.BusyBar
{
	public class ColorFadeBusyBar : Control
	{
		private Timer m_Timer = new Timer();
		private int m_Position;
		private int m_Direction = 1;

		public Border3DStyle BorderStyle3D { get; set; }
		public Color Color2 { get; set; }
		public int FadeLength { get; set; }
		public bool PingPong { get; set; }
		public bool ShowBorder { get; set; }
		public int StepSize { get; set; }
		public int StepTimeout { get; set; }
		public Color TextColor { get; set; }

		public ColorFadeBusyBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			Color2 = Color.Aqua;
			FadeLength = 100;
			StepSize = 3;
			StepTimeout = 10;
			m_Timer.Tick += new EventHandler(OnStep);
		}

		/// <summary>
		/// Starts moving the fade.
		/// </summary>
		public void Start()
		{
			m_Timer.Interval = Math.Max(1, StepTimeout);
			m_Timer.Start();
		}

		/// <summary>
		/// Stops the fade where it is.
		/// </summary>
		public void Stop()
		{
			m_Timer.Stop();
		}

		private void OnStep(object sender, EventArgs e)
		{
			m_Position += m_Direction * StepSize;
			if (PingPong && (m_Position > Width - FadeLength || m_Position < 0))
			{
				m_Direction = -m_Direction;
				m_Position = Math.Max(0, Math.Min(m_Position, Width - FadeLength));
			}
			else if (!PingPong && m_Position > Width)
			{
				m_Position = -FadeLength;
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (FadeLength > 1 && Height > 0)
			{
				Rectangle l_Band = new Rectangle(m_Position, 0, FadeLength, Height);
				using (LinearGradientBrush l_Brush = new LinearGradientBrush(l_Band, BackColor, Color2, LinearGradientMode.Horizontal))
				{
					ColorBlend l_Blend = new ColorBlend();
					l_Blend.Colors = new Color[] { BackColor, Color2, BackColor };
					l_Blend.Positions = new float[] { 0f, 0.5f, 1f };
					l_Brush.InterpolationColors = l_Blend;
					e.Graphics.FillRectangle(l_Brush, l_Band);
				}
			}
			if (Text.Length > 0)
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, TextColor);
			if (ShowBorder)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, BorderStyle3D);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
