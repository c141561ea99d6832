using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace AsyncUIHelper
{
    /// <SUMMARY>
    /// Marshals calls safely to the main UI thread
    /// Also keeps track of multiple method invocations by clients
    /// </SUMMARY>
    public class Asynchronizer : ISynchronizeInvoke
    {
        protected object state;
        protected AsyncCallback asyncCallBack;

        /// <SUMMARY>
        /// Indicates whether the caller must call Invoke
        /// </SUMMARY>
        public bool InvokeRequired
        {
            // Always false, so callers that check this run delegates directly on their own thread
            // instead of going through Invoke.
            get{ return false; }
        }
        /// <SUMMARY>
        /// Execute the delegate thru the queue of ThreadPool.
        /// This will allow multiple, nested calls to this method.
        /// The AsynchronizerResult class helps keep track of the 
        /// call chain and mirrors the AsyncResult class in 
        /// the Microsoft implementation.
        /// </SUMMARY>
        public IAsyncResult BeginInvoke(Delegate method, Object[] args)
        {
            // Each call builds its own result object, so several calls can be outstanding at once
            // without sharing state.
            AsynchronizerResult result = new AsynchronizerResult(
                method,
                args,
                asyncCallBack,
                state,
                this,
                cntrl);

            WaitCallback callBack = new WaitCallback(result.DoInvoke);
            // Returns as soon as the work item is queued; the delegate runs later on a thread-pool
            // thread.
            ThreadPool.QueueUserWorkItem(callBack);
            return result;

        }
        public object EndInvoke(IAsyncResult result)
        {
            AsynchronizerResult ar = (AsynchronizerResult)result;
            // Blocks the caller until the result's wait handle is signalled. The cast throws if
            // the result did not come from this class's BeginInvoke.
            ar.AsyncWaitHandle.WaitOne();
            return ar.MethodReturnedValue;
        }
        public object Invoke(Delegate method, object[] args)
        {
            // Runs synchronously on the calling thread; nothing is marshalled.
            return method.DynamicInvoke(args);
        }
        protected Control cntrl = null;

        private Asynchronizer() { }
        
        /// <SUMMARY>
        /// Create a new instance pointing to the Control and with a static reference to the 
        /// delegate callback.
        /// </SUMMARY>
        public Asynchronizer(Control control, AsyncCallback callBack, Object asyncState)
        {
            this.asyncCallBack = callBack;
            this.state = asyncState;
            this.cntrl = control;
        }

        public Asynchronizer(AsyncCallback callBack, Object asyncState)
        {
            this.asyncCallBack = callBack;
            this.state = asyncState;

            // Only a target whose type derives from Control is captured; otherwise cntrl stays
            // null, as it does for a static callback, whose Target is null.
            if (callBack.Target != null && callBack.Target.GetType().IsSubclassOf(typeof(Control)))
            {
                this.cntrl = (Control)callBack.Target;
            }
        }
    }
}
