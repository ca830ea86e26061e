/*
 * Settings for one impedance-monitoring frequency band: an enable flag, a centre frequency and a
 * bandwidth as unsigned integers, a nominal impedance, a tolerance held in a byte, and a tone
 * generator level. All fields start at zero or false. Setters store values without range checks,
 * so a tolerance is limited only by the byte range of 0 to 255.
 */
using Teltetia.Devices;


namespace Teltetia.Core
{
  public class ImpedanceMonitoringBandData : BaseEntity
  {
    private bool   enabled;
    private uint   centreFrequency;
    private uint   bandWidth;
    private float  nominalImpedance;
    private byte   tolerance;
    private float  toneGeneratorLevel;


    public bool Enabled
    {
      get
      {
        return enabled;
      }
      set
      {
        enabled=value;
      }
    }

    public uint CentreFrequency
    {
      get
      {
        return centreFrequency;
      }
      set
      {
        centreFrequency=value;
      }
    }


    public uint BandWidth
    {
      get
      {
        return bandWidth;
      }
      set
      {
        bandWidth=value;
      }
    }

    public float NominalImpedance
    {
      get
      {
        return nominalImpedance;
      }
      set
      {
        nominalImpedance=value;
      }
    }

    public byte Tolerance
    {
      get
      {
        return tolerance;
      }
      set
      {
        tolerance=value;
      }
    }

    public float ToneGeneratorLevel
    {
      get
      {
        return toneGeneratorLevel;
      }
      set
      {
        toneGeneratorLevel=value;
      }
    }
  }
}
