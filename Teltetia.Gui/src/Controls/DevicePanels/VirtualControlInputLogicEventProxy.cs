/*
 * Wraps a DeviceControlInput for a list of virtual inputs. It copies the channel, name,
 * description and logic event into the base proxy's properties and records whether the input is
 * new. ToString shows it as "channel - name", and CompareTo sorts proxies by channel number.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System;

    using Teltetia.Core;

    [Serializable]
    public class VirtualControlInputLogicEventProxy : BaseDeviceInputLogicEventProxy, IComparable
    {
        private readonly bool isNew;

        public bool IsNew
        {
            get
            {
                return this.isNew;
            }
        }

        public DeviceControlInput DeviceControlInput
        {
            get
            {
                // Yields null if baseControlInput holds something other than a DeviceControlInput.
                return baseControlInput as DeviceControlInput;
            }
        }

        public VirtualControlInputLogicEventProxy(DeviceControlInput deviceControlInput, bool isNew)
            : base(deviceControlInput)
        {
            if (deviceControlInput == null)
            {
                throw new ArgumentNullException("deviceControlInput");
            }

            // baseControlInput is set before PrepareForEditing, which reads every value from it.
            baseControlInput = deviceControlInput;

            this.isNew = isNew;

            PrepareForEditing();
        }

        protected override void PrepareForEditing()
        {
            this.ChannelNumber = baseControlInput.ChannelNumber;
            this.Name = baseControlInput.Name;
            this.Description = baseControlInput.Description;
            this.InputEventType = baseControlInput.LogicEventType;
            this.InputEventValue = baseControlInput.LogicEvent;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", this.ChannelNumber, this.Name);
        }

        /// <summary>
        /// Orders by ChannelNumber, so channel 2 sorts before channel 5. Null sorts before any
        /// proxy, and any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var proxy = obj as VirtualControlInputLogicEventProxy;
            if (proxy != null)
            {
                return this.ChannelNumber.CompareTo(proxy.ChannelNumber);
            }

            throw new ArgumentException("Object is not a VirtualControlInputLogicEventProxy");
        }
    }
}
