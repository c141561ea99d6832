using System.Windows.Forms;
using GaugeExplorer.Helper;

namespace GaugeExplorer
{
	/// <summary>
	/// The base of asynchronous scans
	/// </summary>
	public abstract class ScanBase
	{
		#region Part of the notification of the Abort of the scan

		private bool m_bAbortedSignaled;
		private bool m_bAborted;

		/// <summary>
		/// Gets and sets the abortion flag
		/// </summary>
		public bool Aborted
		{
			// Locking on this lets the UI thread set the flag while the scan thread reads it.
			get { lock(this) { return m_bAborted; } }
			set
			{
				lock (this)
				{
					m_bAborted = value;	
					// Any new value clears the signaled state, so the next abort is reported
					// again.
					m_bAbortedSignaled = false;		// Helper to communicate the abortion
				}
			}
		}

		/// <summary>
		/// Check the status of the abortion
		/// </summary>
		/// <returns>true, if aborted</returns>
		protected bool CheckAbort(GuiInformationServices p_Services)
		{
			if (Aborted)
			{
				// EndWorking is sent only once per abort, however often the scan checks the flag
				// afterwards.
				if(!m_bAbortedSignaled && p_Services != null && p_Services.EndWorking != null)
					AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, new object[] {this, new GuiInformationServicesEventArgs(true)});		// "true" to signal the abortion

				m_bAbortedSignaled = true;
				return true;
			}
			else
			{
				// Once not aborted, a later abort will be reported afresh.
				m_bAbortedSignaled = false;
				return false;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ScanBase()
		{
			m_bAborted = false;
			m_bAbortedSignaled = false;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Specific scan method. Has to be overwritten
		/// </summary>
		/// <param name="p_State">Can be what you want</param>
		public abstract void StartScan(object p_State);

		/// <summary>
		/// Method for terminating the scan process
		/// </summary>
		public virtual void StopScan()
		{
			Aborted = true;
		}
		#endregion
	}
}
