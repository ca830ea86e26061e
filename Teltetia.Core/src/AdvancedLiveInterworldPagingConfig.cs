/*
 * Serializable set of advanced transport settings for live interworld paging. It holds a
 * jitter-buffer mode and three jitter-buffer sizing values, plus a layer-2 CoS priority and a
 * layer-3 DiffServ mode, kept separately for SIP signalling and for RTP media. Each property maps
 * one-to-one onto a private field with no validation.
 */
using System;

using Teltetia.Devices;


namespace Teltetia.Core
{
  [Serializable]
  public class AdvancedLiveInterworldPagingConfig : BaseEntity
  {
    /// <summary>
    /// The constructor sets nothing, so every field starts at its default until assigned: zero for
    /// the unsigned values and the zero value of each enum.
    /// </summary>
    private JitterBufferMode   jitterBufferMode;
    private uint               jitterBufferMaxSize;
    private uint               jitterBufferResyncThreshold;
    private uint               jitterBufferTargetExtra;
    /// <summary>
    /// Stored as uint without a range check, although an IEEE 802.1Q priority tag carries only 0 to
    /// 7.
    /// </summary>
    private uint               sipL2CoSPriority;
    private QoSDiffServMode    sipL3QoSDiffserv;
    private uint               rtpL2CoSPriority;
    private QoSDiffServMode    rtpL3QoSDiffserv;


    public AdvancedLiveInterworldPagingConfig()
    {
    }

    
    public JitterBufferMode JitterBufferMode
    {
      get
      {
        return jitterBufferMode;
      }
      set
      {
        jitterBufferMode=value;
      }
    }

    public uint JitterBufferMaxSize
    {
      get
      {
        return jitterBufferMaxSize;
      }
      set
      {
        jitterBufferMaxSize=value;
      }
    }

    public uint JitterBufferResyncThreshold
    {
      get
      {
        return jitterBufferResyncThreshold;
      }
      set
      {
        jitterBufferResyncThreshold=value;
      }
    }

    public uint JitterBufferTargetExtra
    {
      get
      {
        return jitterBufferTargetExtra;
      }
      set
      {
        jitterBufferTargetExtra=value;
      }
    }

    public uint SipL2CoSPriority
    {
      get
      {
        return sipL2CoSPriority;
      }
      set
      {
        sipL2CoSPriority=value;
      }
    }

    public QoSDiffServMode SipL3QoSDiffserv
    {
      get
      {
        return sipL3QoSDiffserv;
      }
      set
      {
        sipL3QoSDiffserv=value;
      }
    }

    public uint RtpL2CoSPriority
    {
      get
      {
        return rtpL2CoSPriority;
      }
      set
      {
        rtpL2CoSPriority=value;
      }
    }

    public QoSDiffServMode RtpL3QoSDiffserv
    {
      get
      {
        return rtpL3QoSDiffserv;
      }
      set
      {
        rtpL3QoSDiffserv=value;
      }
    }
  }
}
