/*
 * Registers the general and action settings pages in one table keyed by each page's Name, and
 * validates all of them together.
 */
using System;
using System.Collections;
namespace ZalroVia.GaugeExplorer {
	/// <summary>
	/// A settings page that can tell whether its values are usable.
	/// </summary>
	public interface IGESettings {
		/// <summary>
		/// The collection-level Check reads p_Info.Length, so implementations must set a non-null
		/// string.
		/// </summary>
		bool Check(out string p_Info);
	}
	public class GESettingsCollection {
		
		private static GESettingsCollection m_Instance = null;
		public static GESettingsCollection Instance {
			get {
				if (m_Instance == null) {
					m_Instance = new GESettingsCollection();
				}
				return m_Instance;
			}
		}
		private Hashtable m_Collection;
		public Hashtable Collection { get { return m_Collection; } set { m_Collection = value; } }
		/// <summary>
		/// Hashtable.Add throws on a repeated key, so the pages' Name values must differ.
		/// </summary>
		private GESettingsCollection()
		{
			m_Collection = new Hashtable();
			m_Collection.Add(GESettings.Instance.Name,GESettings.Instance);
			m_Collection.Add(GESettingsActions.Instance.Name,GESettingsActions.Instance);
		}
		public bool Check(out string p_Info) {
			bool l_Valid = true;
			string l_Info = "";
			string l_InfoPart;
			foreach(IGESettings l_Settings in m_Collection.Values) {
				// Using &= keeps checking every page after a failure. Each non-empty message gets
				// a leading newline and is appended in Hashtable enumeration order, which is not
				// fixed.
				l_Valid &= l_Settings.Check(out l_InfoPart);
				if (l_InfoPart.Length > 0) {
					l_Info += Environment.NewLine + l_InfoPart;
				}
			}
			p_Info = l_Info;
			return l_Valid;
		}
	}
}
