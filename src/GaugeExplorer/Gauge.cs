using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using GaugeExplorer.Helper;

namespace GaugeExplorer
{
	/// <summary>
	/// A class representing a gauge file.
	/// </summary>
	public class Gauge: IFsFileObject
	{
		/// <summary>
		/// The path of this gauge. Can also be a folder for XML Gauges.
		/// </summary>
		private string m_Path;
		public string Path
		{
			get{return m_Path;}
			set{m_Path = value;}
		}
		/// <summary>
		/// The name of this gauge (no path, no extension) 
		/// </summary>
		public string Name
		{
			get
			{
				// XML gauges are folders, so their name is the folder name, not a file name.
				if(m_GaugeType == EGaugeType.eXMLFolder)
				{
					return FileOperations.GetFolderName(m_Path);
				}
				else
				{
					return FileOperations.GetFilename(m_Path) ;
				}
			}
		}
		/// <summary>
		/// The type of this gauge
		/// </summary>
		private EGaugeType m_GaugeType;
		public EGaugeType GaugeType
		{
			get{return m_GaugeType;}
			set{m_GaugeType = value;}
		}
		/// <summary>
		/// The gauge type as string (without the leading 'e')
		/// </summary>
		public string GaugeTypeString
		{
			// Drops the first character of the enum name. Example: eCabinetfile gives
			// "Cabinetfile".
			get{return m_GaugeType.ToString().Substring(1);}
		}

		/// <summary>
		/// The number of usages of this gauge
		/// </summary>
		private int m_Used;
		/// <summary>
		/// Retrieves or sets the number of usages
		/// </summary>
		public int Used
		{
			get{return m_Used;}
			set{m_Used = value;}
		}
		/// <summary>
		/// This hashtable contains information about all panel files using this gauge
		/// </summary>
		private Hashtable m_UsedPanelfiles;
		public Hashtable UsedPanelfiles
		{
			get{return m_UsedPanelfiles;}
		}

		private FileInfo m_FileInfo = null;
		/// <summary>
		/// A FileInfo object holding size, timestamps, etc.
		/// </summary>
		public FileInfo FileInfo
		{
			get
			{
				// Created on first use and cached; later changes on disk are not picked up until a
				// new Gauge is made.
				if(m_FileInfo == null)
				{
					m_FileInfo = new FileInfo(m_Path);
				}
				return m_FileInfo;
			}
		}

		private FileVersionInfo m_FileVersionInfo = null;
		/// <summary>
		/// Version information for gauge
		/// </summary>
		public FileVersionInfo FileVersionInfo
		{
			get
			{
				try
				{
					// Only .GAU and .CAB files are read for version data; other paths return null
					// and nothing is cached.
					if (m_FileVersionInfo == null)
					{
						if(FileOperations.GetExtension(m_Path).ToUpper() == ".GAU"
						   || FileOperations.GetExtension(m_Path).ToUpper() == ".CAB")
						{
							m_FileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(m_Path);
						}
						else
						{
							return null;
						}			
					}
					return m_FileVersionInfo;
				}
				catch
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public Gauge()
		{
			m_Path = "";
			m_GaugeType = EGaugeType.eUnknown;
			m_Used = 0;
			m_UsedPanelfiles = new Hashtable();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p_Path"></param>
		public Gauge(string p_Path)
		{
			m_Path = p_Path;
			m_GaugeType = EGaugeType.eUnknown;
			m_Used = 0;
			m_UsedPanelfiles = new Hashtable();
		}
		/// <summary>
		/// Adds another panelfile which is using this gauge
		/// If there is already an identical entry, it is ignored
		/// </summary>
		/// <param name="p_Panelfile"></param>
		public void AddUsedPanelfile(string p_Panelfile)
		{
			// Keys are lower case so paths differing only in case count as one panel; the value
			// keeps the first spelling seen.
			if(!m_UsedPanelfiles.ContainsKey(p_Panelfile.ToLower()))
			{
				m_UsedPanelfiles.Add(p_Panelfile.ToLower(),p_Panelfile);
			}
		}
		/// <summary>
		/// Basic information about the gauge in a string
		/// </summary>
		public string Summary
		{
			get
			{
				string tmpStr = "Used " + this.m_Used.ToString() + " times";
				tmpStr += System.Environment.NewLine;
				tmpStr += System.Environment.NewLine;
				tmpStr += "Used in the following panels:";
				tmpStr += System.Environment.NewLine;
				// Lists the lower-case keys, not the original spellings, in hashtable order.
				foreach (string key in m_UsedPanelfiles.Keys)
				{
					tmpStr += System.Environment.NewLine;
					tmpStr += key;
				}
				return tmpStr;
			}
		}
	}
}
