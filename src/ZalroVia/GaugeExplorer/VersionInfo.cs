using System.Reflection;

namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// The program's version text.
	/// </summary>
	public class VersionInfo
	{
		/// <summary>
		/// "Version " and the version of the program's assembly.
		/// </summary>
		public static string GetString()
		{
			return "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
	}
}
