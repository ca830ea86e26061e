/*
 * Holds impedance-monitoring settings: switches for monitoring, alarms, advanced settings,
 * commissioning and assisted commissioning, plus an averaging length, stimulus source, background
 * effect and speaker type. It also holds a schedule, described by an occurrence, seven day flags,
 * start and finish times, repeat hours and minutes and a pink-noise level, and a list of per-band
 * settings. Most members are plain get/set pairs over fields. ScheduleDays and Bands have no
 * setter and expose the array and list this object owns, so callers change those in place. The
 * constructor sets the schedule window to the first hour of the day on all seven days.
 */
using System.Collections.Generic;

using Teltetia.Devices;


namespace Teltetia.Core
{
  public class ImpedanceMonitoringData : BaseEntity
  {
    /// <summary>
    /// Backs AdvancedSettings despite the different spelling; in the same way, commissioningEnabled
    /// backs CommissioningEnable.
    /// </summary>
    private bool                                        advancesSettings;
    /// <summary>
    /// Booleans and enums that the constructor does not set start as false or as the enum's zero
    /// value.
    /// </summary>
    private bool                                        enableMonitoring;
    private bool                                        enableAlarms;
    private ImpedanceMonitoringAveragingLength          averagingLengthInSamples;
    private bool                                        scheduleEnable;
    private bool                                        commissioningEnabled;
    private ImpedanceMonitoringStimulusSource           stimulusSource;
    private ImpedanceMonitoringBackgroundEffect         backgroundEffect;
    private ImpedanceMonitoringOccurence                scheduleOccurrence;
    /// <summary>
    /// Seven flags. The array is created once in the constructor, and afterwards only its elements
    /// change, through ScheduleDays.
    /// </summary>
    private bool[]                                      scheduleDays;
    private uint                                        scheduleStartTime;
    private uint                                        scheduleFinishTime;
    /// <summary>
    /// The repeat period is split into hours and minutes, each a byte, so each part holds 0 to 255;
    /// nothing here keeps minutes below 60.
    /// </summary>
    private byte                                        scheduleRepeatHours;
    private byte                                        scheduleRepeatMinutes;
    private ImpedanceMonitoringSpeakerTypes             speakerType;
    private float                                       schedulePinkNoiseLevel;
    /// <summary>
    /// Readonly, so the list reference never changes after construction; bands are added or removed
    /// on the list itself.
    /// </summary>
    private readonly List<ImpedanceMonitoringBandData>  bands;
    private bool                                        assistedCommissioning;
    private bool                                        suspendForHighPriorityAudio;
    private bool                                        programAudioFirst;

    public bool AdvancedSettings
    {
      get
      {
        return advancesSettings;
      }
      set
      {
        advancesSettings=value;
      }
    }

    public bool EnableMonitoring
    {
      get
      {
        return enableMonitoring;
      }
      set
      {
        enableMonitoring=value;
      }
    }


    public bool EnableAlarms
    {
      get
      {
        return enableAlarms;
      }
      set
      {
        enableAlarms=value;
      }
    }

    public ImpedanceMonitoringAveragingLength AveragingLengthInSamples
    {
      get
      {
        return averagingLengthInSamples;
      }
      set
      {
        averagingLengthInSamples=value;
      }
    }

    public bool ScheduleEnable
    {
      get
      {
        return scheduleEnable;
      }
      set
      {
        scheduleEnable=value;
      }
    }

    public bool CommissioningEnable
    {
      get
      {
        return commissioningEnabled;
      }
      set
      {
        commissioningEnabled=value;
      }
    }

    public ImpedanceMonitoringStimulusSource StimulusSource
    {
      get
      {
        return stimulusSource;
      }
      set
      {
        stimulusSource=value;
      }
    }

    public ImpedanceMonitoringBackgroundEffect BackgroundEffect
    {
      get
      {
        return backgroundEffect;
      }
      set
      {
        backgroundEffect=value;
      }
    }

    /// <summary>
    /// Returns the array itself, not a copy, so writing an element changes this object's schedule.
    /// </summary>
    public bool[] ScheduleDays
    {
      get
      {
        return scheduleDays;
      }
    }
    public ImpedanceMonitoringOccurence ScheduleOccurrence
    {
      get
      {
        return scheduleOccurrence;
      }
      set
      {
        scheduleOccurrence=value;
      }
    }

    /// <summary>
    /// Seconds into the day.
    /// </summary>
    public uint ScheduleStartTime
    {
      get
      {
        return scheduleStartTime;
      }
      set
      {
        scheduleStartTime=value;
      }
    }

    /// <summary>
    /// Seconds into the day.
    /// </summary>
    public uint ScheduleFinishTime
    {
      get
      {
        return scheduleFinishTime;
      }
      set
      {
        scheduleFinishTime=value;
      }
    }


    public byte ScheduleRepeatHours
    {
      get
      {
        return scheduleRepeatHours;
      }
      set
      {
        scheduleRepeatHours=value;
      }
    }


    public byte ScheduleRepeatMinutes
    {
      get
      {
        return scheduleRepeatMinutes;
      }
      set
      {
        scheduleRepeatMinutes=value;
      }
    }

    public float SchedulePinkNoiseLevel
    {
      get
      {
        return schedulePinkNoiseLevel;
      }
      set
      {
        schedulePinkNoiseLevel=value;
      }
    }

    public ImpedanceMonitoringSpeakerTypes SpeakerType
    {
      get
      {
        return speakerType;
      }
      set
      {
        speakerType=value;
      }
    }

    public bool AssistedCommissioning
    {
      get
      {
        return assistedCommissioning;
      }
      set
      {
        assistedCommissioning=value;
      }
    }

    /// <summary>
    /// Returns the owned list; with no setter, callers can edit it but not replace it.
    /// </summary>
    public List<ImpedanceMonitoringBandData> Bands
    {
      get
      {
        return bands;
      }
    }

    public bool SuspendForHighPriorityAudio
    {
      get
      {
        return suspendForHighPriorityAudio;
      }
      set
      {
        suspendForHighPriorityAudio=value;
      }
    }

    public bool ProgramAudioFirst
    {
      get
      {
        return programAudioFirst;
      }
      set
      {
        programAudioFirst=value;
      }
    }


    public ImpedanceMonitoringData()
    {
      advancesSettings                                  =false;
      scheduleStartTime                                 =0;
      scheduleFinishTime                                =3600; //12:00am -> 1:00am
      // One true flag for each of the seven entries, so a new schedule covers every day until a
      // caller clears some.
      scheduleDays                                      =new bool[] { true, true, true, true, true, true, true };
      // Starts empty; no default bands are created here.
      bands                                             =new List<ImpedanceMonitoringBandData>();
      // Default speaker type and pink-noise level; the noise level is a float with no unit
      // attached in this class.
      speakerType                                       =ImpedanceMonitoringSpeakerTypes.OneWayPortedEnclosure;
      schedulePinkNoiseLevel                            =-30.0f;
      assistedCommissioning                             =false;
    }
  }
}
