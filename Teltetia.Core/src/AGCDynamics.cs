/*
 * Holds the settings of an automatic gain control stage as a serializable world entity: a
 * threshold and a target level in dB full scale, a noise-floor sensitivity and minimum, a hold
 * time, a rate limit, gain-step limits, and limiter and voicing switches. Each property reads or
 * writes one private field. No setter checks ranges or the relations between values, so callers
 * must keep them consistent.
 */
using System;

using Teltetia.Devices;


namespace Teltetia.Core
{
  [Serializable]
  public class AGCDynamics : WorldEntity
  {
    /// <summary>
    /// These initial values apply to every new instance.
    /// </summary>
    private float thresholddBFullScale      = -30;
    private float noiseFloorSensitivitydB   = 15;
    /// <summary>
    /// Target level and limiter threshold have no initializer, so both start at zero until a caller
    /// sets them.
    /// </summary>
    private float targetLeveldBFullScale;
    private float limiterThresholdLinear;
    /// <summary>
    /// Hold time is an integer sample count, while the rate limit below is a float even though its
    /// name also counts samples.
    /// </summary>
    private int   holdTimeSamples           = 60;
    private float maximumRateSamples        = 5;
    /// <summary>
    /// Gain steps are capped separately for the two directions: 5 dB by default here and 20 dB for
    /// the negative field below.
    /// </summary>
    private float maximumGainChangedB       = 5;
    private float maximumGainChangedBNegative = 20;
    private bool  limiterEnable             = true;
    private bool  voicingSwitch             = true;
    private float noiseFloorMinimumdBFullScale = -95;


    public AGCDynamics()
    {
    }


    public float TargetLeveldBFullScale
    {
      get
      {
        return targetLeveldBFullScale;
      }
      set
      {
        targetLeveldBFullScale=value;
      }
    }

    public float ThresholddBFullScale
    {
      get
      {
        return thresholddBFullScale;
      }
      set
      {
        thresholddBFullScale=value;
      }
    }

    public int HoldTimeSamples
    {
      get
      {
        return holdTimeSamples;
      }
      set
      {
        holdTimeSamples=value;
      }
    }

    public float MaximumGainChangedB
    {
      get
      {
        return maximumGainChangedB;
      }
      set
      {
        maximumGainChangedB=value;
      }
    }
    public float MaximumGainChangedBNegative
    {
      get
      {
        return maximumGainChangedBNegative;
      }
      set
      {
        maximumGainChangedBNegative = value;
      }
    }

    public float MaximumRateSamples
    {
      get
      {
        return maximumRateSamples;
      }
      set
      {
        maximumRateSamples=value;
      }
    }

    public bool LimiterEnable
    {
      get
      {
        return limiterEnable;
      }
      set
      {
        limiterEnable=value;
      }
    }

    public bool VoicingSwitch
    {
      get
      {
        return voicingSwitch;
      }
      set
      {
        voicingSwitch=value;
      }
    }

    public float NoiseFloorSensitivitydB
    {
      get
      {
        return noiseFloorSensitivitydB;
      }
      set
      {
        noiseFloorSensitivitydB=value;
      }
    }

    public float LimiterThresholdLinear
    {
      get
      {
        return limiterThresholdLinear;
      }
      set
      {
        limiterThresholdLinear=value;
      }
    }

    public float NoiseFloorMinimumdBFullScale
    {
      get
      {
        return noiseFloorMinimumdBFullScale;
      }
      set
      {
        noiseFloorMinimumdBFullScale=value;
      }
    }
  }
}
