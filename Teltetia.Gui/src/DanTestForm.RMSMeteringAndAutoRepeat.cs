/*
 * Drives a test page with three independent panels: four RMS meters fed by a metering sink for a
 * chosen device, a grid of repeating announcements managed over short-lived VTP sessions, and a
 * toggle and mask shift for a separate metering sink. Each auto-repeat action opens its own
 * session, acts, refreshes the grid from that same session and disconnects. The refresh stores the
 * queried list in activeAutoRepeatMessages, which the cancel handler indexes by grid row handle.
 */
using System;
using System.Net;
using System.Windows.Forms;

using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.Meters;

using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Network.VTP;

using DevExpress.XtraEditors;

namespace Teltetia.Gui
{
	public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
	{
        #region RMS metering
        private void InitWillsRMSMeter()
        {
            // The combo box offers only these two device types, and the attach handler casts its
            // selected item back to DeviceType.
            willsDeviceTypeComboBox.Items.Add(DeviceType.DL104);
            willsDeviceTypeComboBox.Items.Add(DeviceType.DL108);

            // Selecting the first entry up front means the attach handler always finds a selected
            // item to cast.
            willsDeviceTypeComboBox.SelectedIndex = 0;

            TickPointCollection tickPoints = new TickPointCollection();
            tickPoints.Add(new TickPoint(4096));
            tickPoints.Add(new TickPoint(3075));
            tickPoints.Add(new TickPoint(2048));
            tickPoints.Add(new TickPoint(1024));
            tickPoints.Add(new TickPoint(0));

            // All four meters share one tick collection instance.
            willsMeter1.TickPoints = tickPoints;
            willsMeter2.TickPoints = tickPoints;
            willsMeter3.TickPoints = tickPoints;
            willsMeter4.TickPoints = tickPoints;
        }

        private void OnWillsAttachDetachButtonClicked(object sender, EventArgs e)
        {
            // If security is not verified the click does nothing, so the button label and sink
            // state stay as they were.
            if (NetworkService.IsSecurityVerified)
            {
                // If currently detached...
                if (rmsMeteringSink == null)
                {
                    // A null sink means detached; the sink gets the four meters, the local world
                    // ID and the device type and ID read from the controls at this moment.
                    this.rmsMeteringSink = new RMSMeteringSink(new Meter[4] { willsMeter1, willsMeter2, willsMeter3, willsMeter4 },
                    NetworkService.LocalWorldID, new DeviceTypeId((DeviceType)this.willsDeviceTypeComboBox.SelectedItem, (byte)this.willsDeviceIdNumericUpDown.Value));
                    MeteringService.RegisterMeteringSink(this.rmsMeteringSink);
                    // The device selectors are locked while attached, so they keep matching the
                    // registered sink until detach unlocks them.
                    this.willsDeviceTypeComboBox.Enabled = false;
                    this.willsDeviceIdNumericUpDown.Enabled = false;
                    this.willsAttachDetachButton.Text = "Detach";
                }
                else
                {
                    // Metering is stopped before the sink is unregistered; the meters are then
                    // zeroed so they do not keep showing the last reading.
                    this.rmsMeteringSink.StopMetering();
                    MeteringService.UnregisterMeteringSink(this.rmsMeteringSink);
                    this.willsMeter1.Value = 0.0;
                    this.willsMeter2.Value = 0.0;
                    this.willsMeter3.Value = 0.0;
                    this.willsMeter4.Value = 0.0;
                    this.willsDeviceTypeComboBox.Enabled = true;
                    this.willsDeviceIdNumericUpDown.Enabled = true;

                    this.rmsMeteringSink = null;
                    this.willsAttachDetachButton.Text = "Attach";
                }
            }

        }
        #endregion


        #region Auto repeat window.
        private void OnQueryRepeatingAnnouncementsButtonClicked(object sender, EventArgs e)
        {
            // The session credentials come from environment variables; if Connect fails, nothing
            // happens.
            VTPSession session = new VTPSession(IPAddress.Parse("10.21.13.81"), 8020, Environment.GetEnvironmentVariable("VTP_USER"), Environment.GetEnvironmentVariable("VTP_PASSWORD"));
            if (session.Connect())
            {
                this.RefreshAutoRepeatGridUsingVTPSession(session);
                session.Disconnect();
            }
        }

        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            VTPSession session = new VTPSession(IPAddress.Parse("10.21.13.81"), 8020, Environment.GetEnvironmentVariable("VTP_USER"), Environment.GetEnvironmentVariable("VTP_PASSWORD"));
            if (session.Connect())
            {
                uint idToDelete = 0;
                // With several rows selected, only the last row visited supplies the ID.
                foreach (int rh in this.autoRepeatGridView.GetSelectedRows())
                {
                    idToDelete = this.activeAutoRepeatMessages[rh].Id;
                }

                // An ID of 0 is taken as nothing to cancel, so no request or refresh is sent and
                // the session is only disconnected.
                if (idToDelete != 0)
                {
                    session.CancelRepeatingAnnouncement(idToDelete);
                    this.RefreshAutoRepeatGridUsingVTPSession(session);
                }

                session.Disconnect();
            }
        }

        private void cancelAllButton_Click(object sender, EventArgs e)
        {
            VTPSession session = new VTPSession(IPAddress.Parse("10.21.13.81"), 8020, Environment.GetEnvironmentVariable("VTP_USER"), Environment.GetEnvironmentVariable("VTP_PASSWORD"));
            if (session.Connect())
            {
                session.CancelAllRepeatingAnnouncements();
                this.RefreshAutoRepeatGridUsingVTPSession(session);
                session.Disconnect();
            }
        }

        private void RefreshAutoRepeatGridUsingVTPSession(VTPSession session)
        {
            // The same list object is both kept for row lookups and bound to the grid, so row
            // handles and list indexes refer to one collection.
            AutoRepeatMessageList messageList = session.QueryActiveAutoRepeatMessageList();
            activeAutoRepeatMessages = messageList.AutoRepeatMessages;
            this.autoRepeatGridControl.DataSource = messageList.AutoRepeatMessages;
            this.autoRepeatGridControl.RefreshDataSource();
            // The first row is selected only when the list is non-empty and nothing is selected
            // yet.
            if (messageList.AutoRepeatMessages.Count > 0 && this.autoRepeatGridView.SelectedRowsCount == 0)
            {
                autoRepeatGridView.SelectRow(0);
            }
        }


        private void OnAutoRepeatGridRowClicked(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only left clicks select the row; other buttons leave the selection alone.
            if (e.Button == MouseButtons.Left)
            {
                autoRepeatGridView.SelectRow(e.RowHandle);
            }
        }

        #endregion
    

        #region Infrastructure metering sink code
        private void button8_Click(object sender, EventArgs e)
        {
            // sink1Attached tracks registration, so each click flips sink1 between registered and
            // unregistered.
            if (this.sink1Attached)
            {
                MeteringService.UnregisterMeteringSink(sink1);
                sink1Attached = false;
            }
            else
            {
                MeteringService.RegisterMeteringSink(sink1);
                sink1Attached = true;
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Shifting left by one moves each mask bit up one place, e.g. 0x1 becomes 0x2; the top
            // bit is dropped, so 0x80000000 becomes 0. The value ChangeMeteringMask returns is
            // what gets reported to the service.
            uint newMask = sink1.ChangeMeteringMask(sink1.GetMeteringMask() << 1);
            MeteringService.MeteringMaskHasChangedForSink(sink1, newMask);
        }
        #endregion

        #region Winforms-generated code for this page.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
	}
}
