using System;
using System.Windows.Forms;
using Gardatra.Interop;

namespace Gardatra.Configuration
{
    /// <summary>
    /// Defines monitoring of power supply notifications.
    /// </summary>
    public class PowerSupply
    {
        private HiddenWindow hiddenWindow;

        private PowerSupply()
        {
            hiddenWindow = HiddenWindow.Create(this);
        }

        /// <summary>
        /// The single instance is created with the type, which also creates the hidden window on
        /// that thread. Power broadcasts arrive through that thread's message loop.
        /// </summary>
        private static PowerSupply powerSupply = new PowerSupply();

        private class HiddenWindow : NativeWindow
        {
            public static HiddenWindow Create(PowerSupply parent)
            {
                HiddenWindow window = new HiddenWindow(parent);
                // Default create parameters give a top-level window, which is what receives power
                // broadcasts.
                window.CreateHandle(new CreateParams());
                return window;
            }

            private PowerSupply parent;

            private HiddenWindow(PowerSupply parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// The finalizer destroys the native window so the handle does not outlive the object.
            /// </summary>
            ~HiddenWindow()
            {
                DestroyHandle();
            }

            protected override void WndProc(ref Message m)
            {
                // Messages the filter has handled skip default processing, so the result it set is
                // what the system receives.
                if (!parent.FilterMessage(ref m))
                    base.WndProc(ref m);
            }
        }

        #region Events

        /// <summary>
        /// Indicates that the system has a low battery.
        /// </summary>
        public static event EventHandler EnteringLowBattery;
        /// <summary>
        /// Indicates that the power source changed.
        /// </summary>
        public static event EventHandler StatusChanged;
        /// <summary>
        /// Occurs when an application receives permission to suspend operation.
        /// </summary>
        public static event PowerSuspendQueryEventHandler QuerySuspendOperation;
        /// <summary>
        /// Occurs when an application receives notification that the suspend operation was canceled.
        /// </summary>
        public static event PowerOperationEventHandler SuspendOperationCanceled;
        /// <summary>
        /// Occurs when an application receives notification that
        /// the operating system is suspending operation.
        /// </summary>
        public static event PowerOperationEventHandler Suspending;
        /// <summary>
        /// Occurs when an application receives notification that
        /// the operating system is resuming normal operation.
        /// </summary>
        public static event PowerResumeEventHandler Resumed;

        #endregion


        #region Protected methods

        /// <summary>
        /// Raises the <see cref="EnteringLowBattery"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnLowBattery(EventArgs e)
        {
            if (EnteringLowBattery != null)
                EnteringLowBattery(this, e);
        }

        /// <summary>
        /// Raises the <see cref="StatusChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnStatusChanged(EventArgs e)
        {
            if (StatusChanged != null)
                StatusChanged(this, e);
        }

        /// <summary>
        /// Raises the <see cref="QuerySuspendOperation"/> event.
        /// </summary>
        /// <param name="e">An <see cref="PowerSuspendQueryEventArgs"/> that contains the event data.</param>
        protected virtual void OnSuspendQueried(PowerSuspendQueryEventArgs e)
        {
            if (QuerySuspendOperation != null)
                QuerySuspendOperation(this, e);
        }

        /// <summary>
        /// Raises the <see cref="SuspendOperationCanceled"/> event.
        /// </summary>
        /// <param name="e">An <see cref="PowerOperationEventArgs"/> that contains the event data.</param>
        protected virtual void OnSuspendQueryCanceled(PowerOperationEventArgs e)
        {
            if (SuspendOperationCanceled != null)
                SuspendOperationCanceled(this, e);
        }

        /// <summary>
        /// Raises the <see cref="Suspending"/> event.
        /// </summary>
        /// <param name="e">An <see cref="PowerOperationEventArgs"/> that contains the event data.</param>
        protected virtual void OnSuspending(PowerOperationEventArgs e)
        {
            if (Suspending != null)
                Suspending(this, e);
        }

        /// <summary>
        /// Raises the <see cref="Resumed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="PowerResumeEventArgs"/> that contains the event data.</param>
        protected virtual void OnResumed(PowerResumeEventArgs e)
        {
            if (Resumed != null)
                Resumed(this, e);
        }

        #endregion


        #region Internal methods

        protected virtual bool FilterMessage(ref Message m)
        {
            Int32 msg = m.Msg;

            // Only power broadcasts are examined. Every other message returns false and goes on to
            // default handling.
            return (msg == NativeMethods.WM_POWERBROADCAST && ProcessPowerBroadcast(ref m));
        }

        private bool ProcessPowerBroadcast(ref Message m)
        {
            NativeMethods.POWERBROADCASTTYPE type = (NativeMethods.POWERBROADCASTTYPE)m.WParam.ToInt32();
            // The failure flag in LParam is read for every broadcast, but only the resume events
            // pass it on.
            bool resumeFromFailure = (m.LParam.ToInt32() & NativeMethods.PBT_APMRESUMEFROMFAILURE) != 0;

            switch (type)
            {
                case NativeMethods.POWERBROADCASTTYPE.PBT_APMBATTERYLOW:
                    OnLowBattery(EventArgs.Empty);
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMPOWERSTATUSCHANGE:
                    OnStatusChanged(EventArgs.Empty);
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMQUERYSUSPEND:
                case NativeMethods.POWERBROADCASTTYPE.PBT_APMQUERYSTANDBY:
                    // Both query types share one handler, with the reason taken from the type.
                    // Cancel starts false, so the request is granted unless a handler sets it.
                    PowerSuspendQueryEventArgs queryArgs = new PowerSuspendQueryEventArgs(type == NativeMethods.POWERBROADCASTTYPE.PBT_APMQUERYSUSPEND ? PowerSuspendReason.Suspend : PowerSuspendReason.Standby);
                    queryArgs.Cancel = false;
                    OnSuspendQueried(queryArgs);
                    // A result of 1 grants the request; BROADCAST_QUERY_DENY refuses it.
                    if (!queryArgs.Cancel)
                        m.Result = new IntPtr(1);
                    else
                        m.Result = (IntPtr)NativeMethods.BROADCAST_QUERY_DENY;
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMQUERYSTANDBYFAILED:
                    OnSuspendQueryCanceled(new PowerOperationEventArgs(PowerSuspendReason.Standby));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMQUERYSUSPENDFAILED:
                    OnSuspendQueryCanceled(new PowerOperationEventArgs(PowerSuspendReason.Suspend));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMRESUMEAUTOMATIC:
                    OnResumed(new PowerResumeEventArgs(PowerSuspendReason.Automatic, resumeFromFailure));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMRESUMECRITICAL:
                    OnResumed(new PowerResumeEventArgs(PowerSuspendReason.Critical, resumeFromFailure));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMRESUMESTANDBY:
                    OnResumed(new PowerResumeEventArgs(PowerSuspendReason.Standby, resumeFromFailure));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMRESUMESUSPEND:
                    OnResumed(new PowerResumeEventArgs(PowerSuspendReason.Suspend, resumeFromFailure));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMSTANDBY:
                    OnSuspending(new PowerOperationEventArgs(PowerSuspendReason.Standby));
                    break;

                case NativeMethods.POWERBROADCASTTYPE.PBT_APMSUSPEND:
                    OnSuspending(new PowerOperationEventArgs(PowerSuspendReason.Suspend));
                    break;

                // Unlisted broadcast types return false, so they fall through to default
                // processing.
                default:
                    return false;
            }
            return true;
        }

        #endregion
    }
}
