/*
 * Drives a diagnostic form's test buttons and, through the IMACLevelMeteringSink interface, shows
 * live metering from a device on a network. The log-reading part works as a pair: the packet
 * handler appends entries for the device held in deviceHavingItsLogRead to retrievedLogEntries,
 * and once the request action finishes, the progress handler unsubscribes that handler and either
 * saves the entries or reports failure; both paths then reset the two fields. Paging and metering
 * callbacks can arrive off the UI thread, so each one re-posts itself with BeginInvoke before it
 * touches controls or the lists bound to grids. Metering data is handled in two passes: the
 * summary packet sets the totals first, and the spectrum, symbol decode and symbol filter packets
 * are then drawn against them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Teltetia.AudioFiles;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.Meters;
using Teltetia.RIFF;
using Teltetia.TTS;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.LoggingProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Services.Paging;
using Teltetia.Network.VTP;
using Teltetia.Network.NetworkInterface;
using System.Data;
using System.IO;
using Teltetia.BinaryUtils;

using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Threading;
using System.Security.Cryptography;

#region Project Usings
using Teltetia.TTS.NurseCall;
using DevExpress.XtraCharts;

#endregion

using Teltetia.Compression;
using Teltetia.Firmware.Package;

namespace Teltetia.Gui
{
    public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
    {
        private void OnTestButtonCClicked( object sender, EventArgs e )
        {
            // The config block is read straight after Execute returns, so the retrieval has to be
            // complete by then; if ConfigBlock were null, ToString would throw here.
            ConfigBlockRetrievalAction action1 = new ConfigBlockRetrievalAction( 1, new DeviceTypeId( DeviceType.VI8, 1 ) );
            action1.Execute();
            Console.WriteLine( action1.ConfigBlock.ToString() );

            ConfigBlockRetrievalAction action2 = new ConfigBlockRetrievalAction( 1, new DeviceTypeId( DeviceType.VI8, 2 ) );
            action2.Execute();
            Console.WriteLine( action2.ConfigBlock.ToString() );
        }

        #region friggin external log retrieval test

        /// <summary>
        /// Only LoggedEventPacket instances whose device section matches deviceHavingItsLogRead are
        /// kept, and any other packet or device is ignored. retrievedLogEntries must be non-null
        /// for as long as this handler stays subscribed, because saving or failing sets it to null.
        /// </summary>
        private void OnLoggedEntryPacketArrived( object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType )
        {
            LoggedEventPacket logPacket = packet as LoggedEventPacket;
            if ( logPacket != null && logPacket.DeviceSection.DeviceTypeId == this.deviceHavingItsLogRead )
            {
                this.retrievedLogEntries.AddRange( logPacket.LogEntrySections );
            }
        }

        /// <summary>
        /// Intermediate progress reports are ignored, and only a finished status triggers the save
        /// or the failure message. The handler is unsubscribed in both cases, so late packets
        /// cannot reach the list after it has been cleared.
        /// </summary>
        private void OnLogRequestActionProgressChanged( object sender, NetworkActionStatus status, int percentComplete, string text )
        {
            if ( NetworkAction.IsActionFinished( status ) )
            {
                if ( NetworkAction.WasActionSuccessful( status ) )
                {
                    this.SaveLogEntries();
                }
                else
                {
                    this.ShowFailedMessageBox();
                }

                // Removing a newly built delegate still detaches the original one, because
                // delegate equality compares the target and the method.
                LoggingProtocolHandler.LoggedEntryPacketArrived -= new KermitPacketArrivedHandler( this.OnLoggedEntryPacketArrived );
            }
        }

        /// <summary>
        /// Runs on the UI thread. It names the local world and the device that did not answer, then
        /// resets the device filter and the entry list, just as a successful save does.
        /// </summary>
        private void ShowFailedMessageBox()
        {
            if ( this.InvokeRequired )
            {
                this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.ShowFailedMessageBox ) );
                return;
            }

            MessageBox.Show( "World: " + NetworkService.LocalWorldID + " " + this.deviceHavingItsLogRead + " didn't respond.", "Failed to Save Device Log" );
            // Resetting to a default DeviceTypeId stops later packets from matching the device
            // whose log was requested.
            this.deviceHavingItsLogRead = new DeviceTypeId();
            this.retrievedLogEntries = null;
        }

        /// <summary>
        /// Re-posts itself to the UI thread, because it is called from the action's progress
        /// callback and opens a modal dialog.
        /// </summary>
        private void SaveLogEntries()
        {
            if ( this.InvokeRequired )
            {
                this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.SaveLogEntries ) );
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.ValidateNames = true;
            // The suggested name is built from the local world and the device's type and id; for
            // example, world 1 and device id 2 give "W-1 <type>-2.txt".
            saveFileDialog.FileName = "W-" + NetworkService.LocalWorldID + " " + this.deviceHavingItsLogRead.DeviceType + "-" + this.deviceHavingItsLogRead.DeviceId + ".txt";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Log File | *.txt";
            saveFileDialog.Title = "Please Specify a Filename For The Retrieved Log File";

            // Each entry is written as one line using ToSingleLineString. If the user cancels,
            // nothing is written, but the state below is still reset, so the retrieved entries are
            // dropped.
            if ( saveFileDialog.ShowDialog() == DialogResult.OK )
            {
                TextWriter writer = new StreamWriter( saveFileDialog.FileName );
                foreach ( LogEntrySection section in this.retrievedLogEntries )
                {
                    writer.WriteLine( section.ToSingleLineString() );
                }

                writer.Close();
            }

            this.deviceHavingItsLogRead = new DeviceTypeId();
            this.retrievedLogEntries = null;
        }
        #endregion

        private void OnTestButtonDClicked( object sender, EventArgs e )
        {
        }

        private void button1_Click( object sender, EventArgs e )
        {
            string userName = "kermit";
            string userSeed = VTPUserListManager.GenerateSeed();

            byte[] userNameBytes = Encoding.ASCII.GetBytes( userName );
            MemoryStream memS = new MemoryStream( new byte[100] );
            DES des = DES.Create();
            CryptoStream encStream = new CryptoStream( memS, des.CreateEncryptor(), CryptoStreamMode.Write );
            encStream.Write( userNameBytes, 0, userNameBytes.Length );
            encStream.Close();
            memS.Close();
        }

        /// <summary>
        /// Only root blocks from world 1's cached config are printed, each followed by a dashed
        /// separator, and other block kinds are skipped.
        /// </summary>
        private void OnLogConfigBlocksButtonClicked( object sender, EventArgs e )
        {
            foreach ( ConfigBlockBase block in ConfigServerService.GetCachedConfigBlocksForWorld( 1 ) )
            {
                if ( block is ConfigBlockRoot )
                {
                    Console.WriteLine( block.ToString() );
                    Console.WriteLine( "--------------------------------------------------------" );
                }
            }
        }

        private void OnDisconnectButtonClicked( object sender, EventArgs e )
        {
            this.securedListBox1.SelectedIndex = this.securedListBox1.SelectedIndex;
        }

        /// <summary>
        /// Toggles the secured list box, and the button text always names the action the next click
        /// will take.
        /// </summary>
        private void enableSecuredButton_Click( object sender, EventArgs e )
        {
            if ( !this.securedListBox1.Enabled )
            {
                this.securedListBox1.Enabled = true;
                this.enableSecuredButton.Text = "Disable";
            }
            else
            {
                this.securedListBox1.Enabled = false;
                this.enableSecuredButton.Text = "Enable";
            }
        }

        /// <summary>
        /// Same toggle pattern as the enable button, applied to the list box's Restricted flag.
        /// </summary>
        private void restrictSecuredButton_Click( object sender, EventArgs e )
        {
            if ( !this.securedListBox1.Restricted )
            {
                this.securedListBox1.Restricted = true;
                this.restrictSecuredButton.Text = "Unrestrict";
            }
            else
            {
                this.securedListBox1.Restricted = false;
                this.restrictSecuredButton.Text = "Restrict";
            }
        }

        private void securedButton1_Click( object sender, EventArgs e )
        {
            Console.WriteLine( "Clicked" );
        }

        /// <summary>
        /// Marks the grid as registered before handing it to the metering service, so the flag is
        /// already set when the first data arrives.
        /// </summary>
        private void button2_Click( object sender, EventArgs e )
        {
            this.ioGridControl2.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink( this.ioGridControl2 );
        }

        /// <summary>
        /// Binds the grid to the first VO4 in the first world, so it throws if the project has no
        /// worlds or that world has no VO4. Every click appends another four analog channels and
        /// four digital channels, numbered 1 to 4.
        /// </summary>
        private void button5_Click( object sender, EventArgs e )
        {
            World world = Project.Universe.Worlds[0];

            this.ioGridControl2.Device = world.VO4s[0];

            this.ioGridControl2.Channels.Add( new MeteredAnalogChannel( 1, true ) );
            this.ioGridControl2.Channels.Add( new MeteredAnalogChannel( 2, true ) );
            this.ioGridControl2.Channels.Add( new MeteredAnalogChannel( 3, true ) );
            this.ioGridControl2.Channels.Add( new MeteredAnalogChannel( 4, true ) );

            this.ioGridControl2.Channels.Add( new MeteredDigitalChannel( 1, false ) );
            this.ioGridControl2.Channels.Add( new MeteredDigitalChannel( 2, false ) );
            this.ioGridControl2.Channels.Add( new MeteredDigitalChannel( 3, false ) );
            this.ioGridControl2.Channels.Add( new MeteredDigitalChannel( 4, false ) );
        }

        /// <summary>
        /// Does the reverse of button2: it unregisters from the service first and then clears the
        /// grid's flag.
        /// </summary>
        private void button3_Click( object sender, EventArgs e )
        {
            MeteringService.UnregisterMeteringSink( this.ioGridControl2 );
            this.ioGridControl2.RegisteredForMetering = false;
        }

        /// <summary>
        /// attachedPagingEvent keeps subscribe and unsubscribe paired, so repeated clicks never add
        /// duplicate handlers. Starting binds both grids to the activity lists, and stopping
        /// empties them.
        /// </summary>
        private void OnListenToPagingButtonClicked( object sender, EventArgs e )
        {
            if ( !this.attachedPagingEvent )
            {
                PagingService.ActivePageInZoneChanged += this.OnActivePageInZoneChanged;
                PagingService.PageStarted += this.OnPagingServicePageStarted;
                PagingService.PageEnded += this.OnPagingServicePageEnded;
                this.attachedPagingEvent = true;
                this.listenToPagingButton.Text = "Stop";
                this.zoneActivityGridControl.DataSource = this.zoneActivity;
                this.pagingActivityGridControl.DataSource = this.pagingActivity;
            }
            else
            {
                PagingService.ActivePageInZoneChanged -= this.OnActivePageInZoneChanged;
                PagingService.PageStarted -= this.OnPagingServicePageStarted;
                PagingService.PageEnded -= this.OnPagingServicePageEnded;
                this.attachedPagingEvent = false;
                this.listenToPagingButton.Text = "Start";
                this.zoneActivity.Clear();
                this.pagingActivity.Clear();
            }
        }

        /// <summary>
        /// Posts the call to the grid's thread when needed, so the bound list is only changed on
        /// the thread that owns the grid.
        /// </summary>
        private void OnPagingServicePageStarted( PagingActivityEventArgs e )
        {
            if ( this.pagingActivityGridControl.InvokeRequired )
            {
                this.pagingActivityGridControl.BeginInvoke( new PagingActivityHandler( this.OnPagingServicePageStarted ), new object[] { e } );
                return;
            }

            lock ( this.pagingActivity )
            {
                this.pagingActivity.Add( e );
            }
        }

        /// <summary>
        /// A page is matched on world, source and event handle. Only the first match is removed,
        /// and the method returns at once, so the enumeration never continues over a list that has
        /// just been changed. An end event with no matching start is ignored.
        /// </summary>
        private void OnPagingServicePageEnded( PagingActivityEventArgs e )
        {
            if ( this.pagingActivityGridControl.InvokeRequired )
            {
                this.pagingActivityGridControl.BeginInvoke( new PagingActivityHandler( this.OnPagingServicePageEnded ), new object[] { e } );
                return;
            }

            lock ( this.pagingActivity )
            {
                foreach ( PagingActivityEventArgs pa in this.pagingActivity )
                {
                    if ( pa.World == e.World && pa.Source == e.Source && pa.EventHandle == e.EventHandle )
                    {
                        this.pagingActivity.Remove( pa );
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one row per world and zone. An existing row is replaced while its page is
        /// active and removed once it is not. A new zone gets a row only if its page is active, so
        /// an inactive event for an unknown zone changes nothing.
        /// </summary>
        private void OnActivePageInZoneChanged( ZonePagingActivityEventArgs e )
        {
            if ( this.zoneActivityGridControl.InvokeRequired )
            {
                this.zoneActivityGridControl.BeginInvoke( new ZonePagingActivityHandler( this.OnActivePageInZoneChanged ), new object[] { e } );
                return;
            }

            lock ( this.zoneActivity )
            {
                for ( int i = 0; i < this.zoneActivity.Count; i++ )
                {
                    ZonePagingActivityEventArgs z = this.zoneActivity[i];

                    if ( z.World == e.World && z.Zone == e.Zone )
                    {
                        if ( !e.PageIsActive() )
                        {
                            // if the current page in the zone is no longer active, remove it.
                            this.zoneActivity.RemoveAt( i );
                        }
                        else
                        {
                            this.zoneActivity[i] = e;
                            // refresh the bound list
                            this.zoneActivity.ResetItem( i );
                        }

                        return;
                    }
                }

                // The search found no row for this world and zone.
                if ( e.PageIsActive() )
                {
                    this.zoneActivity.Add( e );
                }
            }
        }

        #region MeteringUITestMode
        /// <summary>
        /// The metering target is fixed at ELD 1, whatever the form shows.
        /// </summary>
        public DeviceTypeId GetMeteringTargetDevice()
        {
            return new DeviceTypeId( DeviceType.ELD, 1 );
        }

        /// <summary>
        /// Returns the address parsed when metering was attached, so it only holds a value once
        /// OnAttachELDMeteringButtonClicked has run.
        /// </summary>
        public byte[] GetMeteringTargetMACAddress()
        {
            return macAddress;
        }

        public uint GetMeteringMask()
        {
            // A mask of 0 is returned, and the device is always ELD 1, whatever device is
            // chosen.
            return 0;
        }

        /// <summary>
        /// Sets up the scales. One tick collection, 200 down to 0 in steps of 20, is shared as the
        /// same instance by every spectrum meter.
        /// </summary>
        private void InitMeters()
        {
            this.macAddressTextBox.Text = "00:90:5e:11:2f:1a";

            TickPointCollection tickPoints = new TickPointCollection();
            tickPoints.Add( new TickPoint( 200 ) );
            tickPoints.Add( new TickPoint( 180 ) );
            tickPoints.Add( new TickPoint( 160 ) );
            tickPoints.Add( new TickPoint( 140 ) );
            tickPoints.Add( new TickPoint( 120 ) );
            tickPoints.Add( new TickPoint( 100 ) );
            tickPoints.Add( new TickPoint( 80 ) );
            tickPoints.Add( new TickPoint( 60 ) );
            tickPoints.Add( new TickPoint( 40 ) );
            tickPoints.Add( new TickPoint( 20 ) );
            tickPoints.Add( new TickPoint( 0 ) );

            // lowMeters holds 21 meters, so index i shows low-range bin i.
            this.lowMeters = new[] { meter1, meter2, meter3, meter4, meter5, meter6, meter7,
                meter8, meter9, meter10, meter11, meter12, meter13, meter14,
                meter15, meter16, meter17, meter18, meter19, meter20,
                meter21 };

            // highMeters holds 22 entries in reverse order, so index 0 is meter42. meter21 is also
            // the last low meter, which means the last packet processed sets its value.
            this.highMeters = new[] { meter42, meter41, meter40, meter39, meter38, meter37, meter36,
                meter35, meter34, meter33, meter32, meter31, meter30, meter29,
                meter28, meter27, meter26, meter25, meter24, meter23,
                meter22, meter21 };

            foreach ( Meter m in this.lowMeters )
            {
                m.TickPoints = tickPoints;
            }

            foreach ( Meter m in this.highMeters )
            {
                m.TickPoints = tickPoints;
            }

            // The sum meters use a 24-point scale: 1500 down to 300 in steps of 100, then 200 down
            // to 0 in steps of 20.
            tickPoints = new TickPointCollection();
            tickPoints.Add( new TickPoint( 1500 ) );
            tickPoints.Add( new TickPoint( 1400 ) );
            tickPoints.Add( new TickPoint( 1300 ) );
            tickPoints.Add( new TickPoint( 1200 ) );
            tickPoints.Add( new TickPoint( 1100 ) );
            tickPoints.Add( new TickPoint( 1000 ) );
            tickPoints.Add( new TickPoint( 900 ) );
            tickPoints.Add( new TickPoint( 800 ) );
            tickPoints.Add( new TickPoint( 700 ) );
            tickPoints.Add( new TickPoint( 600 ) );
            tickPoints.Add( new TickPoint( 500 ) );
            tickPoints.Add( new TickPoint( 400 ) );
            tickPoints.Add( new TickPoint( 300 ) );
            tickPoints.Add( new TickPoint( 200 ) );
            tickPoints.Add( new TickPoint( 180 ) );
            tickPoints.Add( new TickPoint( 160 ) );
            tickPoints.Add( new TickPoint( 140 ) );
            tickPoints.Add( new TickPoint( 120 ) );
            tickPoints.Add( new TickPoint( 100 ) );
            tickPoints.Add( new TickPoint( 80 ) );
            tickPoints.Add( new TickPoint( 60 ) );
            tickPoints.Add( new TickPoint( 40 ) );
            tickPoints.Add( new TickPoint( 20 ) );
            tickPoints.Add( new TickPoint( 0 ) );

            this.lowSumMeter.TickPoints = tickPoints;
            this.highSumMeter.TickPoints = tickPoints;

            // The RMS meters run from 0 to 3500, labelled in thousandths, so 3500 appears as
            // "3.5".
            tickPoints = new TickPointCollection();
            tickPoints.Add( new TickPoint( 3500, "3.5" ) );
            tickPoints.Add( new TickPoint( 3000, "3.0" ) );
            tickPoints.Add( new TickPoint( 2500, "2.5" ) );
            tickPoints.Add( new TickPoint( 2000, "2.0" ) );
            tickPoints.Add( new TickPoint( 1500, "1.5" ) );
            tickPoints.Add( new TickPoint( 1000, "1.0" ) );
            tickPoints.Add( new TickPoint( 500, "0.5" ) );
            tickPoints.Add( new TickPoint( 0, "0.0" ) );

            this.lowADCRMSMeter.TickPoints = tickPoints;
            this.highADCRMSMeter.TickPoints = tickPoints;
        }

        /// <summary>
        /// Re-posts itself to the UI thread, because metering arrives from the network. The
        /// believable range read from the two numeric boxes is exclusive at both ends.
        /// </summary>
        public void NotifyMeteringDataArrived( List<BaseMeteringData> meterData )
        {
            if ( this.InvokeRequired )
            {
                this.BeginInvoke( new NotifyMeteringDelegate( this.NotifyMeteringDataArrived ), new object[] { meterData } );
                return;
            }

            int lowest = (int)this.smallestBelievableValueNumericUpDown.Value;
            int highest = (int)this.largestBelievableValueNumericUpDown.Value;

            // These stay 0 when the batch has no summary packet, so the half-total test in the
            // spectrum pass then reduces to combined > 0.
            uint lowSumTotal = 0;
            uint highSumTotal = 0;

            foreach ( BaseMeteringData m in meterData )
            {
                // look for the low sum meter packet before we process the other meters
                SimpleMeteringData packet = m as SimpleMeteringData;
                if ( packet != null && packet.DataType == MeteringDataTypes.ELDFFTSummaryData )
                {
                    // Summary values at indices 0 to 4 describe the low range as sum, minimum,
                    // peak, sum of squares and sample count. Indices 5 to 9 describe the high
                    // range in the same order.
                    lowSumTotal = packet.MeterData[0];
                    this.lowSumMeter.Value = this.ScaleMeterValue( packet.MeterData[0] );

                    uint noise = packet.MeterData[1];
                    uint noiseCount = packet.MeterData[4];
                    // Percentages are of a full scale of 2^13 = 8192; for example, a minimum of
                    // 4096 shows as "50.00% FS".
                    this.lowMinLabel.Text = "Low Min: " + noise + " (" + ( ( 100 * noise ) / ( Math.Pow( 2, 13 ) ) ).ToString( "f" ) + "% FS) - " + noiseCount + " samples";
                    uint peak = packet.MeterData[2];
                    this.lowMaxLabel.Text = "Low Max: " + peak + " (" + ( ( 100 * peak ) / ( Math.Pow( 2, 13 ) ) ).ToString( "f" ) + "% FS)";
                    uint rmsSquared = packet.MeterData[3];
                    this.lowSumSquaredLabel.Text = "Low Sum Squared: " + rmsSquared + string.Format( " | 0x{0:x8}", packet.MeterData[3] );

                    // rmsSquared / noiseCount is unsigned integer division, so the sample count
                    // must be non-zero and any fraction is dropped before the square root. For
                    // example, 40960000 / 1000 = 40960, whose root is about 202.39; divided by
                    // 8192 and multiplied by 3300 that is about 81.5, and the cast truncates it to
                    // 81.
                    uint rms = (uint)( Math.Sqrt( rmsSquared / noiseCount ) / Math.Pow( 2, 13 ) * 3300 );
                    this.lowADCRMSMeter.Value = rms;

                    highSumTotal = packet.MeterData[5];
                    this.highSumMeter.Value = this.ScaleMeterValue( packet.MeterData[5] );

                    noiseCount = packet.MeterData[9];
                    noise = packet.MeterData[6];
                    this.highMinLabel.Text = "High Min: " + noise + " (" + ( ( 100 * noise ) / ( Math.Pow( 2, 13 ) ) ).ToString( "f" ) + "% FS) - " + noiseCount + " samples";
                    peak = packet.MeterData[7];
                    this.highMaxLabel.Text = "High Max: " + peak + " (" + ( ( 100 * peak ) / ( Math.Pow( 2, 13 ) ) ).ToString( "f" ) + "% FS)";
                    rmsSquared = packet.MeterData[8];
                    this.highSumSquaredLabel.Text = "High Sum Squared: " + rmsSquared + string.Format( " | 0x{0:x8}", packet.MeterData[8] );

                    rms = (uint)( Math.Sqrt( rmsSquared / noiseCount ) / Math.Pow( 2, 13 ) * 3300 );
                    this.highADCRMSMeter.Value = rms;
                }
            }

            // Second pass. It runs after the summary pass so that lowSumTotal and highSumTotal are
            // already known for the colouring tests.
            foreach ( BaseMeteringData m in meterData )
            {
                SimpleMeteringData packet = m as SimpleMeteringData;
                if ( packet != null )
                {
                    if ( packet.DataType == MeteringDataTypes.ELDLowRangeFFTMagnitude )
                    {
                        int maxIndex = 0;

                        // The packet must not hold more values than there are meters in lowMeters,
                        // or the array index throws.
                        for ( int i = 0; i < packet.MeterData.Count; i++ )
                        {
                            this.lowMeters[i].Value = this.ScaleMeterValue( packet.MeterData[i] );

                            // A bin is drawn blue only when its value lies strictly between the
                            // believable bounds, and red otherwise.
                            if ( this.lowMeters[i].Value > lowest && this.lowMeters[i].Value < highest )
                            {
                                this.lowMeters[i].MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.SolidDeepSkyBlue );
                            }
                            else
                            {
                                this.lowMeters[i].MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.Red );
                            }

                            // The strict comparison keeps the earliest bin when several share the
                            // largest value.
                            if ( packet.MeterData[i] > packet.MeterData[maxIndex] )
                            {
                                maxIndex = i;
                            }
                        }

                        // calculate the percentage that the max is + (immediate neighbours) of the total energy
                        uint combined = packet.MeterData[maxIndex];
                        // The left neighbour is added only when its index is at least 1, so bin 0
                        // is never counted as a neighbour.
                        if ( ( maxIndex - 1 ) > 0 )
                        {
                            combined += packet.MeterData[maxIndex - 1];
                        }

                        if ( ( maxIndex + 1 ) < packet.MeterData.Count )
                        {
                            combined += packet.MeterData[maxIndex + 1];
                        }

                        // For example, bins 10, 50, 300 and 40 with a total of 500 give a peak at
                        // index 2 and combined = 300 + 50 + 40 = 390. Since 390 is more than 250,
                        // the sum meter turns blue, provided 300 is within the believable range.
                        if ( combined > ( lowSumTotal / 2 ) && packet.MeterData[maxIndex] > lowest && packet.MeterData[maxIndex] < highest )
                        {
                            this.lowSumMeter.MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.SolidDeepSkyBlue );
                        }
                        else
                        {
                            this.lowSumMeter.MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.Red );
                        }
                    }
                    else if ( packet.DataType == MeteringDataTypes.ELDHighRangeFFTMagnitude )
                    {
                        // Mirrors the low-range branch, using highMeters (at most 22 bins) and the
                        // high summary total.
                        int maxIndex = 0;

                        for ( int i = 0; i < packet.MeterData.Count; i++ )
                        {
                            this.highMeters[i].Value = this.ScaleMeterValue( packet.MeterData[i] );

                            if ( this.highMeters[i].Value > lowest && this.highMeters[i].Value < highest )
                            {
                                this.highMeters[i].MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.SolidDeepSkyBlue );
                            }
                            else
                            {
                                this.highMeters[i].MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.Red );
                            }

                            if ( packet.MeterData[i] > packet.MeterData[maxIndex] )
                            {
                                maxIndex = i;
                            }
                        }

                        // calculate the percentage that the max is + (immediate neighbours) of the total energy
                        uint combined = packet.MeterData[maxIndex];
                        if ( ( maxIndex - 1 ) > 0 )
                        {
                            combined += packet.MeterData[maxIndex - 1];
                        }

                        if ( ( maxIndex + 1 ) < packet.MeterData.Count )
                        {
                            combined += packet.MeterData[maxIndex + 1];
                        }

                        if ( combined > ( highSumTotal / 2 ) && packet.MeterData[maxIndex] > lowest && packet.MeterData[maxIndex] < highest )
                        {
                            this.highSumMeter.MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.SolidDeepSkyBlue );
                        }
                        else
                        {
                            this.highSumMeter.MeterColourBlend = Meter.GetMeterColorBlend( Meter.DefaultMeterColorBlend.Red );
                        }
                    }
                    else if ( packet.DataType == MeteringDataTypes.ELDSymbolDecodeData )
                    {
                        // The same packet is read twice: the flag passed to SymbolDecodeResults
                        // picks the low-range view or the high-range view.
                        DanTestForm.SymbolDecodeResults lowResults = new DanTestForm.SymbolDecodeResults( true, packet.MeterData );
                        // Each history array is a ring buffer. The decoded character for this
                        // packet overwrites the slot at historicalIndex, and the success ratio is
                        // then recomputed over the whole buffer.
                        this.lowHistory[this.historicalIndex] = this.ProcessSymbolDecodeResults( lowResults, this.lowRangeSymbolDecodeLabel );
                        this.ProcessSymbolDecodeHistory( this.lowHistory, this.lowRangeSuccessRatioLabel );

                        DanTestForm.SymbolDecodeResults highResults = new DanTestForm.SymbolDecodeResults( false, packet.MeterData );
                        this.highHistory[this.historicalIndex] = this.ProcessSymbolDecodeResults( highResults, this.highRangeSymbolDecodeLabel );
                        this.ProcessSymbolDecodeHistory( this.highHistory, this.highRangeSuccessRatioLabel );

                        this.decodeResults.Clear();
                        this.decodeResults.Add( lowResults );
                        this.decodeResults.Add( highResults );

                        // Rebinding and refreshing makes the grid query the unbound column handler
                        // again for the new rows.
                        this.symbolDecodeGridControl.DataSource = this.decodeResults;
                        this.symbolDecodeGridControl.RefreshDataSource();

                        this.historicalIndex++;
                        // Wrapping at the shorter of the two histories keeps the shared index
                        // valid for both arrays.
                        if ( this.historicalIndex >= Math.Min( this.lowHistory.Length, this.highHistory.Length ) )
                        {
                            this.historicalIndex = 0;
                        }
                    }
                    else if ( packet.DataType == MeteringDataTypes.ELDSymbolFilterData )
                    {
                        // Only the newest filter result is kept, and the grid is bound to a
                        // one-item list that holds it.
                        this.symbolFilterResults = new DanTestForm.SymbolFilteringResults( packet.MeterData );

                        this.dataSourceForFilteringResults.Clear();
                        this.dataSourceForFilteringResults.Add( this.symbolFilterResults );
                        this.symbolFilterGridControl.DataSource = this.dataSourceForFilteringResults;
                        this.symbolFilterGridControl.RefreshDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the most frequent character other than 'X' in the history. The percentage is taken
        /// over the whole array, 'X' slots included; for example, ten slots with 'A' six times, 'B'
        /// twice and 'X' twice give "A 60.00%". A history with no other character shows "X 0.00%".
        /// </summary>
        private void ProcessSymbolDecodeHistory( char[] history, System.Windows.Forms.Label ratioLabel )
        {
            Dictionary<char, int> countDictionary = new Dictionary<char, int>();

            // Each distinct character is counted once, with a full rescan of the history, and the
            // dictionary check stops it from being counted again.
            foreach ( char character in history )
            {
                if ( character != 'X' && !countDictionary.ContainsKey( character ) )
                {
                    int count = 0;
                    foreach ( char other in history )
                    {
                        if ( character == other )
                        {
                            count++;
                        }
                    }

                    countDictionary.Add( character, count );
                }
            }

            char winner = 'X';
            int highest = 0;

            // The strict comparison means a tie keeps whichever character was enumerated first.
            foreach ( char character in countDictionary.Keys )
            {
                if ( countDictionary[character] > highest )
                {
                    highest = countDictionary[character];
                    winner = character;
                }
            }

            ratioLabel.Text = winner + " " + ( 100.0f * highest / history.Length ).ToString( "f" ) + "%";
        }

        /// <summary>
        /// Scans the decodes from last to first, tracking a candidate symbol and a count. An
        /// invalid decode clears both. The first valid decode after a clear becomes the candidate
        /// with a count of 1, and later valid decodes add to the count only if they match the
        /// candidate, while a different valid symbol leaves the count unchanged. ValidDecodes needs
        /// at least as many entries as DecodedSymbols.
        /// </summary>
        private char ProcessSymbolDecodeResults( DanTestForm.SymbolDecodeResults symbolDecodeResults, System.Windows.Forms.Label displayLabel )
        {
            char character = 'X';
            int consecutive = 0;

            for ( int i = ( symbolDecodeResults.DecodedSymbols.Count - 1 ); i >= 0; i-- )
            {
                if ( symbolDecodeResults.ValidDecodes[i] )
                {
                    if ( character == 'X' )
                    {
                        consecutive++;
                        character = symbolDecodeResults.DecodedSymbols[i];
                    }
                    else
                    {
                        if ( character == symbolDecodeResults.DecodedSymbols[i] )
                        {
                            consecutive++;
                        }

                        // Succeeds at a count of 5; for example, five valid 'A' decodes in a row
                        // from the end return 'A' and turn the label green.
                        if ( consecutive > 4 )
                        {
                            displayLabel.Text = character.ToString();
                            displayLabel.BackColor = TrafficLightColors.GreenColor;
                            return character;
                        }
                    }
                }
                else
                {
                    consecutive = 0;
                    character = 'X';
                }
            }

            // Reached when no candidate reached a count of 5 before the start of the list.
            displayLabel.Text = "X";
            displayLabel.BackColor = TrafficLightColors.RedColor;
            return 'X';
        }

        /// <summary>
        /// Returns the raw value as a double without changing it, so every meter and range test
        /// works in raw device units.
        /// </summary>
        private double ScaleMeterValue( uint rawValue )
        {
            return System.Convert.ToDouble( rawValue );
        }

        /// <summary>
        /// Always true, so the metering service is never told that this sink has stopped showing
        /// data.
        /// </summary>
        public bool IsMeteringSinkStillShowingMetering()
        {
            return true;
        }

        public byte WorldId
        {
            get
            {
                return NetworkService.LocalWorldID;
            }
        }

        /// <summary>
        /// Attaching needs an open project and verified network security. It parses the MAC from
        /// the text box, sends a RemoteAction to ELD 1 at that address with fixed arguments, and
        /// registers this form as a sink without waiting for the action to finish.
        /// </summary>
        private void OnAttachELDMeteringButtonClicked( object sender, EventArgs e )
        {
            if ( Project.Universe == null || !NetworkService.IsSecurityVerified )
            {
                MessageBox.Show( "A Valid Project Must Be Open and Network Security Must Be Verified!" );
            }
            else if ( !meteringAttached )
            {
                // The text box is disabled while metering is attached, so this address stays
                // unchanged until detach.
                this.macAddress = MACAddress.FromString( this.macAddressTextBox.Text );

                RemoteAction action = new RemoteAction( this.macAddress, new DeviceTypeId( DeviceType.ELD, 1 ), 666666, 0 );
                action.ExecuteAsync();

                MeteringService.RegisterMeteringSink( this as IMACLevelMeteringSink );
                this.meteringAttached = true;

                this.macAddressTextBox.Enabled = false;
                this.meteringButton.Text = "Detach Metering";
            }
            else
            {
                // Detaching zeroes the spectrum and sum meters. The RMS meters and the text labels
                // keep their last values.
                MeteringService.UnregisterMeteringSink( this as IMACLevelMeteringSink );
                this.meteringAttached = false;

                this.macAddressTextBox.Enabled = true;

                foreach ( Meter m in this.lowMeters )
                {
                    m.Value = 0.0;
                }

                foreach ( Meter m in this.highMeters )
                {
                    m.Value = 0.0;
                }

                this.lowSumMeter.Value = 0.0;
                this.highSumMeter.Value = 0.0;

                this.meteringButton.Text = "Attach Metering";
            }
        }

        /// <summary>
        /// "#" is the placeholder that the unbound column handler supplies when there is no data,
        /// so both "#" and "X" cells are drawn red.
        /// </summary>
        private void OnSymbolDecodeGridDrawCell( object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e )
        {
            if ( e.CellValue != null && e.CellValue.ToString() != "X" && e.CellValue.ToString() != "#" )
            {
                e.Appearance.BackColor = TrafficLightColors.GreenColor;
            }
            else
            {
                e.Appearance.BackColor = TrafficLightColors.RedColor;
            }
        }

        /// <summary>
        /// The row is chosen by its list source index and the symbol by the column's visible
        /// position. Any request outside the current results, and any set request, gets "#".
        /// </summary>
        private void OnSymbolDecodeCustomUnboundColumnData( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e )
        {
            if ( e.IsGetData )
            {
                int rowIndex = e.ListSourceRowIndex;
                int columnIndex = e.Column.VisibleIndex;
                if ( rowIndex < this.decodeResults.Count && columnIndex < this.decodeResults[rowIndex].DecodedSymbols.Count )
                {
                    e.Value = this.decodeResults[rowIndex].DecodedSymbols[columnIndex];
                    return;
                }
            }

            e.Value = "#";
        }

        /// <summary>
        /// The empty-value test comes before symbolFilterResults is used. With no results the
        /// unbound handler supplies an empty string, so the check stops there and the null results
        /// object is never touched. A cell is green when its symbol is not 'X' and was counted at
        /// least 4 times.
        /// </summary>
        private void OnSymbolFilterCustomDrawCell( object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e )
        {
            int columnIndex = e.Column.VisibleIndex;

            if ( e.CellValue != null && e.CellValue.ToString() != String.Empty && this.symbolFilterResults.DecodedSymbols[columnIndex] != 'X' && this.symbolFilterResults.SymbolCounts[columnIndex] >= 4 )
            {
                e.Appearance.BackColor = TrafficLightColors.GreenColor;
            }
            else
            {
                e.Appearance.BackColor = TrafficLightColors.RedColor;
            }
        }

        /// <summary>
        /// Each cell shows the symbol, an "x" and its count; for example, 'A' counted 7 times shows
        /// "Ax7". Columns beyond the available symbols, and any call made before results exist, get
        /// an empty string. The caption and index are written to the console on every call.
        /// </summary>
        private void OnSymbolFilterCustomUnboundColumnData( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e )
        {
            if ( this.symbolFilterResults != null && e.IsGetData )
            {
                int columnIndex = e.Column.VisibleIndex;

                Console.WriteLine( e.Column.Caption + " " + columnIndex );

                if ( columnIndex < this.symbolFilterResults.DecodedSymbols.Count )
                {
                    e.Value = this.symbolFilterResults.DecodedSymbols[columnIndex].ToString() + "x" + this.symbolFilterResults.SymbolCounts[columnIndex];
                    return;
                }
            }

            e.Value = string.Empty;
        }
        #endregion
    }
}
