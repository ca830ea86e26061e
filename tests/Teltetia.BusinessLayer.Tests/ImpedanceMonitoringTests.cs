using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring;
using Teltetia.Core;
using Teltetia.Devices;
using Xunit;

namespace Teltetia.BusinessLayer.Tests
{
    public class ImpedanceMonitoringTests
    {
        /// <summary>
        /// A measured loudspeaker line: a bass resonance peak at 180 Hz, a dip at 900 Hz and a rise
        /// towards the top, sampled on the amplifier's frequency grid.
        /// </summary>
        private static float Impedance(float f)
        {
            double l = Math.Log(f);
            return (float)(40 + 60 * Math.Exp(-Math.Pow(l - Math.Log(180), 2) / 0.08)
                - 15 * Math.Exp(-Math.Pow(l - Math.Log(900), 2) / 0.05)
                - 20 * Math.Exp(-Math.Pow(l - Math.Log(6000), 2) / 0.02)
                + 30 * Math.Pow(f / 8000.0, 2) / (1 + Math.Pow(f / 8000.0, 2)));
        }

        private static ImpedanceMonitoringAlgorithm Measure(HardwareDevice amplifier, int bandCount)
        {
            List<float> frequencies = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType).ToList();
            List<float> impedances = frequencies.Select(Impedance).ToList();
            ImpedanceMonitoringAlgorithm algorithm = new ImpedanceMonitoringAlgorithm(amplifier, bandCount, 1, false);
            algorithm.AddData(impedances, ImpedanceMonitoringAlgorithm.SmoothDataPoints(impedances), frequencies);
            return algorithm;
        }

        [Fact]
        public void BandsArePickedFromAMeasuredCurve()
        {
            int bandCount = ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8150CV);
            ImpedanceMonitoringAlgorithm algorithm = Measure(new VA8150CV(), bandCount);

            float lowest = algorithm.Execute(5f, ImpedanceMonitoringStimulusSource.ToneGenerator);
            algorithm.Filter(ImpedanceMonitoringSpeakerTypes.TwoWayPortedEnclosure);

            // The lowest smoothed impedance from the start frequency up to the characterisation stop.
            float start = ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(DeviceType.VA8150CV);
            float stop = ImpedanceMonitoringDefaultAndLimits.GetAutoCharacterisationStopFrequency(DeviceType.VA8150CV);
            Assert.Equal(algorithm.ImpedanceDataPoints.Where(p => p.Frequency >= start).Min(p => p.SmoothImpedance), lowest);
            Assert.True(algorithm.ImpedanceDataPoints.All(p => p.Frequency <= stop));

            // The rising slope below the 2.4 kHz tone split, the rise above it in a band still
            // free, and the 6 kHz dip; the low dip at 900 Hz is never a band.
            List<DataPointDetails> bands = algorithm.BandsResult;
            Assert.Equal(new[] { DataPointDetails.DataPointType.PositiveSlope, DataPointDetails.DataPointType.PositiveSlope, DataPointDetails.DataPointType.DropPoint }, bands.Select(b => b.Type).ToArray());
            Assert.InRange(bands[0].CentreFrequency, 1400f, 2000f);
            Assert.InRange(bands[1].CentreFrequency, 2400f, 5500f);
            Assert.InRange(bands[2].CentreFrequency, 5500f, 6500f);
            Assert.True(bands[0].CentreFrequency + bands[0].BandWidth / 2 <= bands[1].CentreFrequency - bands[1].BandWidth / 2);

            // A one-way speaker takes no dip as a band.
            algorithm.Filter(ImpedanceMonitoringSpeakerTypes.OneWayOpenBaffle);
            Assert.InRange(algorithm.BandsResult.Count, 1, bandCount);
            Assert.DoesNotContain(algorithm.BandsResult, b => b.Type == DataPointDetails.DataPointType.DropPoint);
        }

        [Fact]
        public void NominalAndToleranceComeFromTheSpreadInTheBand()
        {
            // The VA8600 sets its tone band in percent, so the whole band counts.
            ImpedanceMonitoringAlgorithm algorithm = new ImpedanceMonitoringAlgorithm(new VA8600(), 3, 1, false);
            float[] frequencies = { 300, 350, 400, 450, 500, 550, 600 };
            float[] impedances = { 20, 9, 7, 8, 9, 7.5f, 20 };
            for (int i = 0; i < frequencies.Length; i++)
            {
                algorithm.AddData(impedances[i], impedances[i], frequencies[i]);
            }

            float nominal, tolerance;
            algorithm.CalculateNominalAndTolerance(false, 450, 100, out nominal, out tolerance);
            // 7 to 9 ohm: nominal 8, spread 2/8 = 25 %.
            Assert.Equal(8f, nominal);
            Assert.Equal(25f, tolerance);

            // A flat band still gets the 5 % floor; a wide spread is held at 50 %.
            algorithm.CalculateNominalAndTolerance(false, 450, 0, out nominal, out tolerance);
            Assert.Equal(8f, nominal);
            Assert.Equal(5f, tolerance);
            algorithm.CalculateNominalAndTolerance(false, 450, 300, out nominal, out tolerance);
            Assert.Equal(50f, tolerance);
        }
    }
}
