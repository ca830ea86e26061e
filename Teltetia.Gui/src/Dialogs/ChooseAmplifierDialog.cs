/*
 * Lets the user pick a second amplifier to pair with a given one for chassis failover. The
 * constructor takes the primary device and reads its World. It then fills a read-only,
 * single-row-select grid with every other device of the same DeviceType that the matching Manager
 * check accepts. OK is enabled only if at least one candidate was found. The caller reads
 * SelectedDevice once the dialog closes, and double-clicking a cell goes through the OK button.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Dialogs
{
    public partial class ChooseAmplifierDialog : BaseWindowView
    {
        /// <summary>
        /// Set from the primary's World in the constructor and read by PopulateGrid to get the full
        /// device lists; it stays null when the designer-only constructor is used.
        /// </summary>
        private World world = null;
        /// <summary>
        /// The candidates bound to the grid; its Count decides whether OK is enabled.
        /// </summary>
        private List<NetworkedAmplifierProcessor> dataSource = null;
        private NetworkedAmplifierProcessor primary = null;

        /// <summary>
        /// Empty ctor should only be used for designer.
        /// </summary>
        public ChooseAmplifierDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// primary must not be null, since its World is read at once. world and primary are
        /// assigned before PopulateGrid because it reads both. dataSource exists only after
        /// PopulateGrid, so the Count check must follow it.
        /// </summary>
        public ChooseAmplifierDialog(NetworkedAmplifierProcessor primary)
        {
            InitializeComponent();

            this.world = primary.World;
            this.primary = primary;
            PopulateGrid();

            this.dialogButtons1.ButtonOk.Enabled = this.dataSource.Count > 0;
        }

        public NetworkedAmplifierProcessor SelectedDevice
        {
            get
            {
                NetworkedAmplifierProcessor device = null;

                // CurrentRow is null when the grid has no rows, so an empty candidate list yields
                // null.
                if (this.mainGridView.CurrentRow != null)
                {
                    device = this.mainGridView.CurrentRow.DataBoundItem as NetworkedAmplifierProcessor;
                }
                return device;
            }
        }

        private void PopulateGrid()
        {
            // Turned off so only the three designer columns appear, each bound through its
            // DataPropertyName to Id, Name and Description.
            this.mainGridView.AutoGenerateColumns = false;

            this.dataSource = new List<NetworkedAmplifierProcessor>();
            List<NetworkedAmplifierProcessor> fullList = new List<NetworkedAmplifierProcessor>();

            //get full list of devices of the same type
            switch(this.primary.DeviceType)
            {
                case DeviceType.VA8600:
                    fullList.AddRange(this.world.VA8600s);
                    break;

                case DeviceType.VA8150CV:
                    fullList.AddRange(this.world.VA8150CVs);
                    break;

                case DeviceType.VA4300CV:
                    fullList.AddRange(this.world.VA4300CVs);
                    break;

                case DeviceType.VA2060:
                    fullList.AddRange(this.world.VA2060s);
                    break;

                case DeviceType.VA4030:
                    fullList.AddRange(this.world.VA4030s);
                    break;

                case DeviceType.VO4e:
                    fullList.AddRange(this.world.VO4es);
                    break;
            }

            // A DeviceType missing from the first switch leaves fullList empty. In that case no
            // candidates are shown and OK stays disabled.
            foreach (var device in fullList)
            {
                // The primary is compared by reference and skipped, so a device is never offered
                // as its own failover partner.
                if (device != this.primary)
                {
                    bool matched = false;
                    switch (this.primary.DeviceType)
                    {
                        case DeviceType.VA8150CV:
                            matched = Manager.VA8150CV.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VA8150CV, device as VA8150CV);
                            break;

                        case DeviceType.VA4300CV:
                            matched = Manager.VA4300CV.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VA4300CV, device as VA4300CV);
                            break;

                        case DeviceType.VA8600:
                            matched = Manager.VA8600.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VA8600, device as VA8600);
                            break;

                        case DeviceType.VA2060:
                            matched = Manager.VA2060.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VA2060, device as VA2060);
                            break;

                        case DeviceType.VA4030:
                            matched = Manager.VA4030.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VA4030, device as VA4030);
                            break;

                        case DeviceType.VO4e:
                            matched = Manager.VO4e.AreDevicesAbleToBeLinkedForChassisFailover(this.primary as VO4e, device as VO4e);
                            break;
                    }

                    if (matched)
                    {
                        this.dataSource.Add(device);
                    }
                }
            }

            this.mainGridView.DataSource = this.dataSource;
        }

        #region Events
        private void mainGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Routes a double-click through the OK button, so both paths share whatever OK does.
            this.dialogButtons1.ButtonOk.PerformClick();
        }
        #endregion
    }
}
