/*
 * Holds a control handle's id, state and sequence number, built from raw values, from a protocol
 * section or from another handle. Update copies the section's sequence number and state only when
 * the section names the same handle id, so a section for another handle leaves this one unchanged.
 */
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.ControlHandles
{
    public class ControlHandle
    {
        public ControlHandle(uint controlHandle, uint controlHandleState, uint sequenceNumber)
        {
            _controlHandle = controlHandle;
            _controlHandleState = controlHandleState;
            _sequenceNumber = sequenceNumber;
        }

        public ControlHandle(ControlHandleSection chs)
        {
            this.ControlHandleId = chs.ControlHandle;
            this.ControlHandleState = chs.ControlHandleState;
            this.SequenceNumber = chs.SequenceNumber;
        }

        /// <summary>
        /// Copies the three values into a separate object, so a later Update on one handle does not
        /// change the copy.
        /// </summary>
        public ControlHandle(ControlHandle ch)
        {
            this.ControlHandleId = ch.ControlHandleId;
            this.ControlHandleState = ch.ControlHandleState;
            this.SequenceNumber = ch.SequenceNumber;
        }

        private uint _controlHandle;
        private uint _controlHandleState;
        private uint _sequenceNumber;

        public uint SequenceNumber
        {
            get { return this._sequenceNumber; }
            set { this._sequenceNumber = value; }
        }

        public uint ControlHandleState
        {
            get { return this._controlHandleState; }
            set { this._controlHandleState = value; }
        }

        public uint ControlHandleId
        {
            get { return this._controlHandle; }
            set { this._controlHandle = value; }
        }

        public void Update(ControlHandleSection chs)
        {
            // A section for a different handle is ignored silently; the caller gets no sign that
            // nothing changed.
            if (this.ControlHandleId != chs.ControlHandle)
            {
                return;
            }

            // The sequence number is taken as given, with no check that it is newer than the
            // stored one.
            this.SequenceNumber = chs.SequenceNumber;
            this.ControlHandleState = chs.ControlHandleState;
        }

        public override string ToString()
        {
            // The sequence number is left out, so two handles that differ only in sequence print
            // the same text.
            return "Control Handle: " + this.ControlHandleId.ToString() + " State: " + this.ControlHandleState.ToString();
        }
    }
}
