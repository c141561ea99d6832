/*
 * Lays out a caption label docked to the left at a fixed width, and a value shown by either a
 * label or a text box that fills the rest of the control. Both value controls always exist, and
 * ValueControlType only switches which one is visible. ValueText writes to both, so switching the
 * type keeps the value. When HasBorder is set, OnPaint draws the border, and UpdateBorder pads the
 * control by the border width so the docked children sit inside it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// A label and a value side by side, as the details dialogs show them.
	/// </summary>
	public class CUILabelValueControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The control that shows the value.
		/// </summary>
		public enum EUIValueControl
		{
			eLabel,
			eTextBox
		}

		private System.Windows.Forms.Label m_Label;
		private System.Windows.Forms.Label m_ValueLabel;
		private System.Windows.Forms.TextBox m_ValueTextBox;
		private EUIValueControl m_ValueControlType = EUIValueControl.eLabel;
		private bool m_HasBorder = false;
		private Color m_BorderColor = Color.White;
		private int m_BorderWidth = 1;

		public CUILabelValueControl()
		{
			m_ValueLabel = new Label();
			m_ValueLabel.Dock = DockStyle.Fill;
			m_ValueTextBox = new TextBox();
			m_ValueTextBox.Dock = DockStyle.Fill;
			m_ValueTextBox.Visible = false;
			m_Label = new Label();
			m_Label.Dock = DockStyle.Left;
			m_Label.Width = 80;
			// WinForms docks children from the last one in Controls to the first. m_Label is added
			// last, so it takes its left strip first, and the two Fill controls then share what
			// remains.
			this.Controls.AddRange(new Control[] { m_ValueLabel, m_ValueTextBox, m_Label });
		}

		public string LabelText
		{
			get { return m_Label.Text; }
			set { m_Label.Text = value; }
		}

		public int LabelWidth
		{
			get { return m_Label.Width; }
			set { m_Label.Width = value; }
		}

		public string ValueText
		{
			// The getter reads the label's copy. The setter keeps the label and the text box
			// equal, so either control shows the same value after ValueControlType changes.
			get { return m_ValueLabel.Text; }
			set { m_ValueLabel.Text = value; m_ValueTextBox.Text = value; }
		}

		public EUIValueControl ValueControlType
		{
			get { return m_ValueControlType; }
			set
			{
				m_ValueControlType = value;
				// Exactly one value control is visible for each enum value.
				m_ValueLabel.Visible = value == EUIValueControl.eLabel;
				m_ValueTextBox.Visible = value == EUIValueControl.eTextBox;
			}
		}

		/// <summary>
		/// Whether the value can be edited; a label value never can.
		/// </summary>
		public bool ReadOnly
		{
			get { return m_ValueTextBox.ReadOnly; }
			set { m_ValueTextBox.ReadOnly = value; }
		}

		public ContentAlignment TextAlign
		{
			get { return m_ValueLabel.TextAlign; }
			// This applies to the caption and the value label only. The text box keeps its own
			// alignment, and the getter reports the value label's.
			set { m_Label.TextAlign = value; m_ValueLabel.TextAlign = value; }
		}

		public bool HasBorder
		{
			get { return m_HasBorder; }
			set { m_HasBorder = value; UpdateBorder(); }
		}

		public Color BorderColor
		{
			get { return m_BorderColor; }
			// A colour change leaves the padding unchanged, so repainting is enough.
			set { m_BorderColor = value; Invalidate(); }
		}

		public int BorderWidth
		{
			get { return m_BorderWidth; }
			set { m_BorderWidth = value; UpdateBorder(); }
		}

		private void UpdateBorder()
		{
			// With a border of width 3, the padding is 3 px on every side, so the docked children
			// leave free the 3 px strip that OnPaint draws. Without a border, the padding is 0.
			this.Padding = new Padding(m_HasBorder ? m_BorderWidth : 0);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_HasBorder)
			{
				// All four sides get the same colour, width and solid style, drawn inside
				// ClientRectangle.
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
					m_BorderColor, m_BorderWidth, ButtonBorderStyle.Solid, m_BorderColor, m_BorderWidth, ButtonBorderStyle.Solid,
					m_BorderColor, m_BorderWidth, ButtonBorderStyle.Solid, m_BorderColor, m_BorderWidth, ButtonBorderStyle.Solid);
			}
		}
	}
}
