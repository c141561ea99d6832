// Replacement for the outside AMS.Profile library, which no package registry serves: an INI file
// reader and writer with only the members the program calls, written from those calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace AMS.Profile
{
	/// <summary>
	/// An INI file: "[section]" lines, "entry=value" lines, ';' comments. Names are matched
	/// without regard to case and values are trimmed. Every call reads the file anew and every
	/// SetValue writes it at once.
	/// </summary>
	public class Ini
	{
		private string m_Name;

		/// <summary>
		/// The program's own settings file, GaugeExplorer.ini beside the executable.
		/// </summary>
		public Ini()
			: this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GaugeExplorer.ini"))
		{
		}

		/// <summary>
		/// The given file.
		/// </summary>
		public Ini(string p_Name)
		{
			m_Name = p_Name;
		}

		private List<string> ReadLines()
		{
			return File.Exists(m_Name) ? new List<string>(File.ReadAllLines(m_Name)) : new List<string>();
		}

		private static string SectionOf(string p_Line)
		{
			string l_Line = p_Line.Trim();
			if (l_Line.StartsWith("[") && l_Line.EndsWith("]"))
				return l_Line.Substring(1, l_Line.Length - 2).Trim();
			return null;
		}

		private static string EntryOf(string p_Line)
		{
			string l_Line = p_Line.Trim();
			int l_Pos = l_Line.IndexOf('=');
			if (l_Line.StartsWith(";") || l_Pos <= 0)
				return null;
			return l_Line.Substring(0, l_Pos).Trim();
		}

		/// <summary>
		/// Index of the section's header line, or -1; p_End gets the index after its last line.
		/// </summary>
		private static int FindSection(List<string> p_Lines, string p_Section, out int p_End)
		{
			int l_Start = -1;
			p_End = p_Lines.Count;
			for (int i = 0; i < p_Lines.Count; i++)
			{
				string l_Section = SectionOf(p_Lines[i]);
				if (l_Section == null)
					continue;
				if (l_Start >= 0)
				{
					p_End = i;
					break;
				}
				if (string.Equals(l_Section, p_Section, StringComparison.OrdinalIgnoreCase))
					l_Start = i;
			}
			return l_Start;
		}

		private static int FindEntry(List<string> p_Lines, int p_Start, int p_End, string p_Entry)
		{
			for (int i = p_Start + 1; i < p_End; i++)
			{
				if (string.Equals(EntryOf(p_Lines[i]), p_Entry, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The value, or null when the file, section or entry is absent.
		/// </summary>
		public object GetValue(string p_Section, string p_Entry)
		{
			List<string> l_Lines = ReadLines();
			int l_End;
			int l_Start = FindSection(l_Lines, p_Section, out l_End);
			int l_Line = l_Start < 0 ? -1 : FindEntry(l_Lines, l_Start, l_End, p_Entry);
			if (l_Line < 0)
				return null;
			string l_Text = l_Lines[l_Line];
			return l_Text.Substring(l_Text.IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// The value, or p_DefaultValue when it is absent.
		/// </summary>
		public object GetValue(string p_Section, string p_Entry, object p_DefaultValue)
		{
			object l_Value = GetValue(p_Section, p_Entry);
			return l_Value ?? p_DefaultValue;
		}

		/// <summary>
		/// Writes the value into the file, adding the section or entry where missing.
		/// </summary>
		public void SetValue(string p_Section, string p_Entry, object p_Value)
		{
			List<string> l_Lines = ReadLines();
			string l_Text = p_Entry + "=" + Convert.ToString(p_Value);
			int l_End;
			int l_Start = FindSection(l_Lines, p_Section, out l_End);
			if (l_Start < 0)
			{
				l_Lines.Add("[" + p_Section + "]");
				l_Lines.Add(l_Text);
			}
			else
			{
				int l_Line = FindEntry(l_Lines, l_Start, l_End, p_Entry);
				if (l_Line >= 0)
					l_Lines[l_Line] = l_Text;
				else
					l_Lines.Insert(l_End, l_Text);
			}
			File.WriteAllLines(m_Name, l_Lines.ToArray());
		}

		/// <summary>
		/// The names of all sections, in file order.
		/// </summary>
		public string[] GetSectionNames()
		{
			List<string> l_Names = new List<string>();
			foreach (string l_Line in ReadLines())
			{
				string l_Section = SectionOf(l_Line);
				if (l_Section != null)
					l_Names.Add(l_Section);
			}
			return l_Names.ToArray();
		}

		/// <summary>
		/// The names of the section's entries, in file order; empty when the section is absent.
		/// </summary>
		public string[] GetEntryNames(string p_Section)
		{
			List<string> l_Lines = ReadLines();
			List<string> l_Names = new List<string>();
			int l_End;
			int l_Start = FindSection(l_Lines, p_Section, out l_End);
			for (int i = l_Start + 1; l_Start >= 0 && i < l_End; i++)
			{
				string l_Entry = EntryOf(l_Lines[i]);
				if (l_Entry != null)
					l_Names.Add(l_Entry);
			}
			return l_Names.ToArray();
		}
	}
}
