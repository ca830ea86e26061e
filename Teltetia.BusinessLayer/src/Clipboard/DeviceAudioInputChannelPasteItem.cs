/*
 * Wraps one DeviceAudioInputChannel as a paste-special clipboard item. The channel is stored
 * exactly as passed to the constructor and is exposed only through the read-only InputChannel
 * getter, so nothing can replace it after construction.
 */
using Teltetia.Core;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class DeviceAudioInputChannelPasteItem : PasteSpecialItem
    {
        #region private member variables

        private readonly  DeviceAudioInputChannel inputChannel;

        #endregion

        #region constructors
        public DeviceAudioInputChannelPasteItem( DeviceAudioInputChannel inputChannel)
        {
            this.inputChannel = inputChannel;
        }
        #endregion

        #region functions


        #endregion

        #region properties

         public DeviceAudioInputChannel InputChannel {
             get { return this.inputChannel; }
         }
        #endregion
    }
}
