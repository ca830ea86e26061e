/*
 * Carries the error text raised by the client's Error event; because the message is settable, one
 * handler can change what later handlers see.
 */
using System;

namespace Teltetia.TTS.NurseCall
{
    public class NurseCallErrorMessageEventArgs : EventArgs
    {
        private string message;

        public NurseCallErrorMessageEventArgs(string message)
        {
            this.message = message;
        }

        public string Message 
        {
            get { return message; }
            set { message = value; }
        }
    }
}
