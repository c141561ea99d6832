using System;

namespace ZalroVia.UserControls
{
	/// <summary>
	/// The space a ScrollingBox keeps free inside its edges.
	/// </summary>
	[Serializable]
	public struct Padding
	{
		private int m_Left;
		private int m_Top;
		private int m_Right;
		private int m_Bottom;

		public int Left { get { return m_Left; } set { m_Left = value; } }
		public int Top { get { return m_Top; } set { m_Top = value; } }
		public int Right { get { return m_Right; } set { m_Right = value; } }
		public int Bottom { get { return m_Bottom; } set { m_Bottom = value; } }
	}
}
