using System;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    ///   Class that implements a TTS1QueryInstalledPackagesAction.
    /// </summary>
    public class TTS1QueryInstalledPackagesAction : QueryInstalledPackagesAction
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="tts1">
        ///   Device Type ID of the TTS1.
        /// </param>
        /// <param name="ipAddress">
        ///   IP Address of the TTS1.
        /// </param>
        public TTS1QueryInstalledPackagesAction( byte world, DeviceTypeId tts1, IPAddress ipAddress )
            : base( world, tts1, ipAddress, 8030 )
        {
        }

        private bool ParseResponse( string response )
        {
            bool parseSucceeded = false;
            if( !String.IsNullOrEmpty( response ) )
            {
                response = response.ToUpper( CultureInfo.InvariantCulture );
                // A successful reply ends in "OK". A reply starting with "NONE" means nothing is
                // installed; it still succeeds but leaves the list unparsed.
                if( response.EndsWith( "OK" ) )
                {
                    if( !response.StartsWith( "None".ToUpperInvariant() ) )
                    {
                        //
                        //  Remove the 'OK' portion from the end of the string
                        //
                        string finalResponse = response.Substring( 0, response.Length - "OK".Length );
                        // The trailing OK is removed before parsing, so "ABCOK" is parsed as
                        // "ABC".
                        ParseInstalledPackagesList( finalResponse );
                    }
                    parseSucceeded = true;
                }
                else
                {
                    // FAILED marks the action failed. BAD also ends the attempt, and any other
                    // text counts as an unrecognised reply.
                    switch( response )
                    {
                        case "FAILED":
                            parseSucceeded = true;
                            SetStatusBit( NetworkActionStatus.Failed );
                            break;
                        case "BAD":
                            parseSucceeded = true;
                            break;
                        default:
                            parseSucceeded = false;
                            break;
                    }
                }
            }
            return (parseSucceeded);
        }

        /// <summary>
        ///   Sends the "QP" command to the TTS1.
        /// </summary>
        /// <returns>
        ///   True on success.
        /// </returns>
        protected override bool SendQueryInstalledPackagesCommand()
        {
            string request = "QP\r\n";
            return (SendSingleCommand( request, ParseResponse ));
        }
    }
}
