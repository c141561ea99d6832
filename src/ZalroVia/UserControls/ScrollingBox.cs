/*
 * A Windows Forms control that scrolls a vertical stack of text, date/time, hyperlink, image, line
 * and space items like a ticker. Items live in a ScrollingBoxCollection whose change event makes
 * the control re-measure them, giving each a layout rectangle placed directly under the item
 * before it. A 20 ms timer then shifts every rectangle by Step pixels per tick and wraps items
 * that leave the view, and OnPaint draws only the items that meet the clip. The mouse wheel and
 * drags move items by hand, and a left click on a hyperlink passes its link to Process.Start.
 * While automatic scrolling is off, a second 900 ms timer repaints so date/time items keep showing
 * the current time.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalroVia.UserControls
{
	public class ScrollingBox : Control
	{
		#region Variables

		/// <summary>
		/// Holds the scroll timer's state from before a wheel step, so the timers can be put back
		/// afterwards; a right-button release restores the same state.
		/// </summary>
		private bool m_ScrollingEnabled = true;
		private System.Timers.Timer m_Timer;
		private System.Timers.Timer m_TimerDateTime;
		/// <summary>
		/// The control listens to this collection's change event; the Items setter moves that
		/// subscription when the collection is replaced.
		/// </summary>
		private ScrollingBoxCollection m_ScollingItems;
		private ArrowDirection m_MovingDirection;
		private bool m_ShowBackgroundImage;
		private StringFormat m_StringFormat;
		/// <summary>
		/// Last mouse Y seen while dragging; each move scrolls by the difference from it.
		/// </summary>
		private int m_LastY;
		private bool m_IsMouseDown;
		private Point m_MousePos;
		/// <summary>
		/// Pixels moved per automatic tick; manual moves always use 1 pixel per pass.
		/// </summary>
		private int m_iStep = 1;
		/// <summary>
		/// Makes the first item start just below the view (Y = Height) only on the first layout, so
		/// later layouts keep the current scroll position.
		/// </summary>
		private bool m_StartingPositionHasBeenSetAfterHeight;
		/// <summary>
		/// Backs the new Padding property that hides the base one; layout reads this.Padding, which
		/// resolves to this field.
		/// </summary>
		private Padding m_Padding;
		private System.ComponentModel.IContainer components;

		#endregion Variables

		#region Constructor/Destructor

		public ScrollingBox() : base()
		{
			// User painting with double buffering, together with the empty OnPaintBackground,
			// leaves all drawing to OnPaint and avoids flicker.
			SetStyle(ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			InitializeComponent();

			m_ScollingItems = new ScrollingBoxCollection();
			// Every Add, InsertAt or Remove leads to RecalculateItems through this handler.
			m_ScollingItems.OnCollectionChanged += new System.EventHandler(this.OnCollectionChanged);

			m_MovingDirection = ArrowDirection.Up;
			m_ShowBackgroundImage = false;
			m_StringFormat = new StringFormat();
			m_LastY = 0;
			m_IsMouseDown = false;
			m_MousePos = new Point();
			m_StartingPositionHasBeenSetAfterHeight = false;

			// Both timers raise Elapsed on the control's own thread, where painting and layout run.
			m_Timer = new System.Timers.Timer();
			m_Timer.SynchronizingObject = this;
			m_Timer.Elapsed+=new System.Timers.ElapsedEventHandler(OnTimerElapsed);
			m_Timer.Interval = 20;
			m_TimerDateTime = new System.Timers.Timer();
			m_TimerDateTime.SynchronizingObject = this;
			m_TimerDateTime.Enabled =false;
			m_TimerDateTime.Elapsed+=new System.Timers.ElapsedEventHandler(OnTimerDateTime_Elapsed);
			m_TimerDateTime.Interval=900;
			
			// Only the scroll timer starts; the date/time timer runs only while scrolling is off.
			m_Timer.Enabled = true;
		}

		protected override void Dispose(bool disposing) 
		{
			// Clean up any resources being used; the timers stop with the control.
			if (disposing)
			{
				m_Timer.Dispose();
				m_TimerDateTime.Dispose();
			}
			base.Dispose (disposing);

			this.Cursor = Cursors.Default;
		}

		#endregion

		#region Event Handling

		private void OnCollectionChanged(Object sender, EventArgs e)
		{
			RecalculateItems();
		}

		/// <summary>
		/// Uses a temporary Graphics to measure each item, then fills its rectF: X and width from
		/// padding and alignment, height from the measured size, and Y from the previous item's
		/// bottom. Example: Width 200 with padding 5 on each side gives a content width of 190.
		/// </summary>
		private void RecalculateItems()
		{
			SizeF szTextSize = new SizeF();
			SizeF szImageSize = new SizeF();
			Graphics g = this.CreateGraphics();
			int iWidth = Width - this.Padding.Left - this.Padding.Right;

			for(int i = 0; i < m_ScollingItems.Count; i++)
			{
				ScrollingBoxItem scrollItem = m_ScollingItems[i];
				scrollItem.rectF.X = this.Padding.Left;
				scrollItem.rectF.Width = iWidth;
				Font workFont = this.Font;
				if(scrollItem.Font != null)
				{
					workFont = scrollItem.Font;
				}

				// Exact type checks: ScrollingBoxDateTime derives from ScrollingBoxText but does
				// not match this test, so it reaches its own branch.
				if(scrollItem.GetType() == typeof(ScrollingBoxText))
				{
					ScrollingBoxText item = (ScrollingBoxText)scrollItem;
					szTextSize = g.MeasureString(item.Text, workFont, iWidth, m_StringFormat);
				}
				else if(scrollItem.GetType() == typeof(ScrollingBoxDateTime))
				{
					ScrollingBoxDateTime item = (ScrollingBoxDateTime)scrollItem;
					szTextSize = g.MeasureString(item.Text, workFont, iWidth, m_StringFormat);
				}
				else if(scrollItem.GetType() == typeof(ScrollingBoxHyperlink))
				{
					ScrollingBoxHyperlink item = (ScrollingBoxHyperlink)scrollItem;
					szTextSize = g.MeasureString(item.Text, workFont, iWidth, m_StringFormat);
				}
				else if(scrollItem.GetType() == typeof(ScrollingBoxImage))
				{
					ScrollingBoxImage item = (ScrollingBoxImage)scrollItem;
					// Images keep their natural size, and their X is set by alignment; text items
					// keep the full content width and are aligned by the StringFormat instead.
					szTextSize = item.Image.Size;
					item.rectF.Width = szTextSize.Width;
					switch(this.Alignment)
					{
							
						case StringAlignment.Near:
							scrollItem.rectF.X = this.Padding.Left;
							break;
						case StringAlignment.Center:
							// Example: content width 190, image width 50 and left padding 5 give
							// 95 - 25 + 5 = 75.
							scrollItem.rectF.X =  (((iWidth/2) - (szTextSize.Width/2)) + this.Padding.Left);
							break;
						case StringAlignment.Far:
							// Example: Width 200, image width 50 and right padding 5 give X = 145.
							scrollItem.rectF.X = this.Width - szTextSize.Width - this.Padding.Right;
							break;
					}

				}
				else if(scrollItem.GetType() == typeof(ScrollingBoxLine))
				{
					ScrollingBoxLine item = (ScrollingBoxLine)scrollItem;
					// The line's height is its thickness plus 10 pixels of room below it.
					szTextSize = new SizeF(item.Width, (item.Thick + 10));
					item.rectF.Width = szTextSize.Width;
					switch(this.Alignment)
					{
							
						case StringAlignment.Near:
							scrollItem.rectF.X = this.Padding.Left;
							break;
						case StringAlignment.Center:
							scrollItem.rectF.X =  (((iWidth/2) - (szTextSize.Width/2)) + this.Padding.Left);
							break;
						case StringAlignment.Far:
							scrollItem.rectF.X = this.Width - szTextSize.Width - this.Padding.Right;
							break;
					}
				}
				else if(scrollItem.GetType() == typeof(ScrollingBoxSpace))
				{
					ScrollingBoxSpace item = (ScrollingBoxSpace)scrollItem;
					// A space item draws nothing; it only reserves its size in the stack.
					szTextSize = item.Size;
				}

				scrollItem.rectF.Height = szTextSize.Height;
				// The first item's Y is set only once; all other items are re-stacked from
				// wherever the first item currently is.
				if(i == 0)
				{
					if(!m_StartingPositionHasBeenSetAfterHeight)
					{
						scrollItem.rectF.Y = this.Height;
						m_StartingPositionHasBeenSetAfterHeight = true;
					} 
				}
				else 
				{
					scrollItem.rectF.Y = m_ScollingItems[i - 1].rectF.Y + m_ScollingItems[i - 1].rectF.Height;
				}

			}
			g.Dispose();
		}

		/// <summary>
		/// Repeats p_iInc passes. Each pass moves each item by workStep in the current direction,
		/// or wraps an item that is fully out of view, then requests a repaint. Because manual
		/// moves use 1 pixel per pass, p_iInc equals the pixel count for them.
		/// </summary>
		private void PositionItems(bool p_Manually, int p_iInc)
		{
			int workStep = p_Manually ? 1 : m_iStep;
			for(int y=0;y<p_iInc;y++)
			{
				for(int i=0;i<m_ScollingItems.Count;i++)
				{
					ScrollingBoxItem scrollItem = m_ScollingItems[i];
					if(m_MovingDirection == ArrowDirection.Up)
					{
						// Moving up, an item is wrapped once its bottom edge is above the top.
						// Since the loop runs in index order, item i-1 has already moved in this
						// pass when item i re-attaches under it.
						if(scrollItem.rectF.Y + scrollItem.rectF.Height < 0)
						{
							if(i == 0) 
							{
								// The first item goes below the last one, with a gap of one
								// control height. Example: last Y 300, Height 200 and item height
								// 20 give Y = 520.
								scrollItem.rectF.Y = m_ScollingItems[m_ScollingItems.Count - 1].rectF.Y + this.Height + scrollItem.rectF.Height;
							} 
							else 
							{
								scrollItem.rectF.Y = m_ScollingItems[i - 1].rectF.Y + m_ScollingItems[i - 1].rectF.Height;
							}
						}
						else
						{
							scrollItem.rectF.Y = scrollItem.rectF.Y - workStep;
						}
					}
					else if (m_MovingDirection == ArrowDirection.Down)
					{
						// Moving down mirrors this: an item wraps once its top passes the bottom
						// edge, and it re-attaches above item i+1, which has not moved yet in this
						// pass.
						if(scrollItem.rectF.Y  > this.Height)
						{
							if(i == m_ScollingItems.Count - 1) 
							{
								scrollItem.rectF.Y = m_ScollingItems[0].rectF.Y - this.Height - scrollItem.rectF.Height;
							} 
							else 
							{
								scrollItem.rectF.Y = m_ScollingItems[i + 1].rectF.Y - scrollItem.rectF.Height;
							}
						}
						else
						{
							scrollItem.rectF.Y = scrollItem.rectF.Y + workStep;
						}
					} // Else do nothing
				}
				// Invalidate only marks the control for repaint, so several passes lead to one
				// paint.
				this.Invalidate();
			}
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on the control's thread about every 20 ms. After
		/// moving the items, the cursor is refreshed because a link can scroll under a mouse that
		/// is not moving. Before the control has a handle there is no thread to raise it on, and
		/// the tick is skipped, so that no handle is made on a pool thread.
		/// </summary>
		private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(!IsHandleCreated) return;
			PositionItems(false,1);

            ScrollingBoxItem item =  GetItemOnPosition(MousePosition);
            if(item != null && item is ScrollingBoxHyperlink)
            {
                this.Cursor = Cursors.Hand;
                return;
            }
            this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Clears or draws the background, draws each item that meets the clip with its own font
		/// and colour in place of the control's, then draws the border last so scrolling items
		/// never cover it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;

			RectangleF clip = new RectangleF(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);
			if(!m_ShowBackgroundImage)
			{
				g.Clear(this.BackColor);
			}
			else
			{
				g.DrawImageUnscaled(this.BackgroundImage, 0, 0);
			}

			for(int i = 0; i < m_ScollingItems.Count; i++)
			{
				ScrollingBoxItem scrollItem = m_ScollingItems[i];
				Font workFont = this.Font;
				if(scrollItem.Font != null)
				{
					workFont = scrollItem.Font;
				}
				Color workColor = this.ForeColor;
				// Color.Empty on an item means it uses ForeColor.
				if(scrollItem.Color != Color.Empty)
				{
					workColor = scrollItem.Color;
				}
				SolidBrush br = new SolidBrush(workColor);
				if(clip.IntersectsWith(scrollItem.rectF))
				{
					if(scrollItem.GetType() == typeof(ScrollingBoxText))
					{
						ScrollingBoxText item = (ScrollingBoxText)scrollItem;
						if(item.Bold)
						{
							// The bold font is a temporary copy disposed after drawing, so the
							// item's or control's own font stays untouched.
							workFont = new Font(workFont.FontFamily, workFont.Size, workFont.Style | FontStyle.Bold);
						}
						g.DrawString(item.Text, workFont, br, scrollItem.rectF, m_StringFormat);
						if(item.Bold) workFont.Dispose();
					}
					else if(scrollItem.GetType() == typeof(ScrollingBoxDateTime))
					{
						ScrollingBoxDateTime item = (ScrollingBoxDateTime)scrollItem;
						// The text is refreshed from the clock on every paint, so a repaint from
						// either timer updates it.
						item.Text = System.DateTime.Now.ToString(item.Format);
						if(item.Bold)
						{
							workFont = new Font(workFont.FontFamily, workFont.Size, workFont.Style | FontStyle.Bold);
						}
						g.DrawString(item.Text, workFont, br, scrollItem.rectF, m_StringFormat);
						if(item.Bold) workFont.Dispose();
					}
					else if(scrollItem.GetType() == typeof(ScrollingBoxHyperlink))
					{
						ScrollingBoxHyperlink item = (ScrollingBoxHyperlink)scrollItem;
						if(item.Bold)
						{
							// Hyperlinks are always underlined; this style replaces the base
							// font's style instead of adding to it.
							workFont = new Font(workFont.FontFamily, workFont.Size, FontStyle.Underline | FontStyle.Bold);
						}
						else
						{
							workFont = new Font(workFont.FontFamily, workFont.Size, 
								FontStyle.Underline);
						}
						g.DrawString(item.Text, workFont, br, scrollItem.rectF, m_StringFormat);
						workFont.Dispose();
					}
					else if(scrollItem.GetType() == typeof(ScrollingBoxImage))
					{
						ScrollingBoxImage item = (ScrollingBoxImage)scrollItem;
						g.DrawImage(item.Image, scrollItem.rectF);
					}
					else if(scrollItem.GetType() == typeof(ScrollingBoxLine))
					{

						ScrollingBoxLine item = (ScrollingBoxLine)scrollItem;
						// The line runs along the top edge of its rectangle, and the extra 10
						// pixels of height stay empty below it.
						PointF ptl = new PointF(item.rectF.Left, item.rectF.Top);
						PointF ptr = new PointF(item.rectF.Right, item.rectF.Top);
						using(Pen pen = new Pen(workColor, item.Thick)) g.DrawLine(pen, ptl, ptr);
					}
				}
				br.Dispose();
			}

			ControlPaint.DrawBorder(g, this.ClientRectangle, ControlPaint.Dark(this.BackColor), ButtonBorderStyle.Solid);

		}

		/// <summary>
		/// Left empty because OnPaint clears or paints the whole background itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			//Do not allow default background paint
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// A new size or font changes the measured widths and heights, so the layout is
			// rebuilt.
			RecalculateItems();
			this.Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			RecalculateItems();
			this.Invalidate();
		}

		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);
			if(this.BackgroundImage == null)
			{
				m_ShowBackgroundImage = false;
			}
			else
			{
				m_ShowBackgroundImage = true;
			}
		}

		/// <summary>
		/// Pauses both timers while stepping, then restores them. A positive Delta (wheel away from
		/// the user) moves the items down. Example: one notch with Delta 120 and a scroll delta of
		/// 120 gives 120/120*10 = 10 one-pixel passes; a Delta smaller than the scroll delta gives
		/// 0 by integer division.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			m_ScrollingEnabled = m_Timer.Enabled;
			m_TimerDateTime.Enabled =false;
			m_Timer.Enabled = false;
			if(e.Delta > 0)
			{
				m_MovingDirection = ArrowDirection.Down;
			}
			else
			{
				m_MovingDirection = ArrowDirection.Up;
			}
			
			PositionItems(true, Math.Abs(e.Delta / SystemInformation.MouseWheelScrollDelta * 10));
			m_Timer.Enabled = m_ScrollingEnabled;
			// The date/time timer runs only when the scroll timer does not, so exactly one of them
			// repaints.
			m_TimerDateTime.Enabled = !m_ScrollingEnabled;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// A right-button release ends a drag and puts the timers back to the saved state.
			if(e.Button == MouseButtons.Right)
			{
				m_IsMouseDown = false;
				m_Timer.Enabled = m_ScrollingEnabled;
				m_TimerDateTime.Enabled = !m_ScrollingEnabled;
				this.Cursor = Cursors.Default;
			}
			else if(e.Button == MouseButtons.Left)
			{
				// MousePosition is in screen coordinates; GetItemOnPosition converts them to
				// client coordinates.
				ScrollingBoxItem item =  GetItemOnPosition(MousePosition);
				if(item != null && item is ScrollingBoxHyperlink)
				{
					ScrollingBoxHyperlink hyperlinkItem = (ScrollingBoxHyperlink)item;
					// The link string is handed to Process.Start as it is.
					System.Diagnostics.Process.Start(hyperlinkItem.Link);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(!this.DesignMode)
			{
                if(m_IsMouseDown)
			{
				// When dragging, items follow the mouse pixel for pixel. Example: last Y 50 and
				// new Y 58 move the items down by 8.
				if(m_LastY < e.Y)
				{
					m_MovingDirection = ArrowDirection.Down;
				}
				else
				{
					m_MovingDirection = ArrowDirection.Up;
				}
				PositionItems(true, Math.Abs(e.Y - m_LastY));
				m_LastY = e.Y;
			}
			else
			{
				ScrollingBoxItem item =  GetItemOnPosition(MousePosition);
				if(item != null && item is ScrollingBoxHyperlink)
				{
					this.Cursor = Cursors.Hand;
					return;
				}
				this.Cursor = Cursors.Default;
			}
			}
			
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			// Taking focus on hover lets the control receive mouse wheel input, which Windows
			// Forms sends to the focused control.
			this.Focus();
		}


		/// <summary>
		/// Returns the first hyperlink whose rectangle contains the given screen point, or null;
		/// other item types are never returned.
		/// </summary>
		private ScrollingBoxItem GetItemOnPosition(Point p_Pos)
		{
			Point workPos = PointToClient(p_Pos);
			foreach(ScrollingBoxItem item in m_ScollingItems)
			{
				if(item is ScrollingBoxHyperlink)
				{
					if(item.rectF.Contains(workPos))
					{
						return item;
					}	
				}
			}
			return null;
		}

        #endregion

        #region Methods

        /// <summary>
        /// Called by the Padding setter, since the new property has no base change notification.
        /// </summary>
        private void OnPaddingChanged(EventArgs e)
        {
            this.RecalculateItems();
            this.Invalidate();
        }

        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Properties

        [Browsable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(false)]
		public ScrollingBoxCollection Items
		{
			set
			{
				// Unsubscribes from the old collection so its later changes no longer reach this
				// control; the new collection's items are laid out only when it raises its change
				// event.
				m_ScollingItems.OnCollectionChanged -= new System.EventHandler(this.OnCollectionChanged);
				m_ScollingItems = value;
				m_ScollingItems.OnCollectionChanged += new System.EventHandler(this.OnCollectionChanged);
			}
			get
			{
				return m_ScollingItems;
			}
		}

        [Browsable(true)]
        [DefaultValue(true)]
        public bool ScrollEnabled
		{
			get
			{
				// Scrolling counts as enabled when the scroll timer runs; setting it also switches
				// the date/time timer to the opposite state.
				return m_Timer.Enabled;
			}
			set
			{
				m_Timer.Enabled = value;
				m_TimerDateTime.Enabled = !value;	
			}
		}

        [DefaultValue(StringAlignment.Near)]
        [Browsable(true)]
        public StringAlignment Alignment
		{
			set
			{
				// The StringFormat's alignment places text, and RecalculateItems also uses it to
				// compute X for images and lines.
				m_StringFormat.Alignment = value;
				RecalculateItems();
				this.Invalidate();
			}
			get
			{
				return m_StringFormat.Alignment;
			}
		}

        [Browsable(false)]
        public new Padding Padding
        {
            get
            {
                return m_Padding;
            }
            set
            {
                m_Padding = value;
                OnPaddingChanged(EventArgs.Empty);
            }
        }

        [Browsable(true)]
		public int Step
		{
			get
			{
				return m_iStep;
			}
			set
			{
				// Sets how many pixels each timer tick moves the items.
				m_iStep = value;
				RecalculateItems();
				this.Invalidate();
			}
		}

		#endregion

		#region Timer for Date Time

		private void OnTimerDateTime_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Only requests a repaint; OnPaint refreshes the date/time text itself.
			this.Invalidate();
		}

		#endregion

	}

	#region Scrolling Item Classes

	/// <summary>
	/// List of scroll items that raises OnCollectionChanged after Add, InsertAt and Remove unless
	/// IgnoreCollectionChanged is set; assigning through the indexer raises nothing.
	/// </summary>
	public class ScrollingBoxCollection : CollectionBase
	{
		public event EventHandler OnCollectionChanged;
		public ScrollingBoxCollection()
		{
			
		}

		private bool m_IgnoreCollectionChanged = false;



		public int Add(ScrollingBoxItem value)
		{
			int i = this.InnerList.Add(value);
			if(!m_IgnoreCollectionChanged && OnCollectionChanged != null)
			{
				OnCollectionChanged(this, new EventArgs());
			}
			return i;
		}

		public int Add(string Text)
		{
			return Add(new ScrollingBoxText(Text));
		}

		public void InsertAt(int index, ScrollingBoxItem value)
		{
			this.InnerList.Insert(index, value);
			if(!m_IgnoreCollectionChanged && OnCollectionChanged != null)
			{
				OnCollectionChanged(this, new EventArgs());
			}
		}

		public void Remove(ScrollingBoxItem value)
		{
			this.InnerList.Remove(value);
			if(!m_IgnoreCollectionChanged && OnCollectionChanged != null)
			{
				OnCollectionChanged(this, new EventArgs());
			}
		}

		public ScrollingBoxItem this[int index]
		{
			get
			{
				return ((ScrollingBoxItem)this.InnerList[index]);
			}
			set
			{
				this.InnerList[index] = value;
			}
		}

		/// <summary>
		/// Setting this back to false raises the event once. Example: set it true, add many items,
		/// then set it false, and the layout is rebuilt a single time.
		/// </summary>
		public bool IgnoreCollectionChanged
		{
			get
			{
				return m_IgnoreCollectionChanged;
			}
			set
			{
				m_IgnoreCollectionChanged = value;
				if(!m_IgnoreCollectionChanged && OnCollectionChanged != null)
				{
					OnCollectionChanged(this, new EventArgs());
				}
			}
		}
	}

	public class ScrollingBoxItem
	{
		/// <summary>
		/// Layout rectangle in client coordinates, written only by the control's layout and
		/// scrolling code.
		/// </summary>
		internal RectangleF rectF;
		/// <summary>
		/// An empty colour or a null font means the item uses the control's own.
		/// </summary>
		protected Color m_Color;
		protected Font m_Font;

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public Font Font
		{
			get { return m_Font; }
			set { m_Font = value; }
		}
	}

	public class ScrollingBoxText : ScrollingBoxItem
	{
		private string m_Text;
		private bool m_Bold;

		public string Text
		{
			get{ return m_Text;}
			set{ m_Text = value; }
		}

		public bool Bold
		{
			get{ return m_Bold;}
			set{ m_Bold = value; }
		}

		public ScrollingBoxText(string Text) : base()
		{
			m_Text = Text;
		}

		public ScrollingBoxText(string Text, Color p_TextColor, bool p_Bold, Font p_Font) : base()
		{
			m_Text = Text;
			m_Color = p_TextColor;
			m_Bold = p_Bold;
			m_Font = p_Font;
		}
	}

	public class ScrollingBoxDateTime : ScrollingBoxText
	{
		public string Format
		{
			get{ return m_sFormat;}
			set{ m_sFormat = value; }
		}

		/// <summary>
		/// Date/time format string; an empty string passed to either constructor keeps this
		/// default.
		/// </summary>
		private string m_sFormat = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// The starting text is the short date and short time; before each draw, OnPaint replaces
		/// it with the current time in Format. Layout measures whatever the text holds at that
		/// moment.
		/// </summary>
		public ScrollingBoxDateTime(string p_sFormat) : base(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString())
		{
			if(p_sFormat.Length > 0)
			{
				m_sFormat = p_sFormat;
			}
		}

		public ScrollingBoxDateTime(string p_sFormat,Color p_TextColor, bool p_Bold, Font p_Font) : base(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString(), p_TextColor, p_Bold, p_Font)
		{
			if(p_sFormat.Length > 0)
			{
				m_sFormat = p_sFormat;
			}
		}
	}

	public class ScrollingBoxHyperlink : ScrollingBoxItem
	{
		private string m_Text;
		private string m_Link;
		private bool m_Bold;

		public string Text
		{
			get{ return m_Text;}
			set{ m_Text = value; }
		}

		public string Link
		{
			get{ return m_Link;}
			set{ m_Link = value; }
		}

		public bool Bold
		{
			get{ return m_Bold;}
			set{ m_Bold = value; }
		}

		/// <summary>
		/// With one argument, the shown text is also the link.
		/// </summary>
		public ScrollingBoxHyperlink(string p_Text) : base()
		{
			m_Text = p_Text;
			m_Link = p_Text;
		}

		public ScrollingBoxHyperlink(string p_Text, string p_Link, Color p_TextColor, bool p_Bold, Font p_Font) : base()
		{
			m_Text = p_Text;
			m_Link = p_Link;
			m_Color = p_TextColor;
			m_Bold = p_Bold;
			m_Font = p_Font;
		}
	}

	public class ScrollingBoxImage : ScrollingBoxItem
	{
		private Image m_Image;

		public ScrollingBoxImage(Image p_Image) : base()
		{
			m_Image = p_Image;
		}

		public Image Image
		{
			get{ return m_Image;}
			set{ m_Image = value; }
		}
	}

	public class ScrollingBoxLine : ScrollingBoxItem
	{
		/// <summary>
		/// Line length in pixels, independent of the control's width.
		/// </summary>
		private int m_Width;
		private int m_Thick;

		public int Width
		{
			get{ return m_Width;}
			set{ m_Width = value; }
		}

		public int Thick
		{
			get{ return m_Thick;}
			set{ m_Thick = value; }
		}

		public ScrollingBoxLine(int p_Width, int p_Thick, Color p_LineColor) : base()
		{
			m_Width = p_Width;
			m_Thick = p_Thick;
			m_Color = p_LineColor;
		}
	}

	public class ScrollingBoxSpace : ScrollingBoxItem
	{
		private SizeF m_Size;

		public SizeF Size
		{
			get{ return m_Size;}
			set{ m_Size = value; }
		}

		/// <summary>
		/// Reserves empty space of this size in the stack.
		/// </summary>
		public ScrollingBoxSpace(SizeF p_Size) : base()
		{
			m_Size = p_Size;
		}
	}

	#endregion
}
