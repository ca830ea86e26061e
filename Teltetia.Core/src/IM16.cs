/*
 * Option module whose constructor creates sixteen inputs up front, each numbered, named and set to
 * the same default threshold and active state.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	[Serializable]
	public class IM16 : LSIOptionModule
	{
		#region data objects
		private BaseList<LSIInput> inputs;
		public BaseList<LSIInput> Inputs
		{
			get
			{
				return inputs;
			}
			set
			{
				inputs = value;
			}
		}
		#endregion
		public IM16()
		{
			this.inputs = new BaseList<LSIInput>();
			// Channels run from 1 to 16: the pass with i = 5 creates channel 6, named with the
			// input channel text followed by " 6". OptionModule is not set on these inputs.
			for (int i = 0; i < 16; i++)
			{
				LSIInput input = new LSIInput();
                input.InputType = LSIInputType.IM16;


				input.Channel = i + 1;
                input.LogicLevel = DigitalControlInputThresholdLevels.HighRange;
                input.ActiveState = LSIInputActiveLogicStates.High;

				input.Name = Resources.IdInputChannel + " " + (i + 1);
				input.Description = Resources.IdInputChannel;

				this.inputs.Add(input);
			}
		}
	}
}
