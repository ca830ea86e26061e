/*
 * Keeps a list of TTS1 id queriers, one per added device, and starts or aborts them as a group. A
 * single lock guards the list for adding, starting and quitting. Start launches each query without
 * waiting, and results are read later through QueryList.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Firmware
{
    class TTSFtpConnectionChecker
    {
        private readonly List<TTS1DeviceIdQuerier> queryList;
        private object lockObject;

        public TTSFtpConnectionChecker()
        {
            queryList = new List<TTS1DeviceIdQuerier>();
            lockObject = new object();
        }

        /// <summary>
        /// A read-only view over the live list rather than a copy, so later additions appear in it.
        /// </summary>
        public ReadOnlyCollection<TTS1DeviceIdQuerier> QueryList
        {
            get
            {
                return queryList.AsReadOnly();
            }
        }

        public void AddTTS1(TTS1 tts1)
        {
            lock (lockObject)
            {
                TTS1DeviceIdQuerier querier = new TTS1DeviceIdQuerier(tts1);

                queryList.Add(querier);
            }
        }

        public void Start()
        {
            lock (lockObject)
            {
                foreach (TTS1DeviceIdQuerier q in queryList)
                {
                    q.RunAsync();
                }
            }
        }

        public void Quit()
        {
            lock (lockObject)
            {
                foreach (TTS1DeviceIdQuerier q in queryList)
                {
                    q.Quit();
                }

                // After clearing, a later Start runs nothing until devices are added again.
                queryList.Clear();
            }
        }
    }
}
