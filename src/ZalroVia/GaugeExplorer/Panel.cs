/*
 * Reads a panel configuration file and tallies which gauges its window and virtual cockpit
 * sections reference. ScanGauges fills UsedGauges with a count per normalised gauge path and
 * returns the number of gauge entries read. Summary turns UsedGauges and MissingGauges into text
 * for display. ScanGauges should run before Summary, since the tables start empty and are only
 * filled by a scan.
 */
using System;
using System.Collections;
using ZalroVia.GaugeExplorer.Helper;

namespace ZalroVia.GaugeExplorer
{
    /// <summary>
    /// Represents a panel.
    /// </summary>
    public class Panel : IFsFileObject
    {
        private string m_Path;
        /// <summary>
        /// Keys are lowercased gauge paths and values are boxed int counts; the cast in ScanGauges
        /// relies on every value being an int.
        /// </summary>
        Hashtable m_UsedGauges;
        /// <summary>
        /// Cleared on each scan; Summary lists its keys under the missing-gauges heading.
        /// </summary>
        Hashtable m_MissingGauges;

        /// <summary>
        /// The path.
        /// </summary>
        public string Path 
        { 
            get 
            { 
                return m_Path; 
            } 
            set 
            { 
                m_Path = value; 
            }
        }

        /// <summary>
        /// Filename.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Path;
            }
        }

        /// <summary>
        /// Unique identifier.
        /// </summary>
        public string Key
        {
            // Same value as Name, the full path given to the panel, so two panels share a key only
            // when their path strings match exactly.
            get
            {
                return m_Path;
            }
        }

        /// <summary>
        /// Gauges used in this panel and their usage count.
        /// </summary>
        public Hashtable UsedGauges 
        { 
            get 
            { 
                return m_UsedGauges; 
            } 
            set 
            { 
                m_UsedGauges = value; 
            }
        }

        /// <summary>
        /// Gauges used by this panel that are missing.
        /// </summary>
        public Hashtable MissingGauges
        {
            get
            {
                return m_MissingGauges;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Panel()
        {
            m_Path = "";
            m_UsedGauges = new Hashtable();
            m_MissingGauges = new Hashtable();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_Path">The path to this panel.</param>
        public Panel(string p_Path)
        {
            m_Path = p_Path;
            m_UsedGauges = new Hashtable();
            m_MissingGauges = new Hashtable();
        }

        /// <summary>
        /// Scan all gauges used in this panel.
        /// </summary>
        public int ScanGauges()
        {
            // Counts every GAUGE entry, repeats included, so two entries naming the same gauge add
            // 2 here but only 1 key to UsedGauges.
            int Result = 0;
            string Entry;
            string[] Entrys;
            string Value;
            string[] Values;

            // Clearing first keeps a rescan from adding its counts on top of the previous scan's.
            m_UsedGauges.Clear();
            m_MissingGauges.Clear();

            AMS.Profile.Ini Ini = new AMS.Profile.Ini(m_Path);
            foreach (string Section in Ini.GetSectionNames())
            {
                // WINDOW TITLES is excluded because it would otherwise pass the WINDOW prefix test
                // below.
                if (Section.ToUpper() != "WINDOW TITLES")
                {
                    // Section and entry names are compared in upper case, so the prefix tests
                    // ignore case.
                    if (Section.ToUpper().StartsWith("WINDOW") || Section.ToUpper().StartsWith("VCOCKPIT"))
                    {
                        Entrys = Ini.GetEntryNames(Section);
                        foreach (string MyEntry in Entrys)
                        {
                            if (MyEntry.ToUpper().StartsWith("GAUGE"))
                            {
                                Result++;
                                Entry = (string)Ini.GetValue(Section, MyEntry);
                                // For a value "dir\name!part,10,20,30", the comma split keeps
                                // "dir\name!part" and the '!' split then keeps "dir\name".
                                Values = Entry.Split(new char[] { ',' });
                                Value = Values[0];
                                Values = Value.Split(new char[] { '!' });
                                Value = Values[0];
                                // Lowercasing lets references that differ only in case share one
                                // key and one count.
                                string path = FileOperations.GetCompatiblePath(Value).ToLower();
                                if (!m_UsedGauges.ContainsKey(path))
                                {
                                    m_UsedGauges.Add(path, 1);
                                }
                                else
                                {
                                    // A repeated gauge raises its count, so the table records how
                                    // often the panel uses each gauge.
                                    m_UsedGauges[path] = (int)m_UsedGauges[path] + 1;
                                }
                            }
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Creates a summary of this panel.
        /// </summary>
        public string Summary
        {
            get
            {
                // Lists UsedGauges keys, then MissingGauges keys, one per line under each heading
                // in Hashtable enumeration order; with nothing scanned both headings appear with
                // nothing under them.
                string s = "Uses the following gauges:";
                s += Environment.NewLine;
                foreach (string str in m_UsedGauges.Keys)
                {
                    s += Environment.NewLine;
                    s += str;
                }
                s += Environment.NewLine;
                s += Environment.NewLine;
                s += "Following gauges are missing:";
                s += Environment.NewLine;
                foreach (string str in m_MissingGauges.Keys)
                {
                    s += Environment.NewLine;
                    s += str;
                }
                return s;
            }
        }
    }
}
