using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Sped up model/view controller model for IM16 LED output metered channels.  The model (MeteredIM16LEDOutputChannel) stores the 
    /// meter/sample value, rather than the view (IM16LoadCell).
    /// </summary>
    public class MeteredIM16LEDOutputChannel : MeteredLogicIOChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channelNumber"></param>
        public MeteredIM16LEDOutputChannel(int channelNumber)
            : base(channelNumber, LogicIOChannelTypes.IM16LEDOutput)
        {

        }

        /// <summary>
        /// Returns the current state of the IM16 LED output as an easily readable string.
        /// </summary>
        public override string CurrentStateAsAString
        {
            get
            {
                // The raw meter value is reinterpreted as an IM16LEDStates value, so only the
                // exact values of the five listed states give a named label. Any other value,
                // including combined bits, falls to the default case.
                IM16LEDStates ledState = (IM16LEDStates)CurrentState;
                string state = String.Empty;

                switch (ledState)
                {
                    case IM16LEDStates.Amber:
                        state = Resources.IdFault;
                        break;

                    case IM16LEDStates.Amber_Flashing:
                        state = Resources.IdMonitorFault;
                        break;

                    case IM16LEDStates.Red_Flashing:
                        state = Resources.IdAlarm;
                        break;

                    case IM16LEDStates.Red:
                        state = Resources.IdAlarmSilence;
                        break;

                    // When no monitor issue is reported, the LED is shown as inactive rather than
                    // getting a label of its own.
                    case IM16LEDStates.Off:
                        state = Resources.IdInactive;
                        break;

                    // Unrecognised values are shown as unknown instead of throwing, so a new
                    // device state will not break the display.
                    default:
                        state = Resources.IdUnknown;
                        break;
                }

                return state;
            }
        }
    }
}
