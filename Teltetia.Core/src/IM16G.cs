/*
 * An option module with sixteen digital inputs, all of them created in the constructor.
 */
using System;

using Teltetia.Devices;
using Teltetia.Resource;

using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class IM16G : GPIO1OptionModule
    {
        private BaseList<IM16GInput> inputs; 

        public BaseList<IM16GInput> Inputs
        {
            get { return this.inputs; }
            set { this.inputs = value; }
        }

        public IM16G()
        {
            this.inputs = new BaseList<IM16GInput>();

            // Channel numbers run from 1 to 16, one more than the zero-based loop index. For i = 0
            // the input gets channel 1 and a name made of the IdInputChannel resource text
            // followed by " 1". Every input starts with the TTL threshold and active-low logic.
            for (byte i = 0; i < 16; i++)
            {
                IM16GInput digitalInput = new IM16GInput();
                digitalInput.ChannelNumber = Convert.ToUInt16(i + 1);
                digitalInput.Name = String.Format("{0} {1}", Resources.IdInputChannel, i + 1);
                digitalInput.Description = Resources.IdInputChannel;
                digitalInput.LogicLevel = DigitalControlInputThresholdLevels.TTL;
                digitalInput.ActiveState = DigitalControlInputActiveLogicStates.Low;

                this.Inputs.Add(digitalInput);
            }
        }
    }
}
