using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Exception class used by the program
    /// </summary>
    public class GEException : Exception
    {

        private string m_Info;

        public string Info
        {
            get
            {
                return this.m_Info;
            }
        }

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GEException()
        {
            this.m_Info = "";
        }

        /// <summary>
        /// Constructor with inner exception
        /// </summary>
        /// <param name="p_Exception"></param>
        public GEException(Exception p_Exception)
            : base("", p_Exception)
        {
            this.m_Info = "";
        }

        /// <summary>
        /// Constructor with inner exception and info
        /// </summary>
        /// <param name="p_Exception"></param>
        /// <param name="p_Info"></param>
        public GEException(Exception p_Exception, string p_Info)
            : base(p_Info, p_Exception)
        {
            this.m_Info = p_Info;
        }

        /// <summary>
        /// Constructor with info
        /// </summary>
        /// <param name="p_Info"></param>
        public GEException(string p_Info)
        {
            // The base message is not set, which is harmless because Message is overridden.
            this.m_Info = p_Info;
        }

        /// <summary>
        /// Built from Info and the inner exception; any base message is ignored. For example, Info
        /// "Copy failed" with inner "Access denied" gives "Copy failed", a line break, then "Access
        /// denied". With an empty Info the text starts with the line break.
        /// </summary>
        public override string Message
        {
            get
            {
                if (this.InnerException != null)
                {
                    return this.m_Info + System.Environment.NewLine + this.InnerException.Message;
                }
                return this.m_Info;
            }
        }
    }
}
