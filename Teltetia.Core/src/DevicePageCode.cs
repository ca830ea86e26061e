/*
 * Binds a page code to an input key id on a device; ToString shows only the entity name.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class DevicePageCode : UniverseEntity
    {
        private PageCode pageCode;

        private byte inputKeyId;

        public PageCode PageCode
        {
            get { return pageCode; }
            set { pageCode = value; }
        }

        public byte InputKeyId
        {
            get { return inputKeyId; }
            set { inputKeyId = value; }
        }

        /// <summary>
        /// The key id is set here, while PageCode stays null until it is assigned.
        /// </summary>
        public DevicePageCode(byte inputKeyId)
        {
            this.InputKeyId = inputKeyId;
        }

        public DevicePageCode()
        {

        }

        public override string ToString()
        {
            return Name;
        }
    }
}
