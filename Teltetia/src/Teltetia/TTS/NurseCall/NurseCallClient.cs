/*
 * Wraps a duplex net.tcp WCF channel to the nurse call service and turns its life cycle and
 * callbacks into .NET events. Open creates the channel and starts opening it in the background;
 * once OpenChannelCallback sees it opened, it asks the server to start sending events and, if
 * enabled, starts a 50-second keep-alive timer. Server pushes arrive through
 * ReportNurseCallRuleMatchingInfo and are raised as MessageArrived. Failures on open, keep-alive
 * or channel fault are reported through Error. Keep-alive failures and faults also call Close,
 * which stops the timer, detaches handlers and clears the channel so that a later Open can build a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

using TTS.NurseCall.Contract;

using Timer = System.Timers.Timer;

namespace Teltetia.TTS.NurseCall
{
    public class NurseCallClient : ITeltetiaNurseCallServiceCallback
    {
        /// <summary>
        /// Null until Open creates a channel and again after Close; while it is set, Open does
        /// nothing.
        /// </summary>
        private ITeltetiaNurseCallService teltetiaNurseCallService = null;
        private readonly NetTcpBinding netTcpBinding = null;
        private readonly EndpointAddress endpointAddress = null;
        private readonly InstanceContext instanceContext = null;
        private readonly Timer keepAliveTimer = null;
        private readonly bool useKeepAlives = false;

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event EventHandler<NurseCallErrorMessageEventArgs> Error;
        public event EventHandler<NurseCallRuleMatchingEventArgs> MessageArrived;

        /// <summary>
        /// Throws on a null or empty uri; no connection is made here, only the settings that Open
        /// will use.
        /// </summary>
        public NurseCallClient(string uri, bool useKeepAlives)
        {
            if (string.IsNullOrEmpty(uri))
            {
                throw new ArgumentNullException("uri", "uri cannot be null");
            }

            this.endpointAddress = new EndpointAddress(uri);
            this.useKeepAlives = useKeepAlives;
            // The second argument turns on a reliable session; security is off both in this
            // constructor call and on the next lines.
            this.netTcpBinding = new NetTcpBinding(SecurityMode.None, true);

            // A send that cannot complete within 5 seconds throws TimeoutException, which
            // KeepAlive catches.
            netTcpBinding.SendTimeout = TimeSpan.FromSeconds(5);
            netTcpBinding.Security.Mode = SecurityMode.None;

            // The callback context wraps this instance, so calls from the server land in
            // ReportNurseCallRuleMatchingInfo.
            instanceContext = new InstanceContext(this);

            // Repeats every 50 seconds once started; System.Timers.Timer raises Elapsed on a
            // thread-pool thread, not the caller's.
            keepAliveTimer = new Timer(TimeSpan.FromSeconds(50).TotalMilliseconds);
            keepAliveTimer.Elapsed += OnKeepAliveTimerElapsed;
        }

        public bool Connected
        {
            get
            {
                // False while the channel is still opening, after a fault, or after Close has
                // cleared it.
                return (teltetiaNurseCallService != null && teltetiaNurseCallService.State == CommunicationState.Opened);
            }
        }

        public bool UseKeepAlives
        {
            get { return useKeepAlives; }
        }

        /// <summary>
        /// Returns before the connection completes; success shows up later through the Opened event
        /// and OpenChannelCallback, and failures caught here are only reported, never rethrown.
        /// </summary>
        public void Open()
        {
            if (teltetiaNurseCallService == null)
            {
                try
                {
                    teltetiaNurseCallService =
                        DuplexChannelFactory<ITeltetiaNurseCallService>.CreateChannel(this.instanceContext, this.netTcpBinding, this.endpointAddress);

                    // Handlers go on before BeginOpen so the Opened event of this very open is not
                    // missed.
                    AttachEventHandlers();

                    AsyncCallback callback = new AsyncCallback(OpenChannelCallback);

                    // The channel is passed as the async state, so the callback calls EndOpen on
                    // the same object.
                    teltetiaNurseCallService.BeginOpen(callback, teltetiaNurseCallService);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                }
                catch (TimeoutException ex)
                {
                    OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                }
                catch (EndpointNotFoundException ex)
                {
                    OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                }
                catch (CommunicationException ex)
                {
                    // EndpointNotFoundException derives from CommunicationException, so its catch
                    // has to come first for this code to compile.
                    OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                }
                // Mono's channel connects as it is created.
                catch (System.Net.Sockets.SocketException ex)
                {
                    OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                }

            }
        }

        /// <summary>
        /// Stops the timer first, so no keep-alive fires on a channel being torn down. A channel
        /// that is not faulted gets a graceful close with a 3-second limit, and a timeout or
        /// communication error falls back to Abort. With no channel, stopping the timer is all it
        /// does.
        /// </summary>
        public void Close()
        {
            keepAliveTimer.Stop();

            if (teltetiaNurseCallService != null)
            {
                try
                {
                    if (teltetiaNurseCallService.State != CommunicationState.Faulted)
                    {
                         teltetiaNurseCallService.Close(TimeSpan.FromSeconds(3));
                    }
                    else
                    {
                         teltetiaNurseCallService.Abort();
                    }
                }
                catch (TimeoutException)
                {
                     teltetiaNurseCallService.Abort();
                }
                catch (CommunicationException)
                {
                     teltetiaNurseCallService.Abort();
                }
                finally
                {
                    // Handlers are removed only after Close or Abort, so the channel's Closed
                    // event still reaches subscribers.
                    RemoveEventHandlers();
                    teltetiaNurseCallService = null;
                }
            }
        }

        /// <summary>
        /// Sends only while Connected; otherwise it does nothing. Any caught failure is reported
        /// through Error, then Close drops the channel; nothing here reopens it, so reconnecting
        /// needs a new Open.
        /// </summary>
        public void KeepAlive()
        {
            if (this.Connected)
            {
                try
                {
                    teltetiaNurseCallService.KeepAlive("Teltetia Nurse Call Client");
                }
                catch (TimeoutException ex)
                {
                    OnError(string.Format("Keep alive timed out: {0}", ex.Message));
                    Close();
                }
                catch (EndpointNotFoundException ex)
                {
                    OnError(string.Format("Keep alive endpoint not found: {0}", ex.Message));
                    Close();
                }
                catch (CommunicationException ex)
                {
                    OnError(string.Format("Keep alive communication error: {0}", ex.Message));
                    Close();
                }
                catch (ObjectDisposedException)
                {
                    OnError("Keep alive client is disposed");
                    Close();
                }
            }
        }

        private void OnChannelOpened(object sender, EventArgs e)
        {
            if (Opened != null)
            {
                Opened(sender, e);
            }
        }

        private void OnChannelClosed(object sender, EventArgs e)
        {
            if (Closed != null)
            {
                Closed(sender, e);
            }
        }

        /// <summary>
        /// Close runs first, so by the time Error is raised the channel field is already null and
        /// Connected is false.
        /// </summary>
        private void OnChannelFaulted(object sender, EventArgs e)
        {
            Close();
            OnError("Nurse call client channel faulted");
        }

        private void OnKeepAliveTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            KeepAlive();
        }

        private void AttachEventHandlers()
        {
            teltetiaNurseCallService.Opened += OnChannelOpened;
            teltetiaNurseCallService.Faulted += OnChannelFaulted;
            teltetiaNurseCallService.Closed += OnChannelClosed;
        }

        private void RemoveEventHandlers()
        {
            teltetiaNurseCallService.Opened -= OnChannelOpened;
            teltetiaNurseCallService.Faulted -= OnChannelFaulted;
            teltetiaNurseCallService.Closed -= OnChannelClosed;
        }

        /// <summary>
        /// The sender is this client, not the channel; if there are no subscribers, the message is
        /// dropped.
        /// </summary>
        private void OnError(string message)
        {
            if (Error != null)
            {
                Error(this, new NurseCallErrorMessageEventArgs(message));
            }
        }

        /// <summary>
        /// A failed EndOpen is only reported, and the channel field stays set, so Open does nothing
        /// until Close clears it.
        /// </summary>
        private void OpenChannelCallback(IAsyncResult asyncResult)
        {
            // Under Mono the channel is only Opened once EndOpen has been called.
            try
            {
                ((ICommunicationObject)asyncResult.AsyncState).EndOpen(asyncResult);
            }
            catch (Exception ex)
            {
                OnError(string.Format("Failed to open nurse call client: {0}", ex.Message));
                return;
            }

            // Events are requested only on an opened channel, and keep-alives start only after
            // that request has been sent.
            if (asyncResult.IsCompleted && Connected)
            {
                teltetiaNurseCallService.BeginTeltetiaEvents();

                if (this.useKeepAlives)
                {
                    keepAliveTimer.Start();
                }
            }
        }

        /// <summary>
        /// Called by the service through the callback contract; the values, including the same
        /// dictionary instance, go unchanged to MessageArrived subscribers.
        /// </summary>
        public void ReportNurseCallRuleMatchingInfo(int groupId, int ruleId, DateTime pageArrivalTime, Dictionary<string, string> fieldData)
        {
            if (MessageArrived != null)
            {
                MessageArrived(this, new NurseCallRuleMatchingEventArgs(groupId, ruleId, pageArrivalTime, fieldData));
            }
        }
    }
}
