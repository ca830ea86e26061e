/*
 * Carries the hardware adapter being moved and the LSI it targets to event handlers; both are set
 * at construction and read-only afterwards.
 */
using System;

using Teltetia.Core;

namespace Teltetia.Gui.Models
{
    public class MoveEventArg : EventArgs
    {
        private HardwareEntityAdapter hardwareAdapter;
        private LSI lsi;

        public MoveEventArg(HardwareEntityAdapter hardwareAdapter, LSI lsi)
        {
            this.hardwareAdapter = hardwareAdapter;
            this.lsi = lsi;
        }
        public HardwareEntityAdapter HardwareAdapter { get { return hardwareAdapter; } }

        public LSI TargetLSI { get { return lsi; } }
    }
}
