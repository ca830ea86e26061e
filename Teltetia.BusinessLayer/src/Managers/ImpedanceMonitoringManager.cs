/*
 * Builds default impedance-monitoring settings. One method fills a channel-level settings object
 * with fixed defaults plus a device-dependent pink-noise level, two overloads build per-band
 * settings, and a check rejects some frequencies for one device type. Every device-dependent value
 * comes from ImpedanceMonitoringDefaultAndLimits, so the class keeps no state and each call
 * returns a new object.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
  public static class ImpedanceMonitoringManager
  {
    /// <summary>
    /// channelNumber is not read, so the result depends only on deviceType. Alarms, commissioning
    /// and assisted commissioning start on, while monitoring and the schedule start off.
    /// </summary>
    public static ImpedanceMonitoringData ImpedanceMonitoringData(DeviceType deviceType, UInt16 channelNumber)
    {
      ImpedanceMonitoringData data = new ImpedanceMonitoringData
      {
        AveragingLengthInSamples = ImpedanceMonitoringAveragingLength.Byte4,
        BackgroundEffect = ImpedanceMonitoringBackgroundEffect.Mute,
        EnableAlarms = true,
        AdvancedSettings = false,
        EnableMonitoring = false,
        ScheduleEnable = false,
        CommissioningEnable = true,
        ScheduleStartTime = 0,
        ScheduleFinishTime = 3600,
        ScheduleOccurrence = ImpedanceMonitoringOccurence.Interval,
        ScheduleRepeatHours = 0,
        ScheduleRepeatMinutes = 15,
        SchedulePinkNoiseLevel = ImpedanceMonitoringDefaultAndLimits.GetDefaultPinkNoiseToneLevel(deviceType),
        StimulusSource = ImpedanceMonitoringStimulusSource.PinkNoiseGenerator,
        AssistedCommissioning = true,
        SuspendForHighPriorityAudio = true,
        ProgramAudioFirst = false
      };
      // Marks every entry of ScheduleDays as selected, whatever length the new object gives that
      // array.
      for (int i = 0; i < data.ScheduleDays.Length; i++)
      {
        data.ScheduleDays[i] = true;
      }
      return data;
    }

    /// <summary>
    /// bandIndex is zero-based: it picks the entry from the default width and frequency arrays, and
    /// bandIndex 2 gives the name "&lt;IdBand&gt; 3". A null default array leaves that property at
    /// its initial value. A non-null array shorter than bandIndex + 1 throws.
    /// </summary>
    public static ImpedanceMonitoringBandData ImpedanceMonitoringBandData(DeviceType deviceType, int bandIndex, bool lowImpedance)
    {
      ImpedanceMonitoringBandData data = new ImpedanceMonitoringBandData();
      data.Name = String.Format("{0} {1}", Resources.IdBand, bandIndex + 1);
      if (ImpedanceMonitoringDefaultAndLimits.GetDefaultBandWidth(deviceType) != null)
      {
        data.BandWidth = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandWidth(deviceType)[bandIndex];
      }
      if (ImpedanceMonitoringDefaultAndLimits.GetDefaultCentreFrequency(deviceType) != null)
      {
        data.CentreFrequency = ImpedanceMonitoringDefaultAndLimits.GetDefaultCentreFrequency(deviceType)[bandIndex];
      }
      data.Tolerance = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandTolerance(deviceType);
      // 8 when lowImpedance is set, otherwise 100.
      data.NominalImpedance = lowImpedance ? 8 : 100;
      data.ToneGeneratorLevel = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandToneLevel(deviceType);

      return data;
    }

    /// <summary>
    /// Name-only variant: every other band value keeps the default from the
    /// ImpedanceMonitoringBandData constructor.
    /// </summary>
    public static ImpedanceMonitoringBandData ImpedanceMonitoringBandData(int bandIndex)
    {
      ImpedanceMonitoringBandData data = new ImpedanceMonitoringBandData();
      data.Name = String.Format("{0} {1}", Resources.IdBand, bandIndex + 1);
      return data;
    }

    /// <summary>
    /// Only VA8600 has a forbidden range, 1000 to 2000 inclusive, so 1500 gives false and 2000.5
    /// gives true. Every other device type accepts any frequency.
    /// </summary>
    public static bool IsFrequencyAllowed(DeviceType deviceType, float frequency)
    {
      if (deviceType == DeviceType.VA8600 && deviceType == DeviceType.VA8600)
      {
        // VA8600, frequencies between 1 kHz and 2 kHz are not allowed.
        if (frequency >= 1000 && frequency <= 2000)
        {
          return false;
        }
      }
      return true;
    }
  }
}
