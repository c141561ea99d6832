using ZalroVia.GaugeExplorer.Helper;

namespace ZalroVia.GaugeExplorer
{
  public abstract class ScanBase
  {

    #region Private Data Members

    private bool m_bAbortedSignaled;
    private bool m_bAborted;

    #endregion Private Data Members

    #region Public Properties

    /// <summary>
    /// Gets or sets the aborted.
    /// </summary>
    /// <value></value>
    public bool Aborted
    {
      get
      {
        bool bResult;
        // Locks on the instance so that StopScan on the UI thread and the scan thread see a
        // consistent flag.
        lock (this)
        {
          bResult = m_bAborted;
        }
        return bResult;
      }
      set
      {
        lock (this)
        {
          m_bAborted = value;
          // Resetting the flag allows the next abort to signal EndWorking again.
          m_bAbortedSignaled = false;
        }
      }
    }

    #endregion Public Properties

    #region Public Methodes

    /// <summary>
    /// Starts the scan.
    /// </summary>
    public abstract void StartScan(object p_State);

    #endregion Public Methodes

    #region Protected Methodes

    /// <summary>
    /// Returns true if the scan was aborted; signals the end of work once.
    /// </summary>
    protected bool CheckAbort(GuiInformationServices p_Services)
    {
      {
        if (Aborted)
        {
          // EndWorking is raised once per abort and marshalled to the UI thread. The signaled flag
          // is written outside the lock, so it relies on CheckAbort being called only from the
          // scan thread.
          if (!m_bAbortedSignaled && p_Services != null && p_Services.EndWorking != null)
            AsyncUIHelper.Util.InvokeDelegateOnCorrectThread(p_Services.EndWorking, this, new GuiInformationServicesEventArgs(true));
          m_bAbortedSignaled = true;
          return true;
        }
        else
        {
          // A non-aborted check re-arms signaling for a later abort.
          m_bAbortedSignaled = false;
          return false;
        }
      }
    }

    #endregion Protected Methodes

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ScanBase"/> class.
    /// </summary>
    public ScanBase()
    {
      m_bAborted = false;
      m_bAbortedSignaled = false;
    }

    #endregion Constructor

    #region Public Methodes

    /// <summary>
    /// Stops the scan.
    /// </summary>
    public virtual void StopScan()
    {
      Aborted = true;
    }

    #endregion Public Methodes

  }

}
