using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;
namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// Summary description for RichTextBoxWrapper.
	/// </summary>
	public class RichTextBoxWrapper : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Null until RichTextBoxControl is assigned; every public writer checks for null first, so
		/// calls made before that do nothing.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_RichTextBoxControl = null;
		/// <summary>
		/// Holds the color saved by a &lt;C&gt; tag so that &lt;/C&gt; can bring it back. Clear
		/// leaves it unchanged.
		/// </summary>
		private Color m_ColorSaved = SystemColors.ControlText;
		private Color m_Color = SystemColors.ControlText;
		private Font m_Font = null;
		private bool m_Bold = false;
		/// <summary>
		/// Starts true, so no bold/italic font is built until Bold or Italic is set. Nothing in
		/// this class sets it back to true, so later Appends keep checking the style.
		/// </summary>
		private bool m_FontStyleSet = true;
		private bool m_Italic = false;
		private int m_Indent = 0;
		public RichTextBoxWrapper(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public RichTextBoxWrapper()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		/// <summary>
		/// The RichTextControl to insert text into
		/// </summary>
		public System.Windows.Forms.RichTextBox RichTextBoxControl
		{
			get
			{
				return m_RichTextBoxControl;
			}
			set
			{
				m_RichTextBoxControl = value;
				// Assigning null throws here, because ForeColor is read from the new value.
				m_Color = m_RichTextBoxControl.ForeColor;
			}
		}

		/// <summary>
		/// The text color 
		/// </summary>
		public Color Color
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
			}
		}

		/// <summary>
		/// The text font (type and size)
		/// </summary>
		public Font Font
		{
			get
			{
				return m_Font;
			}
			set
			{
				m_Font = value;
			}
		}

		/// <summary>
		/// Set "bold" on or off
		/// </summary>
		public bool Bold
		{
			get
			{
				return m_Bold;
			}
			set
			{
				m_Bold = value;
				// Marks the style as changed, so the next Append rebuilds the selection font.
				m_FontStyleSet = false;
			}
		}

		/// <summary>
		/// Set "italics" on or off
		/// </summary>
		public bool Italic
		{
			get
			{
				return m_Italic;
			}
			set
			{
				m_Italic = value;
				m_FontStyleSet = false;
			}
		}

		/// <summary>
		/// Indent text
		/// </summary>
		public int Indent
		{
			get
			{
				return m_Indent;
			}
			set
			{
				m_Indent = value;
			}
		}

		/// <summary>
		/// Remove all text from the RichTextBox
		/// </summary>
		public void Clear()
		{
			if (m_RichTextBoxControl != null)
			{
				m_RichTextBoxControl.Clear();
				// Resets the formatting state only while a control is attached. With no control,
				// Clear changes nothing.
				m_Color = SystemColors.ControlText;
				m_Font = null;
				m_Bold = false;
				m_Italic = false;
				// Set to false rather than true, so the first Append after a clear still compares
				// the style with the selection font.
				m_FontStyleSet = false;
				m_Indent = 0;
			}

		}
		/// <summary>
		/// Add text to the RichTextBox
		/// </summary>
		public void Append(string p_String)
		{
			if (m_RichTextBoxControl != null)
			{
				// Formatting goes onto the empty selection before AppendText, so the appended text
				// takes it on.
				m_RichTextBoxControl.SelectionIndent = m_Indent;
				m_RichTextBoxControl.SelectionColor = m_Color;
				// A null Font keeps whatever font the selection already has.
				if (m_Font != null)
				{
					m_RichTextBoxControl.SelectionFont = m_Font;
				}
				// Bold / italic not currently set
				if (m_FontStyleSet == false)
				{
					// SelectionFont can be null when the selection spans several fonts, and this
					// line would then throw.
					Font l_Font = m_RichTextBoxControl.SelectionFont;
					FontStyle l_Style = FontStyle.Regular;
					// The font is rebuilt only when the bold or the italic state differs.
					if (l_Font.Bold != m_Bold || l_Font.Italic != m_Italic)
					{
						if (m_Bold) l_Style = FontStyle.Bold;
						// The styles are combined, so with both flags set the text is bold italic.
						if (m_Italic) l_Style |= FontStyle.Italic;
						m_RichTextBoxControl.SelectionFont = 
							new Font(l_Font.FontFamily, 
							l_Font.Size, 
							l_Style);
					}
				}
				m_RichTextBoxControl.AppendText(p_String);
			}
		}
		/// <summary>
		/// Insert newline into RichTextBox
		/// </summary>
		public void NewLine()
		{
			NewLine(1);
		}
		/// <summary>
		/// Insert specified number of newlines into RichTextBox
		/// </summary>
		public void NewLine(int p_Num)
		{
			if (m_RichTextBoxControl != null)
			{
				// Zero or a negative count appends nothing.
				for (int i = 0; i < p_Num; i++)
				{
					m_RichTextBoxControl.AppendText(Environment.NewLine);
				}
			}
		}
		/// <summary>
		/// Indicate next line should start with a bullet
		/// </summary>
		public void SetBullet(bool p_Bullet)
		{
			if (m_RichTextBoxControl != null)
			{
				m_RichTextBoxControl.SelectionBullet = p_Bullet;
			}
		}
		/// <summary>
		/// Refresh the RichTextBox control
		/// </summary>
		public void Refresh()
		{
			if (m_RichTextBoxControl != null)
			{
				m_RichTextBoxControl.Refresh();
			}
		}
		/// <summary>
		/// Refresh the RichTextBox and if desired automatically
		/// scroll to the end of text
		/// </summary>
		public void Refresh(bool p_ScrollEnd)
		{
			if (m_RichTextBoxControl != null)
			{
				if (p_ScrollEnd)
				{
					m_RichTextBoxControl.Select();
					// Puts the caret after the last character so ScrollToCaret shows the end of
					// the text.
					m_RichTextBoxControl.Select(m_RichTextBoxControl.Text.Length, 0);
					m_RichTextBoxControl.ScrollToCaret();
				}
				m_RichTextBoxControl.Refresh();
			}
		}

		public enum EItem
		{
			eClear,
			eNone,
			eNoBold,
			eBold,
			eNoItalic,
			eItalic,
			eBullet,
			eNoBullet,
			eNewLine,
			eColor,
			eNoColor,
			eColorSave,
			eColorRestore,
			eIndent,
			eNoIndent,
			eFont,
			eText,
			eFinished,
			eRefresh
		}

		/// <summary>
		/// Append a string specifying the text type (color, italic, bold)
		/// Supports and array of either, color, font or text properties
		/// </summary>
		public void Append(string p_Text, 
							Object[] p_Items)
		{
			// Remembers whether the previous item was eColor or eFont, so that the next item is
			// read as its value. It resets after every item.
			EItem l_EItem = EItem.eNone;

			// A null element throws on GetType(). The items set the formatting, then p_Text is
			// appended with it.
			foreach (object l_Item in p_Items)
			{
				// Select
				if (l_Item.GetType() == typeof (EItem))
				{
					switch ((EItem)l_Item)
					{
						// Any enum value without a case is ignored.
						case EItem.eNoItalic:
							Italic = false;
							break;
						case EItem.eItalic:
							Italic = true;
							break;
						case EItem.eBold:
							Bold = true;
							break;
						case EItem.eNoBold:
							Bold = false;
							break;
						case EItem.eBullet:
							SetBullet(true);
							break;
						case EItem.eNoBullet:
							SetBullet(false);
							break;
						// A marker is kept for the next item, which is read as its value.
						case EItem.eColor:
							l_EItem = EItem.eColor;
							continue;
						case EItem.eFont:
							l_EItem = EItem.eFont;
							continue;
						case EItem.eNewLine:
							NewLine();
							break;
					}
				}
				else if (l_EItem == EItem.eFont && 
						(l_Item is Font))
				{
					Font = (Font)l_Item;
				}
				else if (l_EItem == EItem.eColor &&
						(l_Item is Color))
				{
					Color = (Color)l_Item;
				}
				// A value must come right after its marker. For example, {eColor, Color.Red} sets
				// red, while {eColor, eBold, Color.Red} drops the color.
				l_EItem = EItem.eNone;
			}
			Append(p_Text);
		}

		private bool HasItem(object p_Item, 
							 Object[] p_Items)
		{
			bool l_Found = false;
			foreach (object l_Item in p_Items)
			{
				// Any item of the same non-enum type counts as a match, whatever its value. Enum
				// items must also be equal in value.
				if (l_Item.GetType() == p_Item.GetType())
				{
					if (p_Item.GetType() != typeof (EItem))
					{
						l_Found = true;
						break;
					}
					if ((EItem)l_Item == (EItem)p_Item)
					{
						l_Found = true;
						break;
					}
				}
			}
			return l_Found;
		}
		/// <summary>
		/// Append tagged text to the richtextbox.
		/// <i> italic
		/// <b> bold
		/// <x> clear all (returns to initial formatting)
		/// <l> bullet on
		/// </l> bullet off
		/// <r> refresh
		/// <n> newline
		/// <c:color> - text color eg: <c:blue>blue text
		/// <C> - save the current color for later 
		/// </C> - restore the saved color
		/// <e:indent> indent text amount - in pixels
		/// </e> reset indent to 0
		/// </summary>
		public void AppendTagged(string p_Text)
		{
			string l_SIn = p_Text;
			string l_Text = "";
			EItem l_EItem;

			// Each call takes one token off the front of l_SIn. The loop ends once a call finds
			// neither text nor a tag; an unknown tag is skipped.
			while ((l_EItem = GetNextToken(l_SIn, out l_SIn, out l_Text)) != EItem.eFinished)
			{
				switch (l_EItem)
				{
					case EItem.eClear:
						Clear();
						break;
					case EItem.eBold:
						Bold = true;
						break;
					case EItem.eNoBold:
						Bold = false;
						break;
					case EItem.eItalic:
						Italic = true;
						break;
					case EItem.eNoItalic:
						Italic = false;
						break;
					case EItem.eBullet:
						SetBullet(true);
						break;
					case EItem.eNoBullet:
						SetBullet(false);
						break;
					case EItem.eNewLine:
						NewLine();
						break;
					case EItem.eColor:
						try
						{
							// Color.FromName does not throw on an unknown name. It gives a color
							// whose ARGB is all zero, and that is applied as it is.
							Color = Color.FromName(l_Text);
						}
						catch {}
						break;
					case EItem.eNoColor:
						Color = SystemColors.ControlText;
						break;
					case EItem.eColorSave:
						try
						{
							// The current color is saved; without a ':name' part it stays the
							// active color.
							m_ColorSaved = m_Color;
							if (l_Text.Length > 0)
								Color = Color.FromName(l_Text);
						}
						catch {}
						break;
					case EItem.eColorRestore:
						Color = m_ColorSaved;
						break;
					case EItem.eIndent:
						try
						{
							// Text that is not a number, or is empty, throws inside Convert and is
							// swallowed, so the indent stays as it was.
							Indent = Convert.ToInt32(l_Text);
						}
						catch {}
						break;
					case EItem.eNoIndent:
						Indent = 0;
						break;
					case EItem.eText:
						// Append applies the current color, indent, font and style before adding
						// the text.
						Append(l_Text);
						break;
					case EItem.eRefresh:
						Refresh();
						break;

				}
			}
		}
	
		/// <summary>
		/// Parse next token from input string returning
		/// type token code, and remainder of string (p_sOut)
		/// and token text (p_sText)
		/// </summary>
		private EItem GetNextToken(string p_sIn, 
									out string p_sOut,
									out string p_sText)
		{
			string l_SIn = p_sIn;
			string l_Text = "";
			EItem l_EItem = EItem.eFinished;
			bool l_Tag = false;
			bool l_Found = false;
			string l_Letter = "";
			int l_Pos = 0;

			// Get next tag - if any :-) <:word>
			char l_C = ' '; // previous char

			// Once a ':' is seen, the characters that follow go into the parameter text, not the
			// tag letters. For example, "<c:blue>" gives letter "c" and text "blue".
			bool l_Parm = false;
			foreach (char l_Ch in l_SIn)
			{
				// end of tag? (allow <c<:color> syntax = '<c' text)
				if (l_Ch == '<')
				{
					// A '<' after text has been collected ends this token. That '<' is not counted
					// in l_Pos, so the next call starts at it.
					if (l_Found)
					{
						break;
					}
					else if (l_Tag && l_C == '<')
					{
						// A doubled "<<" inside a tag turns it into text that starts with '<'.
						l_Tag = false;
						l_Letter = "";
						l_Found = true;
						l_Text += l_Ch;
					}
					else
					{
						l_Tag = true;
					}
				}
				else if (l_Ch == '>')
				{
					// found end
					// is token blank, then must be text (eg: '1 < 2')
					if (l_Tag)
					{
						//found tag
						l_Pos++;
						// The matched '>' is counted here, because break skips the increment at
						// the end of the loop.
						if (l_Letter == "b")
						{
							l_EItem = EItem.eBold;
							break;
						}
						else if (l_Letter == "/b")
						{
							l_EItem = EItem.eNoBold;
							break;
						}
						else if (l_Letter == "i")
						{
							l_EItem = EItem.eItalic;
							break;
						}
						else if (l_Letter == "x")
						{
							l_EItem = EItem.eClear;
							break;
						}
						else if (l_Letter == "/i")
						{
							l_EItem = EItem.eNoItalic;
							break;
						}
						else if (l_Letter == "n")
						{
							l_EItem = EItem.eNewLine;
							break;
						}
						else if (l_Letter == "l")
						{
							l_EItem = EItem.eBullet;
							break;
						}
						else if (l_Letter == "/l")
						{
							l_EItem = EItem.eNoBullet;
							break;
						}
						else if (l_Letter == "c")
						{
							l_EItem = EItem.eColor;
							break;
						}
						else if (l_Letter == "/c")
						{
							l_EItem = EItem.eNoColor;
							break;
						}
						else if (l_Letter == "C")
						{
							l_EItem = EItem.eColorSave;
							break;
						}
						else if (l_Letter == "/C")
						{
							l_EItem = EItem.eColorRestore;
							break;
						}
						else if (l_Letter == "e")
						{
							l_EItem = EItem.eIndent;
							break;
						}
						else if (l_Letter == "/e")
						{
							l_EItem = EItem.eNoIndent;
							break;
						}
						else if (l_Letter == "r")
						{
							l_EItem = EItem.eRefresh;
							break;
						}
						else
						{
							//syntax error? the tag is skipped
							l_EItem = EItem.eNone;
							break;
						}
					}
					else
					{
						// > character without < ?
						l_Found = true;
						// A '>' outside a tag is kept as plain text.
						l_Text += l_Ch;
					}
				}
				else if (l_Tag && l_Ch == ':')
				{
					// start of parameter etc <c:param>
					l_Parm = true;
				}
				else if (l_Tag)
				{
					if (l_Parm)
					{
						l_Text += l_Ch;
					}
					else
					{
						l_Letter += l_Ch;
					}
				}
				else
				{
					//found normal text?
					l_Found = true;
					l_Text +=l_Ch;
				}
				l_Pos++;
				l_C = l_Ch;
			}
			// Collected text wins over a tag. This only happens in the "<<" case, where '<' is in
			// the text and the tag letters were reset.
			if (l_Found)
			{
				l_EItem = EItem.eText; 
			}
			// l_Pos counts the characters consumed, so the rest begins right after the last one
			// handled.
			p_sOut = p_sIn.Substring(l_Pos);
			p_sText = l_Text;
			return l_EItem;
		}
	
	}
}
