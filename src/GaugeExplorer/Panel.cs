using System;
using AMS.Profile;
using System.Collections;

namespace GaugeExplorer
{
	/// <summary>
	/// Implementation of a panel.cfg
	/// </summary>
	public class Panel : IFsFileObject
	{
		#region Members and properties

		/// <summary>
		/// Path to panel.cfg
		/// </summary>
		private string m_Path;
		/// <summary>
		/// List of used gauges within the panel 
		/// 
		/// Key=gaugename w/o path (eventually with .gau); Value=# of references
		/// </summary>
		private Hashtable m_UsedGauges;
		/// <summary>
		/// List of missing gauges within the panel 
		/// 
		/// Key=gaugename w/o path (eventually with .gau); Value=# of references
		/// </summary>
		private Hashtable m_MissingGauges;

		/// <summary>
		/// Property to access m_Path
		/// </summary>
		public string Path
		{
			get	{ return m_Path;}
			set	{ m_Path = value; } 
		}

        public string Name
        {
            get { return m_Path; }
        }

		/// <summary>
		/// Property to access m_UsedGauges
		/// </summary>
		public Hashtable UsedGauges
		{
			get	{ return m_UsedGauges;}
		}
		
		/// <summary>
		/// Property to access m_MissingGauges
		/// </summary>
		public Hashtable MissingGauges
		{
			get	{ return m_MissingGauges;}
		}
		#endregion

		/// <summary>
		/// Default constructor for Panel
		/// </summary>
		public Panel()
		{
			m_Path = "";
			m_UsedGauges = new Hashtable();
			m_MissingGauges = new Hashtable();
		}

		/// <summary>
		/// Constructor for Panel
		/// </summary>
		/// <param name="p_Path"></param>
		public Panel(string p_Path)
		{
			m_Path = p_Path;
			m_UsedGauges = new Hashtable();
			m_MissingGauges = new Hashtable();
		}

		/// <summary>
		/// Scans the gauges used in the panel
		/// </summary>
		public int ScanGauges()
		{
			int l_Result = 0;
			m_UsedGauges.Clear();
			m_MissingGauges.Clear();

			// Load the panel.cfg into a ini-file
			Ini l_Ini = new Ini(m_Path);
			string[] l_Sections = l_Ini.GetSectionNames();
			foreach (string l_Section in l_Sections)
			{
				// Exclude Settings
				if (l_Section.ToUpper() != "WINDOW TITLES")
				{
					// Only sections whose names start with WINDOW or VCOCKPIT are read, with case
					// ignored. "WINDOW TITLES" is skipped above because it also starts with WINDOW
					// but lists no gauges.
					if (l_Section.ToUpper().StartsWith("WINDOW") || l_Section.ToUpper().StartsWith("VCOCKPIT"))
					{
						string[] l_EntryNames = l_Ini.GetEntryNames(l_Section);
						foreach (string l_EntryName in l_EntryNames)
						{
							if (l_EntryName.ToUpper().StartsWith("GAUGE"))
							{
								l_Result++;
								// We found a gauge!
								string l_Gauge = (string) l_Ini.GetValue(l_Section, l_EntryName);
								// Only the text before the first comma names the gauge. For
								// "abc!needle,10,20", the key is "abc".
								string[] l_Values = l_Gauge.Split(',');
								string l_Filename = l_Values[0];

								// We modify the filename to make a common filename
								// It contains sometimes a path to a special dll
								string[] l_Filename2 = l_Filename.Split('!');
								string l_Fn = l_Filename2[0];
								
								// Keys are stored lower-case. The analyzer then matches them
								// against gauge names as-is, or with .cab or .gau added.
								if (!m_UsedGauges.ContainsKey(l_Fn.ToLower()))
								{
									m_UsedGauges.Add(l_Fn.ToLower(), 1);
								} 
								else 
								{
									m_UsedGauges[l_Fn.ToLower()]=((int) m_UsedGauges[l_Fn.ToLower()]+1);
								}
							}
						}
					}
				}
			}
			// The result counts every gauge entry, including duplicates. For example, two entries
			// of the same gauge give 2 here but one key with the value 2.
			return l_Result;
		}

        /// <summary>
        /// Summary for the panel
        /// </summary>
        public string Summary
        {
            get
            {
                string l_Result = "Uses the following gauges:";
                l_Result += Environment.NewLine;
                foreach (string l_Gauge in m_UsedGauges.Keys)
                {
                    l_Result += Environment.NewLine;
                    l_Result += l_Gauge;
                }

                l_Result += Environment.NewLine;
                l_Result += Environment.NewLine;

                l_Result += "Following gauges are missing:";
                l_Result += Environment.NewLine;
                foreach (string l_Gauge in MissingGauges.Keys)
                {
                    l_Result += Environment.NewLine;
                    l_Result += l_Gauge;
                }

                return l_Result;
            }
        }
	}
}
