// Stand-in for the hardware: not part of the product. Starts the stand-in devices named on the
// command line on one network card of this machine (the far end of a veth pair), until stopped.
//
//   mono bin/Teltetia.DeviceStandIn.exe --nic vsB --device MS1:01 [--device VI8:02 ...]
//        [--world 1] [--firmware "1.0*1.0.0"] [--ip 10.99.0.2] [--tts1-ip 10.99.0.3] [--alarm VO4:01:TELTETIA_ALARM_PSU] [--voice TTS1:01:en-US:Tom:5.2] [--trace on]
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using Teltetia.Devices;
    using Teltetia.Network.TTS;

    public static class Program
    {
        public static int Main(string[] args)
        {
            string nic = null;
            byte world = 1;
            string firmware = "1.0*1.0.0";
            IPAddress ip = null;
            IPAddress tts1Ip = null;
            bool trace = false;
            var devices = new List<DeviceTypeId>();
            var alarms = new List<string[]>();
            var voices = new List<string[]>();

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--nic": nic = args[i + 1]; break;
                    case "--world": world = byte.Parse(args[i + 1]); break;
                    case "--firmware": firmware = args[i + 1]; break;
                    case "--ip": ip = IPAddress.Parse(args[i + 1]); break;
                    case "--tts1-ip": tts1Ip = IPAddress.Parse(args[i + 1]); break;
                    case "--trace": trace = args[i + 1] == "on"; break;
                    case "--alarm": alarms.Add(args[i + 1].Split(':')); break;
                    case "--voice": voices.Add(args[i + 1].Split(':')); break;
                    case "--device":
                        DeviceTypeId id = DeviceTypeId.Parse(args[i + 1]);
                        if (id == DeviceTypeId.Empty)
                        {
                            Console.Error.WriteLine("Not a device (TYPE:ID, id in hex): " + args[i + 1]);
                            return 2;
                        }
                        devices.Add(id);
                        break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }

            if (nic == null)
            {
                Console.Error.WriteLine("usage: Teltetia.DeviceStandIn.exe --nic NAME --device TYPE:ID [--device ...] [--world N] [--firmware BOOT*FIRMWARE] [--ip A.B.C.D] [--tts1-ip A.B.C.D] [--alarm TYPE:ID:CODE[:SUB]] [--voice TYPE:ID:LANGUAGE:NAME:VERSION] [--trace on]");
                return 2;
            }
            if (devices.Count == 0)
                devices.Add(new DeviceTypeId(DeviceType.MS1, 1));

            var standIn = new StandIn(nic) { Trace = trace };
            foreach (DeviceTypeId id in devices)
            {
                StandInDevice device = standIn.AddDevice(id, world, firmware);
                // A TTS1 has an address of its own (its file server listens there).
                if (id.DeviceType == DeviceType.TTS1)
                    device.ControlIPAddress = tts1Ip;
                else if (ip != null)
                    device.ControlIPAddress = ip;
                // --voice TYPE:ID:LANGUAGE:NAME:VERSION: a voice installed on the TTS1(s) with that id.
                foreach (string[] voice in voices.Where(v => v.Length == 5 && DeviceTypeId.Parse(v[0] + ":" + v[1]) == id))
                    device.Voices.Add(TTSVoiceVersionInfo.CreateTTSVoiceVersionInfoString(voice[2], voice[3], voice[4]));
                Console.WriteLine("Stand-in {0} on {1}, MAC {2}", id, nic, BitConverter.ToString(device.MACAddress));
            }
            standIn.Start();

            // --alarm TYPE:ID:CODE[:SUB]: the device(s) with that id have that alarm (an AlarmCodes name).
            foreach (string[] alarm in alarms)
            {
                AlarmCodes code;
                if (alarm.Length < 3 || !Enum.TryParse(alarm[2], out code))
                {
                    Console.Error.WriteLine("Not an alarm (TYPE:ID:CODE[:SUB], CODE an AlarmCodes name): " + string.Join(":", alarm));
                    return 2;
                }
                DeviceTypeId id = DeviceTypeId.Parse(alarm[0] + ":" + alarm[1]);
                foreach (StandInDevice device in standIn.Devices.Where(d => d.Id == id))
                    device.RaiseAlarm(code, alarm.Length > 3 ? byte.Parse(alarm[3]) : (byte)0);
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            standIn.Stop();
            return 0;
        }
    }
}
