/*
 * Checks over FTP that a TTS1 unit at its primary IP address reports the expected device id.
 * RunAsync downloads the device's id file on a pool thread, reads its first byte and compares it
 * with the device's Id. It records a QueryState, the elapsed seconds and the byte read. The
 * request field marks a query in progress, so a second RunAsync while one runs does nothing, and
 * Quit aborts it. Results are read afterwards through State, Delay and FTPDeviceId.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.Network.FTP;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Firmware
{
    class TTS1DeviceIdQuerier
    {
        /// <summary>
        /// device.
        /// </summary>
        private TTS1 device;

        /// <summary>
        /// State.
        /// </summary>
        private QueryState state;

        /// <summary>
        /// When this request was initiated.
        /// </summary>
        private DateTime startTime = DateTime.MinValue;

        /// <summary>
        /// Holds the time delay for this.
        /// </summary>
        private double delay = 0;

        /// <summary>
        /// Id byte.
        /// </summary>
        private byte ttsFtpDeviceId;

        /// <summary>
        /// Request.
        /// </summary>
        private FtpWebRequest request;

        /// <summary>
        /// If RunAsync fails before it resets the start time, Delay is measured from this moment
        /// instead.
        /// </summary>
        public TTS1DeviceIdQuerier(TTS1 tts1)
        {
            startTime = DateTime.Now;
            state = QueryState.Init;
            device = tts1;
        }

        /// <summary>
        /// Stays Init until a query finishes; Aborted is set only by Quit.
        /// </summary>
        public enum QueryState
        {
            Init = 0,
            Success = 1,
            Error = 2,
            MissMatch = 3,
            NoData = 4,
            Aborted = 5
        }

        public QueryState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Seconds from the start time to the end of the last RunAsync, failed runs included; zero
        /// before any run finishes.
        /// </summary>
        public double Delay
        {
            get
            {
                return delay;
            }
        }

        public byte FTPDeviceId
        {
            get
            {
                return ttsFtpDeviceId;
            }
        }

        public TTS1 Device
        {
            get
            {
                return device;
            }
        }

        public Task RunAsync()
        {
            return Task.Run(() =>
            {
                // A non-null request means a query is already running, so this call returns a task
                // that does nothing.
                if (request == null)
                {
                    try
                    {
                        // Does the device support ftpsecure?
                        bool ftpSecure = DeviceService.SupportsSsl(device.World.Id, device.GetDeviceTypeId());

                        // Get the FTP credentials.
                        string user;
                        string pass;
                        int port;
                        // Credentials and port are chosen by whether the device supports SSL, and
                        // the same flag sets EnableSsl below, so the login matches the transport.
                        FTPConnection.GetCredentials(ftpSecure, out user, out pass,  out port);

                        // The FTP Configuration file resides here.
                        request = (FtpWebRequest)WebRequest.Create(new Uri(String.Format("ftp://{0}:{1}/Config/deviceId.txt", device.PrimaryIPAddress,port)));
                        request.Credentials = new NetworkCredential(user, pass);

                        // Set up as a passive mode binary retrieval.
                        request.Method = WebRequestMethods.Ftp.DownloadFile;
                        request.EnableSsl = ftpSecure;
                        request.UseBinary = true;
                        request.KeepAlive = true;

                        // No proxy.
                        request.Proxy = null;

                        // Store the time when this request was initiated.
                        startTime = DateTime.Now;
                        state = QueryState.Init;

                        using (var response = request.GetResponse())
                        {
                            using (var stream = response.GetResponseStream())
                            {
                                // Only the first byte of the file is read; an empty file yields a
                                // zero-length array and so NoData.
                                var bytes = new BinaryReader(stream).ReadBytes(1);

                                if (bytes != null && bytes.Length == 1)
                                {
                                    ttsFtpDeviceId = bytes[0];

                                    // The raw byte is compared with the device's Id; any other
                                    // value records MissMatch and keeps the byte for logging.
                                    if (ttsFtpDeviceId == device.Id)
                                        state = QueryState.Success;
                                    else
                                        state = QueryState.MissMatch;
                                }
                                else
                                {
                                    state = QueryState.NoData;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, from the SSL lookup to the FTP transfer, is printed and
                        // recorded as Error.
                        System.Console.WriteLine(ex.Message);
                        state = QueryState.Error;
                    }
                    finally
                    {
                        TimeSpan span = DateTime.Now.Subtract(startTime);

                        // Measured even when the query failed, so Delay also covers failed
                        // attempts.
                        delay = span.TotalSeconds;

                        // Only log if we have had a response. An aborted request will be discarded.
                        if (state != QueryState.Aborted)
                        {
                            LogResultToConsole();
                        }

                        // We are to null this here to indicated whether the request is in use or not.
                        request = null;
                    }
                }
            });
        }

        /// <summary>
        /// Need the abort the query and kill any threads. The user is quitting anyway.
        /// </summary>
        public void Quit()
        {
            // Aborting the in-flight request ends its pending transfer early; the state becomes
            // Aborted whether or not a request was running.
            if (request != null)
            {
                request.Abort();
            }

            state = QueryState.Aborted;
        }

        private void LogResultToConsole()
        {
            // Error, NoData and an unfinished Init all fall to the default no-response message.
            switch (state)
            {
                case QueryState.Success:
                    NetworkServiceConsole.LogToConsole(this, String.Format(Resources.IdResponseTimeIPResult, device.GetDeviceTypeAndIdDisplayString(), delay, device.PrimaryIPAddress));
                    break;

                case QueryState.MissMatch:
                    // The received byte is shown as two uppercase hex digits, so 10 becomes 0A.
                    NetworkServiceConsole.LogToConsole(this, String.Format(Resources.IdTTSIdMissmatch, device.GetDeviceTypeAndIdDisplayString(), ttsFtpDeviceId.ToString("X2")));
                    break;

                default:
                    NetworkServiceConsole.LogToConsole(this, String.Format(Resources.IdNoneResponseResult, device.GetDeviceTypeAndIdDisplayString(), device.PrimaryIPAddress));
                    break;
            }
        }
    }
}
