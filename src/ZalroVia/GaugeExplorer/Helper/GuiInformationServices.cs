using System;
using System.Windows.Forms;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Holds three progress callbacks, fixed at construction because the properties have no
    /// setters.
    /// </summary>
    public class GuiInformationServices
    {
        /// <summary>
        /// Delegate called when work begins
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void BeginWorkingDelegate(object sender, GuiInformationServicesEventArgs e);

        /// <summary>
        /// Delegate called when work ends
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void EndWorkingDelegate(object sender, GuiInformationServicesEventArgs e);

        /// <summary>
        /// Delegate called while working
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void WhileWorkingDelegate(object sender, GuiInformationServicesEventArgs e);


        private WhileWorkingDelegate m_WhileWorkingDelegate;

        private BeginWorkingDelegate m_BeginWorkingDelegate;

        private EndWorkingDelegate m_EndWorkingDelegate;


        /// <summary>
        /// Property for the working delegate
        /// </summary>
        public WhileWorkingDelegate WhileWorking
        {
            get
            {
                return this.m_WhileWorkingDelegate;
            }
        }

        /// <summary>
        /// Property for the begin delegate
        /// </summary>
        public BeginWorkingDelegate BeginWorking
        {
            get
            {
                return this.m_BeginWorkingDelegate;
            }
        }

        /// <summary>
        /// Property for the end delegate
        /// </summary>
        public EndWorkingDelegate EndWorking
        {
            get
            {
                return this.m_EndWorkingDelegate;
            }
        }


        /// <summary>
        /// Constructor with given delegates
        /// </summary>
        /// <param name="p_Begin"></param>
        /// <param name="p_End"></param>
        /// <param name="p_While"></param>
        public GuiInformationServices(BeginWorkingDelegate p_Begin, EndWorkingDelegate p_End, WhileWorkingDelegate p_While)
        {
            // Any of the delegates may be null.
            this.m_BeginWorkingDelegate = p_Begin;
            this.m_EndWorkingDelegate = p_End;
            this.m_WhileWorkingDelegate = p_While;
        }

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GuiInformationServices()
        {
            // All callbacks stay null here, so callers must check for null before invoking them.
            this.m_BeginWorkingDelegate = null;
            this.m_EndWorkingDelegate = null;
            this.m_WhileWorkingDelegate = null;
        }
    }
}
