/*
 * Two-way binding between a fader and a network control handle. Handle updates from the service
 * move the fader, and user moves are sent back to the service tagged with this control as their
 * source, so the control can skip its own echoes. A shared lock serializes both directions.
 * Assigning ControlHandle pulls the handle's current state and shows a badge in the top-right
 * corner. ReleaseEventHandlers should be called before the control is dropped, because the
 * constructor subscribes to the service event.
 */
namespace Teltetia.Gui.Controls
{
	using System;
    using System.Drawing;
    using System.IO;
	using System.Windows.Forms;
	using Teltetia.Core;
    using Teltetia.Network;
    using Teltetia.Network.ControlHandles;
    using Teltetia.Network.Services;

    public class CtrlHandleFader : Fader
	{
        #region Variables

        /// <summary>
        /// When set, OnPaint draws the badge and value changes are forwarded to the service.
        /// </summary>
        Teltetia.Core.ControlHandle _controlHandle;
        /// <summary>
        /// Badge image loaded once in the constructor; magenta pixels become transparent.
        /// </summary>
        Bitmap _controlHandleBitmap;
        World _world;
        #endregion

        #region Properties

        /// <summary>
        /// Held by both event handlers, so a service update and a user move are never processed at
        /// the same time.
        /// </summary>
        object _valueChangeLock = new object();

        #endregion

        #region Constructors
        public CtrlHandleFader()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            ValueChanged += OnFaderValueChanged;
            // Subscribed for the control's whole life; ReleaseEventHandlers removes it.
            ControlHandleService.ControlHandleUpdated += OnControlHandleChanged;            

            LoadBitmaps();
        }

        #endregion

        /// <summary>
        /// Detaches only the service subscription; the ValueChanged handler stays attached to the
        /// control itself.
        /// </summary>
        public virtual void ReleaseEventHandlers()
        {
            ControlHandleService.ControlHandleUpdated -= OnControlHandleChanged;
        }

        /// <summary>
        /// Lets BeginInvoke call ValueOn0To255ScaleSetter on the UI thread, since a property cannot
        /// be passed as a delegate.
        /// </summary>
        private delegate void UnsignedInt32SetterDelegate(UInt32 value);
        
        #region Event Handlers
        /// <summary>
        /// Applies a handle state received from the service, ignoring updates this control sent
        /// itself (source == this) and updates for other handle ids.
        /// </summary>
        void OnControlHandleChanged(object source, byte idWorld, Teltetia.Network.ControlHandles.ControlHandle controlHandle)
        {
            lock (_valueChangeLock)
            {
                // Detached while the value is assigned, so any ValueChanged raised here does not
                // reach OnFaderValueChanged and get sent back to the service as a new update.
                ValueChanged -= OnFaderValueChanged;

                // check that this was a different control that triggered the event
                if ((ControlHandle != null) && (source != this) && (controlHandle != null) && (controlHandle.ControlHandleId == ControlHandle.HandleId))
                {

                    // invoke on GUI context if we need to
                    if(this.InvokeRequired)
                    {
                        // Posts the assignment to the UI thread and returns at once; the deferred
                        // call goes straight to the setter without logging.
                        this.BeginInvoke(new UnsignedInt32SetterDelegate(ValueOn0To255ScaleSetter),new object[] {controlHandle.ControlHandleState});
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "Setting fader to CH value: " + controlHandle.ControlHandleState);
                        ValueOn0To255Scale = controlHandle.ControlHandleState;                        
                    }
                }

                // Reattached on every path, including when the update did not match this handle.
                ValueChanged += OnFaderValueChanged;
            }            
        }

        private void ValueOn0To255ScaleSetter(uint value)
        {
            ValueOn0To255Scale = value;
        }

        protected virtual void OnFaderChanged()
        {

        }
        /// <summary>
        /// Sends user-made changes to the service with this control as the source. Programmatic
        /// changes and changes made before World and ControlHandle are set are not sent, but
        /// OnFaderChanged runs on every change.
        /// </summary>
        void OnFaderValueChanged(object obj, EventSource src, double value)
        {
            lock (_valueChangeLock)
            {
                if (World != null && src != EventSource.Programmatic && ControlHandle != null)
                {
                    NetworkServiceConsole.LogToConsole(this, "Fader Value changed: " + ValueOn0To255Scale);
                    Console.WriteLine("Value changed, notifying control handle service");
                    ControlHandleService.UpdateControlHandle(World.Id, this, ControlHandle.HandleId, ValueOn0To255Scale);
                }

                OnFaderChanged();   
            }
        }
        #endregion

        #region Implementation
        void LoadBitmaps()
        {
            Stream resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Teltetia.Gui.Resources._16x16.ctrlhandle.bmp");
			_controlHandleBitmap = (Bitmap)Image.FromStream(resource);
            _controlHandleBitmap.MakeTransparent(Color.Magenta);

        }

        void CreateContextMenu()
        {
        }
        public World World
        {
            get { return _world; }
            set { _world = value; CreateContextMenu(); }
        }
        public Teltetia.Core.ControlHandle ControlHandle 
        { 
            get {return _controlHandle;} 
            
            set
            { 
                _controlHandle = value;
                if (_controlHandle != null)
                {
                    // Fetches the handle's current state from the service, passing the fader's
                    // present value along, so the fader shows the shared state as soon as it is
                    // bound.
                    ValueOn0To255Scale = ControlHandleService.RequestControlHandleState(_controlHandle.World.Id, _controlHandle.HandleId, ValueOn0To255Scale);
                }
                // Repaints so the badge appears or disappears to match the new handle.
                Invalidate();
            }
        }

	    protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// draw the bitmaps indicating that the object is 
			// holding a control handle
			//
			if (_controlHandle == null) return;

			// Badge sits 2 pixels from the top and right edges; for example a 60-pixel-wide
			// control with a 16-pixel bitmap draws it at x = 42, y = 2.
			var rp = new Point(Width - _controlHandleBitmap.Width - 2, 2);
			e.Graphics.DrawImageUnscaled(_controlHandleBitmap, rp);

		}

		private void OnContextMenuItemClick(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
