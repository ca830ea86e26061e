// Stand-in for the hardware: not part of the product. The device's alarms: those it was given on the
// command line (--alarm TYPE:ID:CODE[:SUB], CODE an AlarmCodes name) are active from its start. It
// reports them when asked over raw Ethernet, and the MS1 also on its alarm line (TCP port 8040),
// as part 015's MS1AlarmRequestAction reads it.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net.Sockets;
    using Teltetia.Devices;
    using Teltetia.Network.Alarms;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.AlarmProtocol;
    using Teltetia.Network.Time;

    public partial class StandInDevice
    {
        private readonly List<AlarmRecord> _alarms = new List<AlarmRecord>();
        private TcpListener _alarmListener;

        /// <summary>Makes an alarm of the device active from now on.</summary>
        public void RaiseAlarm(AlarmCodes code, byte subId)
        {
            lock (_lock)
            {
                _alarms.Add(new AlarmRecord((ushort)code, subId, AlarmStates.ALARM_BAD, WorldTime, new AlarmInventory(1, 0, 0)));
                WriteLog("Alarm raised: " + code + " " + subId);
            }
        }

        /// <summary>Answers an alarm query, to the alarm group, with the alarms it has since the time asked for.</summary>
        internal void OnAlarmQuery(AlarmRequestPacket request)
        {
            lock (_lock)
            {
                DateTime from = request.TimeStampSection == null ? KermitTime.TheEpoch : request.TimeStampSection.Time;
                Send(new AlarmQueryReplyPacket(Id, _alarms.Where(a => a.Time >= from).ToList()), KermitMACAddress.LoggingAndAlarmsMulticastMACAddress);
            }
        }

        internal void StartAlarmLine()
        {
            if (Id.DeviceType == DeviceType.MS1 && ControlIPAddress != null)
                _alarmListener = Listen(MS1ServersSocketProtocol.AlarmServerPort, HandleAlarmCommand);
        }

        internal void StopAlarmLine()
        {
            if (_alarmListener != null) _alarmListener.Stop();
        }

        /// <summary>
        /// "Q A T:time_t" (hex): each alarm since then as group:sub:state:time:bad:good:unknown,
        /// separated by '-', then "OK"; "NONE OK" when there is none.
        /// </summary>
        private string HandleAlarmCommand(string command)
        {
            string[] tokens = command.ToUpperInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            uint timeT;
            if (tokens.Length != 3 || tokens[0] != "Q" || tokens[1] != "A" || !tokens[2].StartsWith("T:")
                || !uint.TryParse(tokens[2].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out timeT))
                return "BAD";

            DateTime from = KermitTime.ConvertToDateTimeFromTimeT(timeT);
            var alarms = _alarms.Where(a => a.Time >= from).ToList();
            if (alarms.Count == 0)
                return "NONE OK";
            return string.Join("-", alarms.Select(a => string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}", a.Code, a.SubID, (byte)a.State,
                KermitTime.ConvertToTimeTFromDateTime(a.Time), a.AlarmInventory.BadTransitionCount, a.AlarmInventory.GoodTransitionCount, a.AlarmInventory.UnknownTransitionCount))) + "OK";
        }
    }
}
