/*
 * Knob counterpart of the control-handle fader. Service updates for the bound handle id set the
 * knob, and user turns are sent back with this control as the source, so the control's own echoes
 * are skipped. Unlike the fader it uses no lock, does not fetch the handle's state when the handle
 * is assigned, and leaves ValueChanged attached during remote updates. ReleaseEventHandlers
 * detaches both subscriptions and then the base class's.
 */
namespace Teltetia.Gui.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltetia.Core;
    using Teltetia.Network;
    using Teltetia.Network.ControlHandles;
    using Teltetia.Network.Services;

    public class CtrlHandleKnob : ComboKnob
    {
        #region Members
        Teltetia.Core.ControlHandle _controlHandle;
        Bitmap _controlHandleBitmap;
        World _world;
        #endregion

        #region Properties
        /// <summary>
        /// Hidden from the designer's property grid and not written into designer code, because the
        /// world is assigned at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return _world; }
            set
            {
                _world = value;

                CreateContextMenu();
            }

        }
        /// <summary>
        /// Same designer hiding as World; the handle is bound at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Teltetia.Core.ControlHandle ControlHandle
        {
            get { return _controlHandle; }
            set
            {
                // Reassigning the same handle returns without repainting.
                if (value == _controlHandle) return;
                _controlHandle = value;

                // Only repaints, so the badge reflects the binding; the knob's value is left as it
                // is.
                Invalidate();
            }
        }
        #endregion

        #region Constructors
        public CtrlHandleKnob()
        {
            LoadBitmaps();

            CreateContextMenu();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            ValueChanged += OnKnobValueChanged;
            // Attached for the control's lifetime; ReleaseEventHandlers must be called to remove
            // it.
            ControlHandleService.ControlHandleUpdated += OnControlHandleChanged;
        }
        #endregion

        /// <summary>
        /// Removes both subscriptions made in the constructor before the base class releases its
        /// own.
        /// </summary>
        public override void ReleaseEventHandlers()
        {
            ValueChanged -= OnKnobValueChanged;
            ControlHandleService.ControlHandleUpdated -= OnControlHandleChanged;

            base.ReleaseEventHandlers();
        }
        #region Event Handlers

        /// <summary>
        /// Matches the incoming handle by id and skips updates whose source is this knob, which are
        /// its own changes echoed back by the service.
        /// </summary>
        void OnControlHandleChanged(object source, byte idWorld, Teltetia.Network.ControlHandles.ControlHandle controlHandle)
        {
            // check that this was a different control that triggered the event

            if ((ControlHandle != null) && (source != this) && (controlHandle != null) && (controlHandle.ControlHandleId == ControlHandle.HandleId))
            {
                // invoke, if required
                if(this.InvokeRequired)
                {
                    // Marshals to the UI thread and returns, so the log line below is written only
                    // when the handler already runs on the UI thread.
                    this.BeginInvoke(new Action<uint>(ValueOn0To255ScaleSetter), controlHandle.ControlHandleState);
                    return;
                }

                NetworkServiceConsole.LogToConsole(this, "Setting knob to CH value: " + controlHandle.ControlHandleState);

                ValueOn0To255Scale = controlHandle.ControlHandleState;
            }
        }

        private void ValueOn0To255ScaleSetter(uint newValue)
        {
            ValueOn0To255Scale = newValue;
        }

        protected virtual void OnKnobChanged()
        {

        }
        /// <summary>
        /// Forwards only user-made changes while a handle is bound; programmatic sets, such as
        /// those made in OnControlHandleChanged, are not sent back. OnKnobChanged runs for every
        /// change.
        /// </summary>
        void OnKnobValueChanged(object obj, EventSource src, double value)
        {
            if (src != EventSource.Programmatic && ControlHandle != null)
            {
                NetworkServiceConsole.LogToConsole(this, "Knob Value changed: " + ValueOn0To255Scale);
                Console.WriteLine("Value changed, notifying control handle service");
                ControlHandleService.UpdateControlHandle(_world.Id, this, ControlHandle.HandleId, ValueOn0To255Scale);
            }

            OnKnobChanged();
        }
        #endregion

        #region Implementation

        void LoadBitmaps()
        {
            // The badge is a blank 32x32 bitmap; magenta is then marked as transparent.
            _controlHandleBitmap = new Bitmap(32, 32);
            _controlHandleBitmap.MakeTransparent(Color.Magenta);
        }

        void CreateContextMenu()
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // draw the bitmaps indicating that the object is 
            // holding a control handle
            //
            if (_controlHandle == null) return;

            // Places the badge 2 pixels in from the top and right edges, for example x = 98 on a
            // 132-pixel-wide knob.
            var rp = new Point(Width - _controlHandleBitmap.Width - 2, 2);
            e.Graphics.DrawImageUnscaled(_controlHandleBitmap, rp);

        }

        private void OnContextMenuItemClick(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
