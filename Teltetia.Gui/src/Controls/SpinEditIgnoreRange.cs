using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Supplies the step for a spin edit from its current value; increment tells the direction.
    /// </summary>
    public delegate decimal DynamicOffsetHandler(decimal value, bool increment);

    /// <summary>
    /// Spin edit whose step is worked out from the current value through DynamicOffset, and which
    /// never rests inside one of the ranges added with AddIgnoreRange: a value landing inside a
    /// range moves on to the range's far end in the direction of travel.
    /// </summary>
    public class SpinEditIgnoreRange : SpinEdit
    {
        private readonly List<KeyValuePair<decimal, decimal>> ignoreRanges = new List<KeyValuePair<decimal, decimal>>();
        private decimal lastValue;
        private bool adjusting;

        public event DynamicOffsetHandler DynamicOffset;

        public SpinEditIgnoreRange()
        {
            ValueChanged += OnOwnValueChanged;
        }

        /// <summary>
        /// Adds a range that values step over when increased or decreased.
        /// </summary>
        public void AddIgnoreRange(decimal min, decimal max)
        {
            ignoreRanges.Add(new KeyValuePair<decimal, decimal>(Math.Min(min, max), Math.Max(min, max)));
        }

        /// <summary>
        /// Applies the current limits and ignored ranges to the value again, after they changed.
        /// </summary>
        public void RefreshRangeValue()
        {
            SetAdjustedValue(Adjust(Value, Value >= lastValue));
        }

        private void OnOwnValueChanged(object sender, EventArgs e)
        {
            if (adjusting)
            {
                return;
            }
            SetAdjustedValue(Adjust(Value, Value >= lastValue));
        }

        private decimal Adjust(decimal value, bool increasing)
        {
            foreach (KeyValuePair<decimal, decimal> range in ignoreRanges)
            {
                if (value > range.Key && value < range.Value)
                {
                    value = increasing ? range.Value : range.Key;
                }
            }
            if (Properties.MinValue != 0m || Properties.MaxValue != 0m)
            {
                value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value));
            }
            return value;
        }

        private void SetAdjustedValue(decimal value)
        {
            adjusting = true;
            try
            {
                if (Value != value)
                {
                    Value = value;
                }
                lastValue = value;
                if (DynamicOffset != null)
                {
                    decimal step = DynamicOffset(value, true);
                    if (step > 0m)
                    {
                        Properties.Increment = step;
                    }
                }
            }
            finally
            {
                adjusting = false;
            }
        }
    }
}
