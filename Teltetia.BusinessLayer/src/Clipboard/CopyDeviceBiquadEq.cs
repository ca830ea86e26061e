/*
 * Moves biquad EQ filter settings between the business-layer DeviceBiquadEq type and the DSP
 * structure Ds.BiquadEq, both one filter at a time and for whole collections. The instance
 * override copies between two DeviceBiquadEq objects and also carries FilterNumber. The static
 * overloads convert between the two types and copy only frequency, gain, active flag, order, Q and
 * type. The collection overloads build each element through the single-item converters.
 */
using System;

using Teltetia.Core;
using Ds = Teltetia.Devices.DspStructures;
using BB = Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyDeviceBiquadEq : CopyBaseEntity<DeviceBiquadEq>
    {
        #region Methods

        /// <summary>
        /// Unlike the static conversions, this also copies FilterNumber, because both sides are
        /// DeviceBiquadEq.
        /// </summary>
        public override void Copy(DeviceBiquadEq source, DeviceBiquadEq target)
        {
            target.Order = source.Order;
            target.Type = source.Type;
            target.Frequency = source.Frequency;
            target.Gain = source.Gain;
            target.Q = source.Q;
            target.IsActive = source.IsActive;
            target.FilterNumber = source.FilterNumber;
        }

        public static void Copy(DeviceBiquadEq source, Ds.BiquadEq target)
        {
            target.Frequency = source.Frequency;
            target.Gain = source.Gain;
            target.IsActive = source.IsActive;
            target.Order = source.Order;
            target.Q = source.Q;
            target.Type = source.Type;
        }

        /// <summary>
        /// Returns a new array the same size as the source, with each slot a new DSP filter. An
        /// empty list gives a zero-length array.
        /// </summary>
        public static Ds.BiquadEq[] Copy(BaseList<DeviceBiquadEq> source)
        {
            Ds.BiquadEq[] target = new Ds.BiquadEq[source.Count];

            for (Int32 n = 0; n < source.Count; n++)
            {
                Ds.BiquadEq item = new Ds.BiquadEq();
                Copy(source[n], item);
                target[n] = item;
            }

            return target;
        }

        public static void Copy(Ds.BiquadEq source, DeviceBiquadEq target)
        {
            target.Frequency = source.Frequency;
            target.Gain = source.Gain;
            target.IsActive = source.IsActive;
            target.Order = source.Order;
            target.Q = source.Q;
            target.Type = source.Type;
        }

        /// <summary>
        /// Returns a new list with one new DeviceBiquadEq per array element, in order. FilterNumber
        /// is left at its default, because the DSP type's copy does not set it.
        /// </summary>
        public static BaseList<DeviceBiquadEq> Copy(Ds.BiquadEq[] source)
        {
            BaseList<DeviceBiquadEq> target = new BaseList<DeviceBiquadEq>();

            for (Int32 n = 0; n < source.Length; n++)
            {
                DeviceBiquadEq item = new DeviceBiquadEq();

                Copy(source[n], item);

                target.Add(item);
            }

            return target;
        }

        public static void Copy(Ds.BiquadEq[] source, BaseList<DeviceBiquadEq> target)
        {
            // Clearing first means any filters the target held are dropped. An empty source array
            // leaves the target empty.
            target.Clear();

            foreach (Ds.BiquadEq bq in source)
            {
                DeviceBiquadEq item = new DeviceBiquadEq();

                Copy(bq, item);
                target.Add(item);
            }
        }

        public static void Copy(BaseList<DeviceBiquadEq> source, Ds.BiquadEq[] target)
        {
            // Copies only when the counts match. For example, a 5-item list and a 5-slot array are
            // copied, but a 5-item list and a 4-slot array leave the array untouched with no
            // error.
            if (source.Count == target.Length)
            {
                for (Int32 n = 0; n < source.Count; n++)
                {
                    // Each slot is replaced with a new DSP object rather than being filled in
                    // place.
                    target[n] = new Ds.BiquadEq();

                    Copy(source[n], target[n]);
                }
            }
        }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
