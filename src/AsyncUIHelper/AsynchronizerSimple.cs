using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AsyncUIHelper
{
    /// <SUMMARY>
    /// Marshals calls safely to the main UI thread
    /// </SUMMARY>
    public class AsynchronizerSimple : ISynchronizeInvoke
    {
        /// <summary>
        /// Lets BeginInvoke use the delegate's own asynchronous BeginInvoke, which runs DoInvoke on
        /// a thread-pool thread.
        /// </summary>
        private delegate void Invoker(Delegate method, Object[] args);

        private Invoker inv;
        protected object state;
        protected AsyncCallback asyncCallBack;
        protected Control cntrl = null;

        /// <summary>
        /// Holds the most recent result; each BeginInvoke works on its own local result.
        /// </summary>
        protected AsynchronizerResult simpleSyncInvokeResult = null;

        private AsynchronizerSimple() { }

        /// <SUMMARY>
        /// Create a new instance pointing to the Control and with a static reference to the 
        /// delegate callback.
        /// </SUMMARY>
        public AsynchronizerSimple(AsyncCallback callBack, Object asyncState)
        {
            this.asyncCallBack = callBack;
            this.state = asyncState;

            // Only a target whose type derives from Control is captured; a static callback has a
            // null Target and captures none.
            if (callBack.Target != null && callBack.Target.GetType().IsSubclassOf(typeof(Control)))
            {
                this.cntrl = (Control)callBack.Target;
            }
        }

        /// <SUMMARY>
        /// Create a new instance pointing to the Control and with a static reference to the 
        /// delegate callBack and also indicates whether the callback delegate can be executed on a 
        /// work thread
        /// </SUMMARY>
        public AsynchronizerSimple(AsyncCallback callBack, Object asyncState, bool callBackIsSafe)
        {
            this.asyncCallBack = callBack;
            this.state = asyncState;
 
            //A callback that is not safe on a work thread is marshalled to its control
            if (!callBackIsSafe)
            {
                if (callBack.Target != null && callBack.Target.GetType().IsSubclassOf(typeof(Control)))
                {
                    this.cntrl = (Control)callBack.Target;
                }
            }
        }

        /// <SUMMARY>
        /// Create a new instance pointing to the Control and with a static reference to the 
        /// delegate callBack.
        /// </SUMMARY>
        public AsynchronizerSimple(Control control, AsyncCallback callBack, Object asyncState)
        {
            this.asyncCallBack = callBack;
            this.state = asyncState;
            this.cntrl = control;
        }

        /// <SUMMARY>
        /// Indicates whether the caller must call Invoke
        /// </SUMMARY>
        public bool InvokeRequired
        {
            // Always false, so callers that check this never route through Invoke.
            get{ return false; }
        }

        /// <SUMMARY>
        /// Execute the delegate thru the queue of ThreadPool.
        /// This will allow multiple, nested calls to this method
        /// </SUMMARY>
        public IAsyncResult BeginInvoke(Delegate method, Object[] args)
        {
            AsynchronizerResult result = new AsynchronizerResult(
                    method, 
                    args, 
                    asyncCallBack,
                    state,
                    this,
                    cntrl);
            this.simpleSyncInvokeResult = result;

            Invoker invoker = new Invoker(result.DoInvoke);
            inv = invoker;
            // The Invoker is given no completion callback of its own; state travels as its async
            // state. The caller gets the AsynchronizerResult, which EndInvoke waits on.
            invoker.BeginInvoke( method, args, null, state);
            return result;
        }
        public object EndInvoke(IAsyncResult result)
        {
            AsynchronizerResult ar = (AsynchronizerResult)result;

            // Blocks until the result's wait handle is signalled; the cast throws for any other
            // IAsyncResult type.
            ar.AsyncWaitHandle.WaitOne();
            return ar.MethodReturnedValue;
        }
        public object Invoke(Delegate method, Object[] args)
        {
            // Runs synchronously on the calling thread with no marshalling.
            return method.DynamicInvoke(args);
        }
    }
}
