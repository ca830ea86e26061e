/*
 * Describes how a playback repeats: an on/off switch, an infinite-playback flag, and a repetition
 * count and interval. Alongside these it keeps the limits and permissions a caller can apply to
 * them: allowed ranges, whether infinite playback is allowed, whether the count and interval may
 * be edited, and whether the interval is second based. The default constructor fills in a single,
 * non-repeating setup with wide limits, and the copy constructor duplicates every field. Setters
 * store values as given; nothing here keeps the count or interval inside the minimum and maximum
 * or enforces the permission flags.
 */
using System;

using Teltetia.Devices;


namespace Teltetia.Core
{
  [Serializable]
  public class AutoRepeat : BaseEntity
  {
    /// <summary>
    /// Current values, described by the limits and permissions declared below.
    /// </summary>
    private	bool   enabled;
    private	bool	 isInfinitePlayback;
    private	int    repetitionCount;
    private	int    repetitionInterval;

    /// <summary>
    /// Limits and permissions; this class never checks the current values against them.
    /// </summary>
    private bool allowInfinitePlayback;
    private	bool canModifyRepetitionCount;
    private	bool canModifyRepetitionInterval;
    private	int  minimumRepetitionCount;
    private	int  maximumRepetitionCount;
    private	int  minimumRepetitionInterval;
    private	int	 maximumRepetitionInterval;
    private	bool isRepetitionIntervalSecondBased;


    /// <summary>
    /// Starts disabled with one repetition and a zero interval. The count may range from 1 to 9999
    /// and the interval from 0 to 43200. All permission flags start false, so by default neither
    /// the count nor the interval is marked editable.
    /// </summary>
    public AutoRepeat()
    {
      enabled                           = false;
      isInfinitePlayback                = false;
      repetitionCount                   = 1;
      repetitionInterval                = 0;
      
      minimumRepetitionCount            = 1;
      maximumRepetitionCount            = 9999;
      minimumRepetitionInterval         = 0;
      maximumRepetitionInterval         = 43200;

      allowInfinitePlayback             = false;
      canModifyRepetitionCount          = false;
      canModifyRepetitionInterval       = false;
      isRepetitionIntervalSecondBased   = false;
    }


    /// <summary>
    /// Copies all twelve fields declared here, so the new object can be edited without touching the
    /// source. Passing null throws a NullReferenceException on the first field read.
    /// </summary>
    public AutoRepeat(AutoRepeat other)
    {
      enabled                         = other.enabled;
      isInfinitePlayback              = other.isInfinitePlayback;
      repetitionCount                 = other.repetitionCount;
      repetitionInterval              = other.repetitionInterval;

      minimumRepetitionCount          = other.minimumRepetitionCount;
      maximumRepetitionCount          = other.maximumRepetitionCount;
      minimumRepetitionInterval       = other.minimumRepetitionInterval;
      maximumRepetitionInterval       = other.maximumRepetitionInterval;

      allowInfinitePlayback           = other.allowInfinitePlayback;
      canModifyRepetitionCount        = other.canModifyRepetitionCount;
      canModifyRepetitionInterval     = other.canModifyRepetitionInterval;
      isRepetitionIntervalSecondBased = other.isRepetitionIntervalSecondBased;
    }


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


    public bool IsInfinitePlayback
    {
      get
      {
        return isInfinitePlayback;
      }
      set
      {
        isInfinitePlayback=value;
      }
    }


    /// <summary>
    /// Not clamped: a value below MinimumRepetitionCount or above MaximumRepetitionCount is stored
    /// as given.
    /// </summary>
    public int RepetitionCount
    {
      get
      {
        return repetitionCount;
      }
      set
      {
        repetitionCount=value;
      }
    }

    public int MinimumRepetitionCount
    {
      get
      {
        return minimumRepetitionCount;
      }
      set
      {
        minimumRepetitionCount=value;
      }
    }

    public int MaximumRepetitionCount
    {
      get
      {
        return maximumRepetitionCount;
      }
      set
      {
        maximumRepetitionCount=value;
      }
    }


    public int RepetitionInterval
    {
      get
      {
        return repetitionInterval;
      }
      set
      {
        repetitionInterval=value;
      }
    }

    public int MinimumRepetitionInterval
    {
      get
      {
        return minimumRepetitionInterval;
      }
      set
      {
        minimumRepetitionInterval=value;
      }
    }

    public int MaximumRepetitionInterval
    {
      get
      {
        return maximumRepetitionInterval;
      }
      set
      {
        maximumRepetitionInterval=value;
      }
    }


    public bool AllowInfinitePlayback
    {
      get
      {
        return allowInfinitePlayback;
      }
      set
      {
        allowInfinitePlayback=value;
      }
    }


    public bool CanModifyRepetitionCount
    {
      get
      {
        return canModifyRepetitionCount;
      }
      set
      {
        canModifyRepetitionCount=value;
      }
    }

    public bool CanModifyRepetitionInterval
    {
      get
      {
        return canModifyRepetitionInterval;
      }
      set
      {
        canModifyRepetitionInterval=value;
      }
    }

    public bool IsRepetitionIntervalSecondBased
    {
      get
      {
        return isRepetitionIntervalSecondBased;
      }
      set
      {
        isRepetitionIntervalSecondBased=value;
      }
    }
  }
}
