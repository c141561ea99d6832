// Replacement for the outside eris logger, which no package registry serves: only the members
// the program calls. Each line goes to the debug/trace output.
using System.Diagnostics;

namespace eris
{
	/// <summary>
	/// Process-wide logger.
	/// </summary>
	public class Logger
	{
		private static readonly Logger m_Instance = new Logger();

		/// <summary>
		/// The one logger.
		/// </summary>
		public static Logger Instance
		{
			get { return m_Instance; }
		}

		/// <summary>
		/// Writes a debug line.
		/// </summary>
		public void Debug(string p_Message)
		{
			Trace.WriteLine(p_Message, "Debug");
		}
	}
}
