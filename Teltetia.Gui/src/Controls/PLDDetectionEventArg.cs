/*
 * Immutable event data holding one flag, fixed at construction, that tells whether PLD detection
 * is running.
 */
using System;

namespace Teltetia.Gui.Controls
{
    public class PLDDetectionEventArg : EventArgs
    {
        private bool detectionRunning;

        public PLDDetectionEventArg( bool detectionRunning )
        {
            this.detectionRunning  = detectionRunning;
        }

        public bool DetectionRunning
        {
            get
            {
                return this.detectionRunning;
            }
        }
    }
}
