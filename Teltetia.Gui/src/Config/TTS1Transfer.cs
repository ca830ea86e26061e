/*
 * Holds the tracking data for one TTS1 configuration transfer: the target TTS1, its current
 * TransferState, and the NetworkAction doing the work. Every property is plain get/set storage
 * with no checks. The constructor sets only the device and the starting state, so NetworkAction
 * stays null until it is assigned.
 */
using Teltetia.Core;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Gui.Config
{
    public class TTS1Transfer : ITransfer
    {
        /// <summary>
        /// These values are labels only; this class enforces no order between them and accepts a
        /// move from any state to any other.
        /// </summary>
        public enum TransferState
        {
            WaitingToTry,
            QueryingVersion,
            TransferringConfiguration,
            Finished,
            Error,
            DidntRespond
        }

        private TTS1 _tts1;
        private TransferState _transferState;
        private NetworkAction _networkAction;

        public TTS1Transfer(TTS1 tts1, TransferState state)
        {
            this.TTS1 = tts1;
            this.State = state;
        }

        public TransferState State
        {
            get
            {
                return _transferState;
            }
            set
            {
                _transferState = value;
            }
        }

        public TTS1 TTS1
        {
            get
            {
                return _tts1;
            }
            set
            {
                _tts1 = value;
            }
        }

        public NetworkAction NetworkAction
        {
            get
            {
                return _networkAction;
            }
            set
            {
                _networkAction = value;
            }
        }
    }
}
