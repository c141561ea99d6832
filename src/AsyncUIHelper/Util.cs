using System;
using System.Windows.Forms;

namespace AsyncUIHelper
{
    public class Util
    {
        #region Invocation

        /// <summary>
        /// This method invokes a UI delegate on the thread which the control resides
        /// This is called when VS.NET is trying to render a UserControl at DESIGN-TIME
        /// Another method could be user as well
        /// </summary>
        public static void InvokeDelegateOnCorrectThread(Delegate method, params Object[] args)
        {
            // A null delegate means there are no subscribers, so nothing runs.
            if (method != null) // If there are some subscribers...)
            {
                //Get all subscribers
                Delegate[] delegates = method.GetInvocationList();
                Control control;

                // Subscribers run one at a time in invocation-list order.
                foreach (Delegate callBack in delegates)
                {
                    //Check for the correct type; a static handler has no Target and runs directly
                    if (callBack.Target != null && callBack.Target.GetType().IsSubclassOf(typeof(Control)))
                    {
                        try
                        {
                            //We can execute the method and subscriber may cast into control
                            control = (Control)callBack.Target;
                            // Control.Invoke blocks until the control's thread runs the callback.
                            // It throws InvalidOperationException when no handle exists yet; that
                            // is logged and the loop moves on.
                            control.Invoke(callBack, args);
                            
                        }
                        catch (System.InvalidOperationException)
                        {
                            eris.Logger.Instance.Debug("Target: "+callBack.Target.ToString() + "\nMethod: "+callBack.Method.ToString() + "\nParameters: ");
                        }
                    }
                    else
                    {
                        //We cannot execute the delegate callback method directly. 
                        //Subscriber is not of the control type. Exceptions will be tossed
                        callBack.DynamicInvoke(args);
                    }
                }
            }
        }
        #endregion Invocation
    }
}
