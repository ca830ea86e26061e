/*
 * Fader that shows and sets a zone's volume through GUIZoneService. User moves are clamped to the
 * zone's volume range unless IgnoreClamping is set, then mirrored to the spinner and sent to the
 * service. Service updates from other senders move the fader once AttachEventHandlers has been
 * called; ReleaseEventHandlers undoes that. When Restricted is true, any change of Enabled is
 * reverted, so a restricted fader keeps its enabled state.
 */
namespace Teltetia.Gui.Controls
{
    using System;
    using System.Windows.Forms;
    using Teltetia.Core;
    using Teltetia.Network;
    using Teltetia.Network.ControlHandles;
    using Teltetia.Network.Services;
using Teltetia.Gui.Zones;
    using Teltetia.Gui.Services;
    using Teltetia.Gui.Security;

    public class ZoneFader : Fader, IControlWithExternalEventHandlers, ISecuredControl
    {
        #region Variables & Properties

        private const int MinVolume = 0;
        private const int MaxVolume = 100;

        private Zone zone;
        private World world;

        private delegate void SetFaderValueHandler(byte faderValue);

        /// <summary>
        /// When true, user values are passed through without being limited to the zone's
        /// VolumeRangeMin..VolumeRangeMax.
        /// </summary>
        bool ignoreClamping = false;

        /// <summary>
        /// Re-entry guard for OnEnabledChanged while it reverts an Enabled change.
        /// </summary>
        bool ignoreEnabledChangedEvent = false;


        bool restricted = false;
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }
        
        #endregion

        #region Constructors
        public ZoneFader()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            ConfigureTickPoints();

            ValueChanged += OnFaderValueChanged;
            _valueEntry.MutedString = "0";

        }

        /// <summary>
        /// Eleven ticks, every 10 from MaxVolume (100) down to MinVolume (0), with 0 as the default
        /// tick.
        /// </summary>
        private void ConfigureTickPoints()
        {
            var ticks = new TickPointCollection();
            ticks.Add(new TickPoint(MaxVolume));
            ticks.Add(new TickPoint(90));
            ticks.Add(new TickPoint(80));
            ticks.Add(new TickPoint(70));
            ticks.Add(new TickPoint(60));
            ticks.Add(new TickPoint(50));
            ticks.Add(new TickPoint(40));
            ticks.Add(new TickPoint(30));
            ticks.Add(new TickPoint(20));
            ticks.Add(new TickPoint(10));
            ticks.Add(new TickPoint(MinVolume));

            FaderTickPoints = ticks;
            DefaultFaderTickPoint = new TickPoint(MinVolume);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Setting a zone also takes its World and, if the zone is live-controllable, loads its
        /// current level into the fader.
        /// </summary>
        public Zone Zone
		{
			get  {return zone;}
			set
			{
				zone = value;
                if (zone != null)
                {
                    world = zone.World;
                    if (world != null && GUIZoneService.ZoneIsLiveControllable(zone))
                    {
                        Value = GUIZoneService.GetZoneLevel(world, zone);
                    }
                }
                Invalidate();
			}
		}

        public bool IgnoreClamping
        {
            get { return ignoreClamping; }
            set { ignoreClamping = value; }
        }

      
        /// <summary>
        /// Moves to the UI thread first, then applies only updates sent by other objects for the
        /// zone this fader shows.
        /// </summary>
        private void OnZoneUpdated(object sender, GUIZoneUpdatedEventArgs z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GUIZoneUpdatedHandler(OnZoneUpdated), new object[] { sender, z });
                return;
            }
            if (sender != this)
            {
                if (Zone == z.Zone)
                {
                    Value = z.VolumeLevel;
                }
            }
        }
        
        

        /// <summary>
        /// Acts only on user moves of a live-controllable zone once zone and world are set. For
        /// example, with a zone range of 20..80, a drag to 95 becomes 80, the spinner shows 80 and
        /// the service receives byte 80.
        /// </summary>
        private void OnFaderValueChanged(object obj, EventSource src, double value)
        {
            if (world != null && zone != null && src == EventSource.User && GUIZoneService.ZoneIsLiveControllable(Zone))
            {
                if (ignoreClamping)
                {
                    Value = value;
                }
                else if (value < zone.VolumeRangeMin)
                {
                    Value = zone.VolumeRangeMin;
                }
                else if (value > zone.VolumeRangeMax)
                {
                    Value = zone.VolumeRangeMax;
                }
                else
                {
                    Value = value;
                }

                Spinner.Value = (float)Value;
                
                // Convert.ToByte rounds a fractional value to the nearest byte (halves go to the
                // even number) and throws OverflowException above 255.
                GUIZoneService.SetZoneLevel(obj, world, zone, Convert.ToByte(Value));
            }
        }

        /// <summary>
        /// Pulls the zone level from the service again and repaints; does nothing unless zone and
        /// world are set and the zone is live-controllable.
        /// </summary>
        public void ReloadValueFromZoneLiveControlService()
        {
            if (zone != null && world != null && GUIZoneService.ZoneIsLiveControllable(zone))
            {
                Value = GUIZoneService.GetZoneLevel(world, zone);
                Invalidate();
            }
        }

    /// <summary>
    /// Until this is called, service zone updates do not reach the fader; pair it with
    /// ReleaseEventHandlers so the service no longer holds the control.
    /// </summary>
    public void AttachEventHandlers()
    {
        GUIZoneService.ZoneUpdated += OnZoneUpdated;
    }

    public void ReleaseEventHandlers()
    {
        GUIZoneService.ZoneUpdated -= OnZoneUpdated;
    }

    /// <summary>
    /// If Restricted, any change is reverted. For example, setting Enabled to false calls this,
    /// Enabled is set back to true, and the guard makes the nested call return at once.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
        if (ignoreEnabledChangedEvent) return;

        // if we're restricted, disable any attempt to modify enabled state
        if (Restricted)
        {
            ignoreEnabledChangedEvent = true;
            Enabled = !Enabled;
            ignoreEnabledChangedEvent = false;
            return;
        }
        base.OnEnabledChanged(e);
    }
    #endregion
    }
}
