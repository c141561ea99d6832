using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// This class is only to hold information for the information delegate
    /// 
    /// Usage:
    /// public void InformationProgress(object sender, GuiInformationServicesEventArgs e)
    /// {
    ///    this.pbProcess.Text = e.Message;
    ///    Application.DoEvents();
    /// }
    /// </summary>
    public class GuiInformationServicesEventArgs : EventArgs
    {
        /// <summary>
        /// Message to display on the form
        /// </summary>
        private string m_Message;

        /// <summary>
        /// Exception that occured while working
        /// </summary>
        private GEException m_Exception;

        /// <summary>
        /// Message to display on the form
        /// </summary>
        public string Message
        {
            // The parameterless constructor sets this to "". The other constructors store whatever
            // they are given, including null. The bool-only constructor always sets "Aborted".
            get
            {
                return this.m_Message;
            }
            set
            {
                this.m_Message = value;
            }
        }

        /// <summary>
        /// Is this just an Info message?
        /// </summary>
        private bool m_bIsInfo = false;

        /// <summary>
        /// Is this just an Info message?
        /// </summary>
        public bool IsInfo
        {
            get
            {
                return this.m_bIsInfo;
            }
            set
            {
                this.m_bIsInfo = value;
            }
        }
        
        /// <summary>
        /// Starts as "" rather than null, so it can be displayed without checks.
        /// </summary>
        private string m_Message2 = "";

        public string Message2
        {
            get
            {
                return this.m_Message2;
            }
            set
            {
                this.m_Message2 = value;
            }
        }

        private string m_Message3 = "";

        public string Message3
        {
            get
            {
                return this.m_Message3;
            }
            set
            {
                this.m_Message3 = value;
            }
        }




        /// <summary>
        /// Exception that occured while working
        /// </summary>
        public GEException Exception
        {
            get
            {
                return this.m_Exception;
            }
            set
            {
                this.m_Exception = value;
            }
        }

        /// <summary>
        /// returns the progress info
        /// </summary>
        private GuiProgressBarSettings m_Progress = null;

        /// <summary>
        /// Null means the event carries no progress information.
        /// </summary>
        public GuiProgressBarSettings Progress
        {
            get
            {
                return m_Progress;
            }
            set
            {
                m_Progress = value;
            }
        }

        private object m_Object = null;

        /// <summary>
        /// Free-form payload. Its type is up to whoever raises the event.
        /// </summary>
        public object Object
        {
            get
            {
                return m_Object;
            }
            set
            {
                m_Object = value;
            }
        }


        private bool m_bCancel = false;

        /// <summary>
        /// The event args object is shared by reference with the code that raised the event, so a
        /// value set by a handler is visible to that code afterwards.
        /// </summary>
        public bool CancelOperation
        {
            get
            {
                return this.m_bCancel;
            }

            set
            {
                this.m_bCancel = value;
            }
        }



        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GuiInformationServicesEventArgs()
        {
            this.m_Message = "";
            this.m_Exception = null;
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="p_Message"></param>
        public GuiInformationServicesEventArgs(string p_Message)
        {
            // Exception and IsInfo keep their defaults, null and false.
            this.m_Message = p_Message;
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="p_Message"></param>
        public GuiInformationServicesEventArgs(string p_Message, bool p_bIsInfo)
        {
            this.m_Message = p_Message;
            this.m_bIsInfo = p_bIsInfo;
        }

        

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="p_Message"></param>
        public GuiInformationServicesEventArgs(GEException p_Exception, string p_Message)
        {
            this.m_Message = p_Message;
            this.m_Exception = p_Exception;
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="p_Message"></param>
        public GuiInformationServicesEventArgs(GEException p_Exception, string p_Message, bool p_bIsInfo)
        {
            this.m_Message = p_Message;
            this.m_Exception = p_Exception;
            this.m_bIsInfo = p_bIsInfo;
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="p_Exception"></param>
        public GuiInformationServicesEventArgs(GEException p_Exception)
        {
            // Only the exception is stored; Message is "".
            this.m_Message = "";
            this.m_Exception = p_Exception;
        }

        private bool m_bAborted = false;

        public bool Aborted
        {
            get
            {
                return this.m_bAborted;
            }
            set
            {
                this.m_bAborted = value;
            }
        }

        /// <summary>
        /// Always marks the event as aborted with the fixed message "Aborted". All other fields
        /// keep their defaults.
        /// </summary>
        public GuiInformationServicesEventArgs(bool p_Aborted)
        {
            this.m_bAborted = p_Aborted;
            this.m_Message = "Aborted";
        }
    }
}
