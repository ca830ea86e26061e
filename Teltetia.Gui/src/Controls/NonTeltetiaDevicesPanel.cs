/*
 * Edits the CobraNet transmitter and receiver slots of non-Teltetia devices in one World, working
 * on per-device objects built in OnLoad until ApplyChanges hands them to the world. The device
 * grid drives the two slot grids: selecting a device refills transmitterDataSource and
 * receiverDataSource with that device's own slot objects, so slot edits land on the device being
 * edited. A set of dictionaries keeps, for each source a slot may point at, how many enabled slots
 * use it. The assignment popups offer only sources with a count of zero, and the summary text
 * boxes show how many sources are still unused. GetBundleDetailsAssignableToNonTeltetiaDevices
 * must zero the counts before RefreshCobraNetBundleAssignmentDetails rebuilds them, while the edit
 * handlers move them one step at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Utils.Win;

using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Gui.Config;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using DevExpress.XtraEditors.Popup;
using DevExpress.Skins;

using static Teltetia.BusinessLayer.Managers.Manager;
using System.Linq;

using CobraNetBackgroundInput = Teltetia.Core.CobraNetBackgroundInput;

namespace Teltetia.Gui.Controls
{
    public partial class NonTeltetiaDevicesPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// The world being edited, set through World or, in OnLoad, defaulted to the first world of
        /// the universe. Source lookups, count seeding and ApplyChanges all read it, so it has to
        /// be set before the control loads if a particular world is wanted.
        /// </summary>
        private World world;

        /// <summary>
        /// The device objects the panel edits; the device grid is bound to this list and
        /// ApplyChanges gives these same objects to the world. Auto assignment pairs this list with
        /// the compiler's module list by index, so its order matters when that runs.
        /// </summary>
        private List<NonTeltetiaCobraNetDevice> deviceDataSource;
        /// <summary>
        /// Both lists hold the focused device's own slot objects rather than new ones, so a cell
        /// edit in a slot grid changes the device directly. PopulateTransmitterAndReceiverGrids
        /// clears and refills them whenever the device selection changes.
        /// </summary>
        private List<CobraNetTransmitter> transmitterDataSource;
        private List<CobraNetReceiver> receiverDataSource;
        /// <summary>
        /// Enum and description pairs built by PopulateComboBoxes. The EditValueChanging handlers
        /// search these to turn a chosen description back into its enum value, and they stay null
        /// until OnLoad runs outside design mode.
        /// </summary>
        private IList deviceTypeEnumList;
        private IList transmitterTypeEnumList;
        private IList receiverTypeEnumList;
        /// <summary>
        /// Produces, in OnLoad, the object the panel edits in place of each world device;
        /// ApplyChanges later replaces the world's device list with these objects.
        /// </summary>
        private Teltetia.BusinessLayer.Clipboard.CopyNonTeltetiaCobraNetDevice copyDevice;
        /// <summary>
        /// Run over each new device object's transmitter and receiver slots in OnLoad, after that
        /// object's World has been set to the panel's world.
        /// </summary>
        private CobraNetTransmitterResolver transmitterResolver;
        private CobraNetReceiverResolver receiverResolver;

        /// <summary>
        /// Back colour of a plain TextBox, captured in the constructor. A summary box goes back to
        /// it when its count of unused sources is zero, and turns salmon for any other count.
        /// </summary>
        private Color defaultTextBoxColor;
        /// <summary>
        /// Bundle number to VI8 device for each VI8 CobraNet bundle, replaced on each call to
        /// GetBundleDetailsAssignableToNonTeltetiaDevices. Being a SortedDictionary, it is walked
        /// in ascending bundle number during auto assignment.
        /// </summary>
        private SortedDictionary<ushort, VI8> vi8CobraNetBundleDeviceDetails;
        /// <summary>
        /// For each source a slot may point at, the number of enabled slots across all devices that
        /// use it; zero means the source is free, so the popups offer it and the summary box counts
        /// it as still to assign. Keys are only added by the two seeding methods. Because dict[key]
        /// += 1 reads the key first, it throws KeyNotFoundException for an absent key, so each
        /// counted assignment must refer to a key present here.
        /// </summary>
        private Dictionary<HardwareDevice, int> localCobraNetInputDeviceAssignedCountDetails;
        private Dictionary<CobraNetBackgroundInput, int> cobraNetBackgroundInputAssignedCountDetails;
        /// <summary>
        /// Keyed by VI8 bundle number rather than by device, the same keys as
        /// vi8CobraNetBundleDeviceDetails.
        /// </summary>
        private Dictionary<ushort, int> vi8CobraNetBundleAssignedCountDetails;
        private Dictionary<HardwareDevice, int> cobraNetOutputDeviceAssignedCountDetails;
        /// <summary>
        /// Transmitter and receiver bundle counts are kept apart over the same world bundles, so a
        /// bundle in use by a transmitter still counts as free for receivers, and the reverse.
        /// </summary>
        private Dictionary<NonTeltetiaBundle, int> nonTeltetiaBundleTransmitterAssignedCountDetails;
        private Dictionary<NonTeltetiaBundle, int> nonTeltetiaBundleReceiverAssignedCountDetails;

        #endregion

        #region Events

        /// <summary>
        /// Raised through OnChanging when a grid cell value starts to change and when a toolbar
        /// action alters the devices; the sender is the panel and the arguments are empty.
        /// </summary>
        public event EventHandler Changing;

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the World that will be edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return world; }
            // A null value is ignored and the previous world stays. Setting a world after load
            // does not reload the grids, because loading happens only in OnLoad.
            set { if (value != null) world = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddDevice
        {
            // False before the list exists and once it holds 100 devices; the new-device button
            // follows this through SetToolStripButtonStates.
            get { return deviceDataSource != null && this.deviceDataSource.Count < 100; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteDevice
        {
            // A negative focused row handle means no data row has focus, as in an empty grid, so
            // delete is disabled.
            get { return deviceGridView.FocusedRowHandle >= 0; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAutoAssign
        {
            // True once at least one device exists; with no devices there is nothing for the
            // compiler to assign to.
            get { return this.deviceDataSource.Count > 0; }
        }
        #endregion

        #region Initializations

        public NonTeltetiaDevicesPanel()
        {
            InitializeComponent();

            // A throwaway TextBox supplies the default text box back colour, used later to reset
            // the summary boxes.
            defaultTextBoxColor = new TextBox().BackColor;
            deviceDataSource = new List<NonTeltetiaCobraNetDevice>();
            transmitterDataSource = new List<CobraNetTransmitter>();
            receiverDataSource = new List<CobraNetReceiver>();
            copyDevice = new CopyNonTeltetiaCobraNetDevice();
            transmitterResolver = new CobraNetTransmitterResolver();
            receiverResolver = new CobraNetReceiverResolver();

            // Each grid is bound to its list once here; later code changes the lists in place and
            // calls RefreshDataSource instead of rebinding.
            deviceGrid.DataSource = deviceDataSource;
            transmitterGrid.DataSource = transmitterDataSource;
            receiverGrid.DataSource = receiverDataSource;

            // The count dictionaries start empty and get their keys in OnLoad, once a world is
            // known.
            localCobraNetInputDeviceAssignedCountDetails = new Dictionary<HardwareDevice, int>();
            cobraNetBackgroundInputAssignedCountDetails = new Dictionary<CobraNetBackgroundInput, int>();
            vi8CobraNetBundleAssignedCountDetails = new Dictionary<ushort, int>();
            nonTeltetiaBundleTransmitterAssignedCountDetails = new Dictionary<NonTeltetiaBundle, int>();
            cobraNetOutputDeviceAssignedCountDetails = new Dictionary<HardwareDevice, int>();
            nonTeltetiaBundleReceiverAssignedCountDetails = new Dictionary<NonTeltetiaBundle, int>();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In design mode no data is loaded and no images are set; only the designer layout
            // shows.
            if (!this.DesignMode)
            {
                PopulateComboBoxes();

                newDeviceButton.Image = ImageService.GetBitmap("new.bmp");
                deleteDeviceButton.Image = ImageService.GetBitmap("delete.bmp");
                autoAssignButton.Image = ImageService.GetBitmap("wizard.bmp");
                bundlesButton.Image = ImageService.GetBitmap("Options_16.png");

                // A World set before load takes priority. The fallback applies only when none was
                // set and the universe holds at least one world; with no world at all the grids
                // stay empty.
                if (world == null && Teltetia.BusinessLayer.Project.Universe.Worlds.Count > 0)
                {
                    // Default to fetching from the first World in the Universe.
                    world = Teltetia.BusinessLayer.Project.Universe.Worlds[0];
                }

                if (world != null)
                {
                    // Keys with zero counts must exist before the device assignments are counted
                    // below, or the count increments would find no key.
                    GetBundleDetailsAssignableToNonTeltetiaDevices();

                    // Get copies of all the NonTeltetiaDevices in the World.
                    foreach (NonTeltetiaCobraNetDevice currentDevice in world.NonTeltetiaDevices)
                    {
                        // Each device object receives the world and has its slots resolved before
                        // it joins the data source, so the grid never lists a device that is only
                        // partly prepared.
                        NonTeltetiaCobraNetDevice deviceCopy = copyDevice.Copy(currentDevice);
                        deviceCopy.World = world;
                        transmitterResolver.Resolve(deviceCopy.Transmitters, deviceCopy);
                        receiverResolver.Resolve(deviceCopy.Receivers, deviceCopy);
                        deviceDataSource.Add(deviceCopy);
                    }

                    if (deviceDataSource.Count > 0)
                    {
                        // Counting runs before the sort, which does not affect counts. The sort
                        // uses string.CompareTo on Name, which is culture-aware and compares
                        // character by character, so for example a name ending in 10 comes before
                        // one ending in 2.
                        RefreshCobraNetBundleAssignmentDetails();
                        deviceDataSource.Sort(delegate(NonTeltetiaCobraNetDevice x, NonTeltetiaCobraNetDevice y)
                        {
                            return x.Name.CompareTo(y.Name);
                        });

                        // Fills each slot's bundle number and channel count and each device's two
                        // totals, which the read-only grid columns display.
                        RefreshAllBundleChannelCounts();
                    }
                    else
                    {
                        // With no devices nothing is counted, so only the summary boxes are
                        // refreshed, and each of them shows its full number of sources as still to
                        // assign.
                        RefreshCobraNetBundlesDueToBeAssigned();
                    }
                }
            }
        }

        /// <summary>
        /// Gives focus to the first device row and selects it alone; the selection change then
        /// refills the slot grids, and the toolbar buttons are updated to match.
        /// </summary>
        public void FocusDeviceGridView()
        {
            deviceGridView.Focus();
            deviceGridView.FocusedRowHandle = 0;
            deviceGridView.ClearSelection();
            deviceGridView.SelectRow(deviceGridView.FocusedRowHandle);
            SetToolStripButtonStates();
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns the error messages, empty when everything passes. Open editors are closed first
        /// so text still being typed is committed and checked. The name loop stops at the first
        /// problem and adds at most one message: names A, empty, A give only the blank-name
        /// message, because the loop breaks at the second device. The three world-level rules run
        /// only when all names pass, and their messages are appended in the order transmitter,
        /// receiver, bundle.
        /// </summary>
        public List<string> PerformValidation()
        {
            List<string> errorMessageList = new List<string>();

            // Ensure any changes made to the grid cells are validated and committed here.
            deviceGridView.CloseEditor();
            transmitterGridView.CloseEditor();
            receiverGridView.CloseEditor();

            // Validate names.
            List<string> uniqueNameList = new List<string>();
            foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
            {
                if (String.IsNullOrEmpty(device.Name))
                {
                    errorMessageList.Add(Resources.IdNonTeltetiaDeviceNamesMustNotBeBlank);
                    break;
                }

                // List<string>.Contains uses exact, case-sensitive string equality, so names
                // differing only in letter case count as distinct.
                if (uniqueNameList.Contains(device.Name))
                {
                    errorMessageList.Add(Resources.IdAllNonTeltetiaDeviceNamesMustBeUnique);
                    break;
                }

                uniqueNameList.Add(device.Name);
            }

            if (errorMessageList.Count == 0)
            {
                errorMessageList.AddRange(ValidationRuleNonTeltetiaCobraNetDevices.ValidateTransmitterAssignmentInTheWorld(deviceDataSource));
                errorMessageList.AddRange(ValidationRuleNonTeltetiaCobraNetDevices.ValidateReceiverAssignmentsInTheWorld(deviceDataSource));
                errorMessageList.AddRange(ValidationRuleNonTeltetiaCobraNetDevices.ValidateNonTeltetiaBundleAssignmentsInTheWorld(world, deviceDataSource));
            }

            return errorMessageList;
        }

        #endregion

        #region Commit

        /// <summary>
        /// Does not validate; a caller wanting checked data calls PerformValidation before this.
        /// Afterwards it records the configuration change and executes UpdateCoreCommand.
        /// </summary>
        public void ApplyChanges()
        {
            // Clear followed by AddRange leaves the world holding exactly the panel's device
            // objects in the panel's current order, so devices deleted in the panel are gone from
            // the world.
            world.NonTeltetiaDevices.Clear();
            world.NonTeltetiaDevices.AddRange(deviceDataSource);

            ConfigServerService.ConfigChangeMade();
            new UpdateCoreCommand(null, true).Execute();
        }

        #endregion

        #region Automatic Assignment Methods

        /// <summary>
        /// Builds one candidate transmitter for each transmitter source and one candidate receiver
        /// for each receiver source, passes them with the devices to NetworkAudioResourceCompiler,
        /// and writes the result back into each device's existing slots. Candidates come from the
        /// dictionary keys, not from their counts, so sources already in use are offered again and
        /// the current assignments are overwritten.
        /// </summary>
        private void AutoAssignCobraNetBundles()
        {
            // Ensure any changes made to the grid cells are validated and committed here prior to 
            // performing auto assignment.
            deviceGridView.CloseEditor();
            transmitterGridView.CloseEditor();
            receiverGridView.CloseEditor();

            // The question is asked only when some slot already has a type; if the user declines,
            // nothing is changed. With every slot set to None the method goes straight on.
            if (DoesAnyTransmitterOrReceiverAssignmentExist() && !MessageService.AskQuestion(Resources.IdAutoAssignNonTeltetiaDevicesQuestion, Resources.IdAutoAssignNonTeltetiaDevicesCaption))
            {
                return;
            }

            // Re-reads the sources from the world and zeroes each count; they stay zero until the
            // write-back is recounted at the end of this method.
            GetBundleDetailsAssignableToNonTeltetiaDevices();

            // Setup data containers for the network audio resource compiler. 
            // The data container(s) are sorted sequentually in priority order. The order in which
            // the transmitters or receivers are added to the container determine the order of 
            // execution of the various automatic assignment strategies by the network audio resource compiler.

            // First strategy containing highest priority assignments.
            List<CobraNetTransmitter> transmitterList = new List<CobraNetTransmitter>();
            List<CobraNetReceiver> receiverList;

            // Candidates are added strategy by strategy: local inputs, then background inputs,
            // then VI8 bundles, then Non-Teltetia bundles. The order of these loops is the order the
            // compiler works through them, so reordering the loops changes which sources win when
            // slots run out.
            foreach (KeyValuePair<HardwareDevice, int> masterInputTransmitter in localCobraNetInputDeviceAssignedCountDetails)
            {
                // Each candidate is enabled, and its ChannelCount is computed by the manager from
                // its assignment before it is added to the list.
                TransmitterForLocalCobraNetInput transmitterAssignment = new TransmitterForLocalCobraNetInput(masterInputTransmitter.Key);
                CobraNetTransmitter compilerTransmitter = new CobraNetTransmitter();
                compilerTransmitter.Enabled = true;
                compilerTransmitter.Type = CobraNetTransmitterType.LocalCobraNetInput;
                compilerTransmitter.Assignment = transmitterAssignment;
                compilerTransmitter.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(compilerTransmitter); 
                transmitterList.Add(compilerTransmitter);
            }

            foreach (KeyValuePair<CobraNetBackgroundInput, int> backgroundInputTransmitter in cobraNetBackgroundInputAssignedCountDetails)
            {
                TransmitterForCobraNetBackgroundInput transmitterAssignment = new TransmitterForCobraNetBackgroundInput(backgroundInputTransmitter.Key);
                CobraNetTransmitter compilerTransmitter = new CobraNetTransmitter();
                compilerTransmitter.Enabled = true;
                compilerTransmitter.Type = CobraNetTransmitterType.CobraNetBackgroundInput;
                compilerTransmitter.Assignment = transmitterAssignment;
                compilerTransmitter.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(compilerTransmitter);
                transmitterList.Add(compilerTransmitter);
            }

            // Keys here are VI8 bundle numbers; each is turned into a bundle index on its VI8
            // device before the assignment is built.
            foreach (KeyValuePair<ushort, VI8> vi8CobraNetTransmitter in vi8CobraNetBundleDeviceDetails)
            {
                // Ensure we use the correct device if the number of paging zones available
                // for assignment have been doubled.
                byte bundleIndex = 0;
                VI8 pagingDevice = vi8CobraNetTransmitter.Value;

                if (!Core.VI8.GetCobraNetBundleIndexFromBundleNumber(pagingDevice, vi8CobraNetTransmitter.Key, out bundleIndex))
                {
                    // This shouldn't really occur ...
                    pagingDevice = null;
                }

                TransmitterForVI8CobraNetInput transmitterAssignment = new TransmitterForVI8CobraNetInput(bundleIndex, pagingDevice); 
                CobraNetTransmitter compilerTransmitter = new CobraNetTransmitter();
                compilerTransmitter.Enabled = true;
                compilerTransmitter.Type = CobraNetTransmitterType.VI8CobraNetInput;
                compilerTransmitter.Assignment = transmitterAssignment;
                compilerTransmitter.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(compilerTransmitter);
                transmitterList.Add(compilerTransmitter);
            }

            foreach (KeyValuePair<NonTeltetiaBundle, int> nonTeltetiaBundleTransmitter in nonTeltetiaBundleTransmitterAssignedCountDetails)
            {
                TransmitterForNonTeltetiaBundle transmitterAssignment = new TransmitterForNonTeltetiaBundle(nonTeltetiaBundleTransmitter.Key);
                CobraNetTransmitter compilerTransmitter = new CobraNetTransmitter();
                compilerTransmitter.Enabled = true;
                compilerTransmitter.Type = CobraNetTransmitterType.NonTeltetiaBundle;
                compilerTransmitter.Assignment = transmitterAssignment;
                compilerTransmitter.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(compilerTransmitter);
                transmitterList.Add(compilerTransmitter);
            }

            receiverList = new List<CobraNetReceiver>();

            // Receiver candidates follow the same pattern: output devices first, then receiver
            // bundles, each enabled and with its channel count filled in.
            foreach (KeyValuePair<HardwareDevice, int> masterOutputReceiver in cobraNetOutputDeviceAssignedCountDetails)
            {
                ReceiverForCobraNetOutput receiverAssignment = new ReceiverForCobraNetOutput(masterOutputReceiver.Key);
                CobraNetReceiver compilerReceiver = new CobraNetReceiver();
                compilerReceiver.Enabled = true;
                compilerReceiver.Type = CobraNetReceiverType.CobraNetOutput;
                compilerReceiver.Assignment = receiverAssignment;
                compilerReceiver.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(compilerReceiver); 
                receiverList.Add(compilerReceiver);
            }

            foreach (KeyValuePair<NonTeltetiaBundle, int> nonTeltetiaBundleReceiver in nonTeltetiaBundleReceiverAssignedCountDetails)
            {
                ReceiverForNonTeltetiaBundle receiverAssignment = new ReceiverForNonTeltetiaBundle(nonTeltetiaBundleReceiver.Key);
                CobraNetReceiver compilerReceiver = new CobraNetReceiver();
                compilerReceiver.Enabled = true;
                compilerReceiver.Type = CobraNetReceiverType.NonTeltetiaBundle;
                compilerReceiver.Assignment = receiverAssignment;
                compilerReceiver.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(compilerReceiver);
                receiverList.Add(compilerReceiver);
            }

            // Now call the compiler to allocate the transmitters / receivers.
            List<NonTeltetiaDeviceCobraNetModule> moduleList = NetworkAudioResourceCompiler.GenerateAutomaticBundleAssignmentsForNonTeltetiaDevices(deviceDataSource, transmitterList, receiverList);

            // Assign back into Teltetia device model.
            for (int i = 0; i < moduleList.Count; i++)
            {
                // Module i is taken as the result for deviceDataSource[i]. The loop runs over the
                // modules, so a device with no matching module keeps its slots as they were.
                NonTeltetiaCobraNetDevice device = deviceDataSource[i];
                NonTeltetiaDeviceCobraNetModule module = moduleList[i];

                // Both lists are sorted with the manager's comparers before copying, so the slot
                // order on the device follows that comparison rather than the compiler's output
                // order.
                module.Transmitters.Sort(new Comparison<CobraNetTransmitter>(Teltetia.BusinessLayer.Managers.NonTeltetiaCobraNetDeviceManager.CompareCobraNetTransmitter));
                module.Receivers.Sort(new Comparison<CobraNetReceiver>(Teltetia.BusinessLayer.Managers.NonTeltetiaCobraNetDeviceManager.CompareCobraNetReceiver));

                // Slots are written by position: slot j takes module entry j. A device with 8
                // transmitter slots and 3 module entries takes entries 0 to 2, and slots 3 to 7
                // become disabled, of type None, with an empty assignment. Module entries beyond
                // the slot count are dropped.
                for (int j = 0; j < device.Transmitters.Count; j++)
                {
                    CobraNetTransmitter transmitter = device.Transmitters[j];

                    if (module.Transmitters.Count > j)
                    {
                        // Update transmitter
                        CobraNetTransmitter compilerTransmitter = module.Transmitters[j];
                        transmitter.Enabled = compilerTransmitter.Enabled;
                        transmitter.Type = compilerTransmitter.Type;
                        // Only Enabled, Type and Assignment are copied; the slot's BundleNumber
                        // and ChannelCount are brought up to date by RefreshAllBundleChannelCounts
                        // afterwards.
                        transmitter.Assignment = compilerTransmitter.Assignment;
                    }
                    else
                    {
                        // Clear transmitter.
                        transmitter.Enabled = false;
                        transmitter.Type = CobraNetTransmitterType.None;
                        transmitter.Assignment = new TransmitterAssignmentBase();
                    }
                }

                for (int j = 0; j < device.Receivers.Count; j++)
                {
                    CobraNetReceiver receiver = device.Receivers[j];

                    if (module.Receivers.Count > j)
                    {
                        // Update receiver
                        CobraNetReceiver compilerReceiver = module.Receivers[j];
                        receiver.Enabled = compilerReceiver.Enabled;
                        receiver.Type = compilerReceiver.Type;
                        receiver.Assignment = compilerReceiver.Assignment;
                    }
                    else
                    {
                        // Clear receiver.
                        receiver.Enabled = false;
                        receiver.Type = CobraNetReceiverType.None;
                        receiver.Assignment = new ReceiverAssignmentBase();
                    }
                }
            }

            // The counts were zeroed before the compiler ran, so this recount covers exactly the
            // new assignments. Bundle info, device totals, focus and the Changing event follow.
            RefreshCobraNetBundleAssignmentDetails();
            RefreshAllBundleChannelCounts();
            FocusDeviceGridView();
            OnChanging();
        }

        /// <summary>
        /// For each kind of source, counts the keys whose value is zero, that is, sources no
        /// enabled slot uses, and shows that number in its text box. Three local input devices with
        /// counts 1, 0 and 0 show 2.
        /// </summary>
        private void RefreshCobraNetBundlesDueToBeAssigned()
        {
            int localInputCount = 0;
            foreach (KeyValuePair<HardwareDevice, int> details in localCobraNetInputDeviceAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    localInputCount++;
                }
            }
            localInputTextBox.Text = localInputCount.ToString();

            int backgroundInputCount = 0;
            foreach (KeyValuePair<CobraNetBackgroundInput, int> details in cobraNetBackgroundInputAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    backgroundInputCount++;
                }
            }
            backgroundInputTextBox.Text = backgroundInputCount.ToString();

            int vi8InputCount = 0;
            foreach (KeyValuePair<ushort, int> details in vi8CobraNetBundleAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    vi8InputCount++;
                }
            }
            vi8InputTextBox.Text = vi8InputCount.ToString();

            int cobraNetOutputCount = 0;
            foreach (KeyValuePair<HardwareDevice, int> details in cobraNetOutputDeviceAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    cobraNetOutputCount++;
                }
            }
            cobraNetOutputTextBox.Text = cobraNetOutputCount.ToString();

            int bundleTxCount = 0;
            foreach (KeyValuePair<NonTeltetiaBundle, int> details in nonTeltetiaBundleTransmitterAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    bundleTxCount++;
                }
            }
            bundleTxTextBox.Text = bundleTxCount.ToString();

            int bundleRxCount = 0;
            foreach (KeyValuePair<NonTeltetiaBundle, int> details in nonTeltetiaBundleReceiverAssignedCountDetails)
            {
                if (details.Value == 0)
                {
                    bundleRxCount++;
                }
            }
            bundleRxTextBox.Text = bundleRxCount.ToString();

            // Any non-zero number paints its box salmon to flag sources still waiting for a slot;
            // zero restores the captured default colour.
            localInputTextBox.BackColor = localInputCount == 0 ? defaultTextBoxColor : Color.Salmon;
            backgroundInputTextBox.BackColor = backgroundInputCount == 0 ? defaultTextBoxColor : Color.Salmon;
            vi8InputTextBox.BackColor = vi8InputCount == 0 ? defaultTextBoxColor : Color.Salmon;
            bundleTxTextBox.BackColor = bundleTxCount == 0 ? defaultTextBoxColor : Color.Salmon;
            cobraNetOutputTextBox.BackColor = cobraNetOutputCount == 0 ? defaultTextBoxColor : Color.Salmon;
            bundleRxTextBox.BackColor = bundleRxCount == 0 ? defaultTextBoxColor : Color.Salmon;
        }

        /// <summary>
        /// True as soon as any slot of any device has a type other than None, even a disabled slot
        /// or one with an empty assignment. Only auto assignment calls it, to decide whether to ask
        /// before overwriting.
        /// </summary>
        private bool DoesAnyTransmitterOrReceiverAssignmentExist()
        {
            foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
            {
                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    if (transmitter.Type != CobraNetTransmitterType.None)
                    {
                        return true;
                    }
                }

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    if (receiver.Type != CobraNetReceiverType.None)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Assignment Details

        /// <summary>
        /// Adjusts one count after a receiver's Enabled flag has flipped. The flag is read after
        /// the change, so an enabled slot adds one to its source and a disabled one removes one:
        /// unticking a receiver on output device D takes D from 1 to 0 and makes D free in the
        /// popups again. Other types, or an assignment without a device or bundle, change no count,
        /// but the summary boxes are still refreshed.
        /// </summary>
        private void RefreshReceiverCobraNetBundleAssignmentDetails(CobraNetReceiver receiver)
        {
            if (receiver.Type == CobraNetReceiverType.CobraNetOutput)
            {
                ReceiverForCobraNetOutput assignment = receiver.Assignment as ReceiverForCobraNetOutput;

                if (assignment != null && assignment.Device != null)
                {
                    if (receiver.Enabled)
                    {
                        cobraNetOutputDeviceAssignedCountDetails[assignment.Device] += 1;
                    }
                    else
                    {
                        cobraNetOutputDeviceAssignedCountDetails[assignment.Device] -= 1;
                    }
                }
            }
            else if (receiver.Type == CobraNetReceiverType.NonTeltetiaBundle)
            {
                ReceiverForNonTeltetiaBundle assignment = receiver.Assignment as ReceiverForNonTeltetiaBundle;

                if (assignment != null && assignment.Bundle != null)
                {
                    if (receiver.Enabled)
                    {
                        nonTeltetiaBundleReceiverAssignedCountDetails[assignment.Bundle] += 1;
                    }
                    else
                    {
                        nonTeltetiaBundleReceiverAssignedCountDetails[assignment.Bundle] -= 1;
                    }
                }
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// Moves one use from the old assignment's source to the new one within a single receiver
        /// type. Either side may be null or of another assignment class; the as cast then yields
        /// null and that side is skipped. Changing a receiver from bundle 3 to bundle 5 lowers
        /// bundle 3 by one and raises bundle 5 by one. Enabled is not read here;
        /// OnGridViewShowingEditor only opens these editors on enabled slots.
        /// </summary>
        private void RefreshReceiverCobraNetBundleAssignmentDetails(CobraNetReceiverType type, ReceiverAssignmentBase oldAssignment, ReceiverAssignmentBase newAssignment)
        {
            if (type == CobraNetReceiverType.CobraNetOutput)
            {
                ReceiverForCobraNetOutput assignment = oldAssignment as ReceiverForCobraNetOutput;

                if (assignment != null && assignment.Device != null)
                {
                    cobraNetOutputDeviceAssignedCountDetails[assignment.Device] -= 1;
                }

                assignment = newAssignment as ReceiverForCobraNetOutput;

                if (assignment != null && assignment.Device != null)
                {
                    cobraNetOutputDeviceAssignedCountDetails[assignment.Device] += 1;
                }
            }
            else if (type == CobraNetReceiverType.NonTeltetiaBundle)
            {
                ReceiverForNonTeltetiaBundle assignment = oldAssignment as ReceiverForNonTeltetiaBundle;

                if (assignment != null && assignment.Bundle != null)
                {
                    nonTeltetiaBundleReceiverAssignedCountDetails[assignment.Bundle] -= 1;
                }

                assignment = newAssignment as ReceiverForNonTeltetiaBundle;

                if (assignment != null && assignment.Bundle != null)
                {
                    nonTeltetiaBundleReceiverAssignedCountDetails[assignment.Bundle] += 1;
                }
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// Transmitter counterpart of the flag-based receiver method, over four source kinds. A VI8
        /// assignment is null-checked through its Device but counted under its Bundle value, which
        /// therefore has to be a key of vi8CobraNetBundleAssignedCountDetails.
        /// </summary>
        private void RefreshTransmitterCobraNetBundleAssignmentDetails(CobraNetTransmitter transmitter)
        {
            switch (transmitter.Type)
            {
                case CobraNetTransmitterType.LocalCobraNetInput:
                    TransmitterForLocalCobraNetInput localAssignment = transmitter.Assignment as TransmitterForLocalCobraNetInput;

                    if (localAssignment != null && localAssignment.Device != null)
                    {
                        if (transmitter.Enabled)
                        {
                            localCobraNetInputDeviceAssignedCountDetails[localAssignment.Device] += 1;
                        }
                        else
                        {
                            localCobraNetInputDeviceAssignedCountDetails[localAssignment.Device] -= 1;
                        }
                    }
                    break;

                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    TransmitterForCobraNetBackgroundInput backgroundAssignment = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;

                    if (backgroundAssignment != null && backgroundAssignment.BackgroundInput != null)
                    {
                        if (transmitter.Enabled)
                        {
                            cobraNetBackgroundInputAssignedCountDetails[backgroundAssignment.BackgroundInput] += 1;
                        }
                        else
                        {
                            cobraNetBackgroundInputAssignedCountDetails[backgroundAssignment.BackgroundInput] -= 1;
                        }
                    }
                    break;

                case CobraNetTransmitterType.VI8CobraNetInput:
                    TransmitterForVI8CobraNetInput vi8Assignment = transmitter.Assignment as TransmitterForVI8CobraNetInput;

                    if (vi8Assignment != null && vi8Assignment.Device != null)
                    {
                        if (transmitter.Enabled)
                        {
                            vi8CobraNetBundleAssignedCountDetails[vi8Assignment.Bundle] += 1;
                        }
                        else
                        {
                            vi8CobraNetBundleAssignedCountDetails[vi8Assignment.Bundle] -= 1;
                        }
                    }
                    break;

                case CobraNetTransmitterType.NonTeltetiaBundle:
                    TransmitterForNonTeltetiaBundle bundleAssignment = transmitter.Assignment as TransmitterForNonTeltetiaBundle;

                    if (bundleAssignment != null && bundleAssignment.Bundle != null)
                    {
                        if (transmitter.Enabled)
                        {
                            nonTeltetiaBundleTransmitterAssignedCountDetails[bundleAssignment.Bundle] += 1;
                        }
                        else
                        {
                            nonTeltetiaBundleTransmitterAssignedCountDetails[bundleAssignment.Bundle] -= 1;
                        }
                    }
                    break;
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// Transmitter counterpart of the old-to-new receiver method. The type is passed in because
        /// callers use it mid-edit: the type-changing handler passes the slot's old type with a
        /// null new assignment, which only releases the old source.
        /// </summary>
        private void RefreshTransmitterCobraNetBundleAssignmentDetails(CobraNetTransmitterType type, TransmitterAssignmentBase oldAssignment, TransmitterAssignmentBase newAssignment)
        {
            switch (type)
            {
                case CobraNetTransmitterType.LocalCobraNetInput:
                    TransmitterForLocalCobraNetInput localAssignment = oldAssignment as TransmitterForLocalCobraNetInput;

                    if (localAssignment != null && localAssignment.Device != null)
                    {
                        localCobraNetInputDeviceAssignedCountDetails[localAssignment.Device] -= 1;
                    }

                    localAssignment = newAssignment as TransmitterForLocalCobraNetInput;

                    if (localAssignment != null && localAssignment.Device != null)
                    {
                        localCobraNetInputDeviceAssignedCountDetails[localAssignment.Device] += 1;
                    }
                    break;

                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    TransmitterForCobraNetBackgroundInput backgroundAssignment = oldAssignment as TransmitterForCobraNetBackgroundInput;

                    if (backgroundAssignment != null && backgroundAssignment.BackgroundInput != null)
                    {
                        cobraNetBackgroundInputAssignedCountDetails[backgroundAssignment.BackgroundInput] -= 1;
                    }

                    backgroundAssignment = newAssignment as TransmitterForCobraNetBackgroundInput;

                    if (backgroundAssignment != null && backgroundAssignment.BackgroundInput != null)
                    {
                        cobraNetBackgroundInputAssignedCountDetails[backgroundAssignment.BackgroundInput] += 1;
                    }
                    break;

                case CobraNetTransmitterType.VI8CobraNetInput:
                    TransmitterForVI8CobraNetInput vi8Assignment = oldAssignment as TransmitterForVI8CobraNetInput;

                    if (vi8Assignment != null && vi8Assignment.Device != null)
                    {
                        vi8CobraNetBundleAssignedCountDetails[vi8Assignment.Bundle] -= 1;
                    }

                    vi8Assignment = newAssignment as TransmitterForVI8CobraNetInput;

                    if (vi8Assignment != null && vi8Assignment.Device != null)
                    {
                        vi8CobraNetBundleAssignedCountDetails[vi8Assignment.Bundle] += 1;
                    }
                    break;

                case CobraNetTransmitterType.NonTeltetiaBundle:
                    TransmitterForNonTeltetiaBundle bundleAssignment = oldAssignment as TransmitterForNonTeltetiaBundle;

                    if (bundleAssignment != null && bundleAssignment.Bundle != null)
                    {
                        nonTeltetiaBundleTransmitterAssignedCountDetails[bundleAssignment.Bundle] -= 1;
                    }

                    bundleAssignment = newAssignment as TransmitterForNonTeltetiaBundle;

                    if (bundleAssignment != null && bundleAssignment.Bundle != null)
                    {
                        nonTeltetiaBundleTransmitterAssignedCountDetails[bundleAssignment.Bundle] += 1;
                    }
                    break;
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// The bundles dialog edits world.NonTeltetiaBundles, so existing assignments may refer to
        /// bundle objects that are no longer the world's keys. The bundle counts are reset to zero
        /// here. Each assignment is then re-resolved by bundle number, and counted again if it is
        /// enabled. An assignment whose bundle number no longer exists ends up with a null Bundle
        /// and is not counted.
        /// </summary>
        private void UpdateNonTeltetiaBundleReferences()
        {
            // Only the two bundle dictionaries are re-seeded here; the local input, background
            // input, VI8 and output counts are left as they were.
            GetNonTeltetiaBundleDetails();

            foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
            {
                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    if (transmitter.Type == CobraNetTransmitterType.NonTeltetiaBundle)
                    {
                        TransmitterForNonTeltetiaBundle assignment = transmitter.Assignment as TransmitterForNonTeltetiaBundle;

                        if (assignment != null && assignment.Bundle != null)
                        {
                            // The lookup goes through the device's World, which OnLoad and the
                            // new-device handler set to the panel's world.
                            assignment.Bundle = device.World.FindNonTeltetiaBundleByBundleNumber(assignment.Bundle.BundleNumber);

                            if (assignment.Bundle != null && transmitter.Enabled)
                            {
                                nonTeltetiaBundleTransmitterAssignedCountDetails[assignment.Bundle] += 1;
                            }
                        }
                    }
                }

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    if (receiver.Type == CobraNetReceiverType.NonTeltetiaBundle)
                    {
                        ReceiverForNonTeltetiaBundle assignment = receiver.Assignment as ReceiverForNonTeltetiaBundle;

                        if (assignment != null && assignment.Bundle != null)
                        {
                            assignment.Bundle = device.World.FindNonTeltetiaBundleByBundleNumber(assignment.Bundle.BundleNumber);

                            if (assignment.Bundle != null && receiver.Enabled)
                            {
                                nonTeltetiaBundleReceiverAssignedCountDetails[assignment.Bundle] += 1;
                            }
                        }
                    }
                }
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// This only increments and never resets. Every caller must zero the counts first, through
        /// GetBundleDetailsAssignableToNonTeltetiaDevices, or counts are added twice. Disabled slots
        /// are skipped, so only enabled slots hold a source.
        /// </summary>
        private void RefreshCobraNetBundleAssignmentDetails()
        {
            foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
            {
                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    if (!transmitter.Enabled)
                    {
                        continue;
                    }

                    switch (transmitter.Type)
                    {
                        case CobraNetTransmitterType.LocalCobraNetInput:
                            TransmitterForLocalCobraNetInput localAssignment = transmitter.Assignment as TransmitterForLocalCobraNetInput;

                            if (localAssignment != null && localAssignment.Device != null)
                            {
                                localCobraNetInputDeviceAssignedCountDetails[localAssignment.Device] += 1;
                            }
                            break;

                        case CobraNetTransmitterType.CobraNetBackgroundInput:
                            TransmitterForCobraNetBackgroundInput backgroundAssignment = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;

                            if (backgroundAssignment != null && backgroundAssignment.BackgroundInput != null)
                            {
                                cobraNetBackgroundInputAssignedCountDetails[backgroundAssignment.BackgroundInput] += 1;
                            }
                            break;

                        case CobraNetTransmitterType.VI8CobraNetInput:
                            TransmitterForVI8CobraNetInput vi8Assignment = transmitter.Assignment as TransmitterForVI8CobraNetInput;

                            if (vi8Assignment != null && vi8Assignment.Device != null)
                            {
                                vi8CobraNetBundleAssignedCountDetails[vi8Assignment.Bundle] += 1;
                            }
                            break;

                        case CobraNetTransmitterType.NonTeltetiaBundle:
                            TransmitterForNonTeltetiaBundle bundleAssignment = transmitter.Assignment as TransmitterForNonTeltetiaBundle;

                            if (bundleAssignment != null && bundleAssignment.Bundle != null)
                            {
                                nonTeltetiaBundleTransmitterAssignedCountDetails[bundleAssignment.Bundle] += 1;
                            }
                            break;
                    }
                }

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    if (!receiver.Enabled)
                    {
                        continue;
                    }

                    if (receiver.Type == CobraNetReceiverType.CobraNetOutput)
                    {
                        ReceiverForCobraNetOutput outputAssignment = receiver.Assignment as ReceiverForCobraNetOutput;

                        if (outputAssignment != null && outputAssignment.Device != null)
                        {
                            cobraNetOutputDeviceAssignedCountDetails[outputAssignment.Device] += 1;
                        }
                    }
                    else if (receiver.Type == CobraNetReceiverType.NonTeltetiaBundle)
                    {
                        ReceiverForNonTeltetiaBundle bundleAssignment = receiver.Assignment as ReceiverForNonTeltetiaBundle;

                        if (bundleAssignment != null && bundleAssignment.Bundle != null)
                        {
                            nonTeltetiaBundleReceiverAssignedCountDetails[bundleAssignment.Bundle] += 1;
                        }
                    }
                }
            }

            RefreshCobraNetBundlesDueToBeAssigned();
        }

        /// <summary>
        /// Re-seeds all six count dictionaries from the world with every source at zero, discarding
        /// the old counts, so RefreshCobraNetBundleAssignmentDetails has to follow whenever slots
        /// hold assignments. Local input and output devices are sorted by their ToString text, and
        /// bundles by CompareNonTeltetiaBundles, before their keys are added, so keys are inserted
        /// in that order.
        /// </summary>
        private void GetBundleDetailsAssignableToNonTeltetiaDevices()
        {
            localCobraNetInputDeviceAssignedCountDetails.Clear();
            List<HardwareDevice> localInputDevices = NonTeltetiaCobraNetDeviceManager.GetLocalCobraNetInputEnabledOutputDevices(world);
            localInputDevices.Sort(delegate(HardwareDevice x, HardwareDevice y)
            {
                return x.ToString().CompareTo(y.ToString());
            });

            foreach (HardwareDevice device in localInputDevices)
            {
                localCobraNetInputDeviceAssignedCountDetails[device] = 0;
            }

            cobraNetBackgroundInputAssignedCountDetails.Clear();
            foreach (CobraNetBackgroundInput backgroundInput in world.CobraNetBackgroundInputs)
            {
                cobraNetBackgroundInputAssignedCountDetails[backgroundInput] = 0;
            }

            // Replaced with a fresh map on each call; its keys seed the VI8 counts just below.
            vi8CobraNetBundleDeviceDetails = Teltetia.BusinessLayer.Managers.VI8Manager.GetAssignedCobraNetBundles(world);
            vi8CobraNetBundleAssignedCountDetails.Clear();
            foreach (KeyValuePair<ushort, VI8> details in vi8CobraNetBundleDeviceDetails)
            {
                vi8CobraNetBundleAssignedCountDetails[details.Key] = 0;
            }

            cobraNetOutputDeviceAssignedCountDetails.Clear();
            List<HardwareDevice> outputDevices = NonTeltetiaCobraNetDeviceManager.GetCobraNetOutputEnabledDevices(world);
            outputDevices.Sort(delegate(HardwareDevice x, HardwareDevice y)
            {
                return x.ToString().CompareTo(y.ToString());
            });

            foreach (HardwareDevice device in outputDevices)
            {
                cobraNetOutputDeviceAssignedCountDetails[device] = 0;
            }

            GetNonTeltetiaBundleDetails();
        }

        /// <summary>
        /// Each bundle dictionary is filled from its own sorted copy of world.NonTeltetiaBundles,
        /// so the world's own list is not reordered by the sort.
        /// </summary>
        private void GetNonTeltetiaBundleDetails()
        {
            nonTeltetiaBundleTransmitterAssignedCountDetails.Clear();
            List<NonTeltetiaBundle> transmitterBundles = new List<NonTeltetiaBundle>(world.NonTeltetiaBundles);
            transmitterBundles.Sort(new Comparison<NonTeltetiaBundle>(CompareNonTeltetiaBundles));

            foreach (NonTeltetiaBundle bundle in transmitterBundles)
            {
                nonTeltetiaBundleTransmitterAssignedCountDetails[bundle] = 0;
            }

            nonTeltetiaBundleReceiverAssignedCountDetails.Clear();
            List<NonTeltetiaBundle> receiverBundles = new List<NonTeltetiaBundle>(world.NonTeltetiaBundles);
            receiverBundles.Sort(new Comparison<NonTeltetiaBundle>(CompareNonTeltetiaBundles));

            foreach (NonTeltetiaBundle bundle in receiverBundles)
            {
                nonTeltetiaBundleReceiverAssignedCountDetails[bundle] = 0;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The type lists keep enum/description pairs. The EditValueChanging handlers use them to
        /// turn the chosen description string back into the enum value. The Teltetia type is left out
        /// of both slot combos, so it cannot be chosen in this panel.
        /// </summary>
        private void PopulateComboBoxes()
        {
            // Only the description strings go into the combo items; the full pairs stay in the
            // list for the mapping back to enum values.
            deviceTypeEnumList = EnumHelper.ToList(typeof(NonTeltetiaCobraNetDeviceType));
            deviceTypeComboBox.Items.Clear();
            foreach (KeyValuePair<Enum, string> keyValuePair in deviceTypeEnumList)
            {
                deviceTypeComboBox.Items.Add(keyValuePair.Value);
            }

            transmitterTypeEnumList = EnumHelper.ToList(typeof(CobraNetTransmitterType));
            txTypeComboBox.Items.Clear();
            foreach (KeyValuePair<Enum, string> keyValuePair in transmitterTypeEnumList)
            {
                // Dummy is kept out of the combo items but stays in transmitterTypeEnumList, so
                // the changing handler's lookup still contains it.
                if ((CobraNetTransmitterType)keyValuePair.Key != CobraNetTransmitterType.Dummy)
                {
                    txTypeComboBox.Items.Add(keyValuePair.Value);
                }
            }

            receiverTypeEnumList = EnumHelper.ToList(typeof(CobraNetReceiverType));
            rxTypeComboBox.Items.Clear();
            foreach (KeyValuePair<Enum, string> keyValuePair in receiverTypeEnumList)
            {
                if ((CobraNetReceiverType)keyValuePair.Key != CobraNetReceiverType.Dummy)
                {
                    rxTypeComboBox.Items.Add(keyValuePair.Value);
                }
            }
        }

        /// <summary>
        /// Shows the focused device's slots: both lists are refilled with that device's own slot
        /// objects, and the first row of each non-empty grid is focused, selected and scrolled into
        /// view. When no device row is focused, the as cast gives null and both grids end up empty.
        /// </summary>
        private void PopulateTransmitterAndReceiverGrids()
        {
            transmitterDataSource.Clear();
            receiverDataSource.Clear();

            NonTeltetiaCobraNetDevice device = deviceGridView.GetFocusedRow() as NonTeltetiaCobraNetDevice;

            if (device != null)
            {
                transmitterDataSource.AddRange(device.Transmitters);
                receiverDataSource.AddRange(device.Receivers);
            }

            transmitterGrid.RefreshDataSource();
            receiverGrid.RefreshDataSource();

            if (transmitterDataSource.Count > 0)
            {
                transmitterGridView.FocusedRowHandle = 0;
                transmitterGridView.SelectRow(0);
                transmitterGridView.MakeRowVisible(0);
            }

            if (receiverDataSource.Count > 0)
            {
                receiverGridView.FocusedRowHandle = 0;
                receiverGridView.SelectRow(0);
                receiverGridView.MakeRowVisible(0);
            }
        }

        /// <summary>
        /// Recomputes the bundle number and channel count of every slot, then each device's totals.
        /// Each helper calls RefreshDataSource itself, so a full pass refreshes the grids once per
        /// slot and once per device total.
        /// </summary>
        private void RefreshAllBundleChannelCounts()
        {
            foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
            {
                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    RefreshTransmitterBundleInfo(transmitter);
                }

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    RefreshReceiverBundleInfo(receiver);
                }

                RefreshDeviceTransmitChannelCount(device);
                RefreshDeviceReceiveChannelCount(device);
            }
        }

        /// <summary>
        /// Sums ChannelCount over enabled slots only: enabled slots of 8, 8 and 4 channels plus a
        /// disabled 8-channel slot give 20. It reads the ChannelCount already stored on each slot,
        /// so RefreshTransmitterBundleInfo has to run first for a slot whose assignment changed.
        /// </summary>
        private void RefreshDeviceTransmitChannelCount(NonTeltetiaCobraNetDevice device)
        {
            device.TransmitChannelCount = 0;

            foreach (CobraNetTransmitter transmitter in device.Transmitters)
            {
                if (transmitter.Enabled)
                {
                    device.TransmitChannelCount += transmitter.ChannelCount;
                }
            }

            deviceGrid.RefreshDataSource();
        }

        /// <summary>
        /// Receiver version of the transmit total; a disabled receiver adds nothing, so unticking
        /// one lowers the device's receive count at once.
        /// </summary>
        private void RefreshDeviceReceiveChannelCount(NonTeltetiaCobraNetDevice device)
        {
            device.ReceiveChannelCount = 0;

            foreach (CobraNetReceiver receiver in device.Receivers)
            {
                if (receiver.Enabled)
                {
                    device.ReceiveChannelCount += receiver.ChannelCount;
                }
            }

            deviceGrid.RefreshDataSource();
        }

        /// <summary>
        /// The manager derives bundle number and channel count from the slot's type and assignment;
        /// they are stored on the slot because the read-only bundle columns bind to these fields.
        /// </summary>
        private void RefreshTransmitterBundleInfo(CobraNetTransmitter transmitter)
        {
            transmitter.BundleNumber = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterBundleNumber(transmitter);
            transmitter.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(transmitter);
            transmitterGrid.RefreshDataSource();
        }

        private void RefreshReceiverBundleInfo(CobraNetReceiver receiver)
        {
            receiver.BundleNumber = NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverBundleNumber(receiver);
            receiver.ChannelCount = NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(receiver);
            receiverGrid.RefreshDataSource();
        }

        /// <summary>
        /// Tries the resource prefix followed by 1, 2, 3 and so on until no device has exactly that
        /// name. With the names ending in 1 and 3 in use it returns the one ending in 2, so gaps
        /// are filled before higher numbers are used.
        /// </summary>
        private string CreateNewDeviceName()
        {
            string name = string.Empty;
            int index = 1;
            bool nameExists = true;

            while (nameExists)
            {
                nameExists = false;
                name = string.Format("{0} {1}", Resources.IdNonTeltetiaCobraNetDevice, index++);

                foreach (NonTeltetiaCobraNetDevice device in deviceDataSource)
                {
                    if (device.Name == name)
                    {
                        nameExists = true;
                        break;
                    }
                }
            }

            return name;
        }

        /// <summary>
        /// Sets the three toolbar buttons from the Can properties; called after a focus change, an
        /// add and a delete.
        /// </summary>
        private void SetToolStripButtonStates()
        {
            newDeviceButton.Enabled = CanAddDevice;
            deleteDeviceButton.Enabled = CanDeleteDevice;
            autoAssignButton.Enabled = CanAutoAssign;
        }

        /// <summary>
        /// Builds the hover text for a transmitter assignment as a caption, a colon, and the
        /// channel numbers joined by commas, such as caption: 1, 2, 5. Each source kind asks a
        /// different manager for its numbers. A NonTeltetiaBundle or None type, or an assignment
        /// missing its device or input, returns an empty string.
        /// </summary>
        private string GetToolTipForTransmitterAssignment(CobraNetTransmitterType type, TransmitterAssignmentBase assignment)
        {
            string tooltip = string.Empty;
            List<byte> channelNumbers = null;

            switch (type)
            {
                case CobraNetTransmitterType.LocalCobraNetInput:
                    TransmitterForLocalCobraNetInput localAssignment = assignment as TransmitterForLocalCobraNetInput;

                    if (localAssignment != null && localAssignment.Device != null)
                    {
                        channelNumbers = NonTeltetiaCobraNetDeviceManager.GetLocalCobraNetInputEnabledOutputChannelNumbers(localAssignment.Device);
                        tooltip = string.Format("{0}: {1}", Resources.IdOutputChannel, string.Join<byte>(", ", channelNumbers));
                    }
                    break;

                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    TransmitterForCobraNetBackgroundInput backgroundAssignment = assignment as TransmitterForCobraNetBackgroundInput;

                    if (backgroundAssignment != null && backgroundAssignment.BackgroundInput != null)
                    {
                        channelNumbers = Teltetia.BusinessLayer.Managers.Manager.CobraNetBackgroundInput.GetBundleActiveChannelNumbers(backgroundAssignment.BackgroundInput);
                        tooltip = string.Format("{0}: {1}", Resources.IdBundleChannel, string.Join<byte>(", ", channelNumbers));
                    }
                    break;

                case CobraNetTransmitterType.VI8CobraNetInput:
                    TransmitterForVI8CobraNetInput vi8Assignment = assignment as TransmitterForVI8CobraNetInput;

                    if (vi8Assignment != null && vi8Assignment.Device != null)
                    {
                        channelNumbers = Teltetia.BusinessLayer.Managers.VI8Manager.GetAudioInputChannelNumbersAssignedToCobraNetBundle(vi8Assignment.Bundle, vi8Assignment.Device);
                        tooltip = string.Format("{0}: {1}", Resources.IdInputChannel, string.Join<byte>(", ", channelNumbers));
                    }
                    break;
            }

            return tooltip;
        }

        /// <summary>
        /// Only CobraNetOutput receivers get channel numbers; every other receiver type returns an
        /// empty string.
        /// </summary>
        private string GetToolTipForReceiverAssignment(CobraNetReceiverType type, ReceiverAssignmentBase assignment)
        {
            string tooltip = string.Empty;
            List<byte> channelNumbers = null;

            if (type == CobraNetReceiverType.CobraNetOutput)
            {
                ReceiverForCobraNetOutput outputAssignment = assignment as ReceiverForCobraNetOutput;

                if (outputAssignment != null && outputAssignment.Device != null)
                {
                    channelNumbers = NonTeltetiaCobraNetDeviceManager.GetActiveOutputChannelNumbersForCobraNetOutput(outputAssignment.Device);
                    tooltip = string.Format("{0}: {1}", Resources.IdOutputChannel, string.Join<byte>(", ", channelNumbers));
                }
            }

            return tooltip;
        }

        /// <summary>
        /// Raises Changing only when a handler is attached, so no call is made on a null delegate.
        /// </summary>
        private void OnChanging()
        {
            if (Changing != null)
            {
                Changing(this, new EventArgs());
            }
        }

        /// <summary>
        /// Puts nulls first, then orders by bundle Type, then by BundleNumber. Two bundles of the
        /// same type numbered 7 and 3 sort as 3, 7, and a null sorts ahead of both.
        /// </summary>
        private int CompareNonTeltetiaBundles(NonTeltetiaBundle x, NonTeltetiaBundle y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            int result = x.Type.CompareTo(y.Type);

            if (result != 0)
            {
                return result;
            }

            return x.BundleNumber.CompareTo(y.BundleNumber);
        }

        #endregion

        #region Event Handlers

        ///////////////////////////////////////////////////////
        // Main button event handlers
        ///////////////////////////////////////////////////////

        private void OnAutoAssignButtonClicked(object sender, EventArgs e)
        {
            AutoAssignCobraNetBundles();
        }

        /// <summary>
        /// Commits open edits, creates a device with a unique name in the panel's world, appends
        /// it, and focuses and selects its row; the world's own list is only changed by
        /// ApplyChanges. The new device's slots are not counted here; counts move only once one of
        /// its slots is assigned.
        /// </summary>
        private void OnAddNewDeviceButtonClicked(object sender, EventArgs e)
        {
            // Ensure any changes made to the grid cells are validated and committed here.
            deviceGridView.CloseEditor();
            transmitterGridView.CloseEditor();
            receiverGridView.CloseEditor();

            NonTeltetiaCobraNetDevice device = NonTeltetiaCobraNetDeviceManager.CreateDevice();
            device.Name = CreateNewDeviceName();
            device.World = world;
            deviceDataSource.Add(device);

            // Add the new device to the grid so the user doesn't have to click Apply to see the changes.
            deviceGrid.RefreshDataSource();
            // GetRowHandle turns the new device's list index into the grid's row handle before
            // focusing it.
            int rowHandle = deviceGridView.GetRowHandle(deviceDataSource.Count - 1);
            deviceGridView.ClearSelection();
            deviceGridView.FocusedRowHandle = rowHandle;
            deviceGridView.SelectRow(deviceGridView.FocusedRowHandle);
            SetToolStripButtonStates();
            OnChanging();
        }

        /// <summary>
        /// Removes the selected rows, or the focused row when none is selected, then refocuses at
        /// the same position clamped to the last row: with five rows, deleting the last one (handle
        /// 4) leaves four, so focus moves to handle 3. Since removed devices may have held sources,
        /// all counts are then rebuilt from scratch.
        /// </summary>
        private void OnDeleteDeviceButtonClicked(object sender, EventArgs e)
        {
            // Ensure any changes made to the grid cells are validated and committed here.
            deviceGridView.CloseEditor();
            transmitterGridView.CloseEditor();
            receiverGridView.CloseEditor();

            // Get the index from the selected row.
            int rowHandle = 0;

            // With multi-select on, every selected row is deleted, and focus is restored near the
            // first of them.
            if (deviceGridView.SelectedRowsCount > 0)
            {
                rowHandle = deviceGridView.GetSelectedRows()[0];
                deviceGridView.DeleteSelectedRows();
            }
            else if (deviceGridView.FocusedRowHandle >= 0)
            {
                rowHandle = deviceGridView.FocusedRowHandle;
                deviceGridView.DeleteRow(deviceGridView.FocusedRowHandle);
            }

            if (deviceGridView.RowCount > 0)
            {
                if (rowHandle >= deviceGridView.RowCount)
                {
                    rowHandle = deviceGridView.RowCount - 1;
                }

                deviceGridView.FocusedRowHandle = rowHandle;
                deviceGridView.SelectRow(deviceGridView.FocusedRowHandle);
            }

            GetBundleDetailsAssignableToNonTeltetiaDevices();
            RefreshCobraNetBundleAssignmentDetails();
            SetToolStripButtonStates();
            OnChanging();
        }

        /// <summary>
        /// Commits open edits and opens the bundle dialog on the panel's world. On OK, bundle
        /// references in all slots are re-resolved, bundle numbers and channel counts are
        /// recomputed, and Changing is raised.
        /// </summary>
        private void OnNonTeltetiaBundlesButtonClicked(object sender, EventArgs e)
        {
            // Ensure any changes made to the grid cells are validated and committed here.
            deviceGridView.CloseEditor();
            transmitterGridView.CloseEditor();
            receiverGridView.CloseEditor();

            NonTeltetiaBundlesDialog dialog = new NonTeltetiaBundlesDialog();
            dialog.SetWorld(world);

            // The panel is only updated when the dialog returns OK, because only then may
            // world.NonTeltetiaBundles have changed.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dialog.Dispose();
                UpdateNonTeltetiaBundleReferences();
                RefreshAllBundleChannelCounts();
                OnChanging();
            }
        }

        ///////////////////////////////////////////////////////
        // Device GridView event handlers
        ///////////////////////////////////////////////////////

        private void OnGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Shared by all three grid views, so any cell value starting to change in any grid
            // raises Changing.
            OnChanging();
        }

        /// <summary>
        /// Paints a channel-count cell salmon when the device's total is above the maximum the
        /// manager gives for its device type; the tooltip handler shows that maximum for the same
        /// cells.
        /// </summary>
        private void OnDeviceGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            NonTeltetiaCobraNetDevice device = deviceGridView.GetRow(e.RowHandle) as NonTeltetiaCobraNetDevice;

            if (e.Column == txChannelCountColumn)
            {
                int max = NonTeltetiaCobraNetDeviceManager.GetMaximumTransmitChannelCount(device.Type);

                if (device.TransmitChannelCount > max)
                {
                    e.Appearance.BackColor = Color.Salmon;
                    return;
                }
            }
            else if (e.Column == rxChannelCountColumn)
            {
                int max = NonTeltetiaCobraNetDeviceManager.GetMaximumReceiveChannelCount(device.Type);

                if (device.ReceiveChannelCount > max)
                {
                    e.Appearance.BackColor = Color.Salmon;
                    return;
                }
            }            
        }

        private void OnDeviceGridViewSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Each selection change rebuilds the slot grids from the device row that now has
            // focus.
            PopulateTransmitterAndReceiverGrids();
        }

        /// <summary>
        /// Keys are handled only while no cell editor is open, so Delete and Escape inside an
        /// editor keep their usual effect. Delete goes through the button so it takes the same
        /// commit-and-recount path as a click.
        /// </summary>
        private void OnDeviceGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (!deviceGridView.IsEditing)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    deleteDeviceButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    deviceGridView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// The combo stores description strings; this swaps the chosen string for its enum value
        /// before the grid stores it. When no description matches, the value passes through
        /// unchanged.
        /// </summary>
        private void OnDeviceTypeComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            foreach (KeyValuePair<Enum, string> keyValuePair in deviceTypeEnumList)
            {
                if (keyValuePair.Value.Equals(e.NewValue))
                {
                    e.NewValue = keyValuePair.Key;
                    break;
                }
            }
        }

        /// <summary>
        /// After mapping the description to its enum value, the slot's current assignment is
        /// released from the counts with no new one, because the changed handler then resets the
        /// assignment to an empty one.
        /// </summary>
        private void OnTransmitterTypeComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            foreach (KeyValuePair<Enum, string> keyValuePair in transmitterTypeEnumList)
            {
                if (keyValuePair.Value.Equals(e.NewValue))
                {
                    e.NewValue = keyValuePair.Key;
                    break;
                }
            }

            CobraNetTransmitter transmitter = transmitterGridView.GetFocusedRow() as CobraNetTransmitter;
            // The slot still holds its old type while the value is changing, so the release uses
            // the right dictionary.
            RefreshTransmitterCobraNetBundleAssignmentDetails(transmitter.Type, transmitter.Assignment, null);
        }

        private void OnReceiverTypeComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            foreach (KeyValuePair<Enum, string> keyValuePair in receiverTypeEnumList)
            {
                if (keyValuePair.Value.Equals(e.NewValue))
                {
                    e.NewValue = keyValuePair.Key;
                    break;
                }
            }

            CobraNetReceiver receiver = receiverGridView.GetFocusedRow() as CobraNetReceiver;
            // Receiver version of the type change: the old source is released here, before the
            // changed handler resets the assignment.
            RefreshReceiverCobraNetBundleAssignmentDetails(receiver.Type, receiver.Assignment, null);
        }

        /// <summary>
        /// Posts the new type to the device, has the manager update its transmitters and receivers,
        /// reshows the slots and recomputes both totals. The counts are then zeroed and recounted
        /// over all devices.
        /// </summary>
        private void OnDeviceTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            deviceGridView.PostEditor();
            NonTeltetiaCobraNetDevice device = deviceGridView.GetFocusedRow() as NonTeltetiaCobraNetDevice;
            NonTeltetiaCobraNetDeviceManager.UpdateDeviceTransmittersAndReceivers(device);
            PopulateTransmitterAndReceiverGrids();
            RefreshDeviceTransmitChannelCount(device);
            RefreshDeviceReceiveChannelCount(device);
            GetBundleDetailsAssignableToNonTeltetiaDevices();
            RefreshCobraNetBundleAssignmentDetails();
        }

        /// <summary>
        /// Once the new type is posted, the assignment becomes an empty base object, matching the
        /// release done in the changing handler; then the row, the bundle info and the device's
        /// transmit total are refreshed.
        /// </summary>
        private void OnTransmitterTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            transmitterGridView.PostEditor();
            CobraNetTransmitter transmitter = transmitterGridView.GetFocusedRow() as CobraNetTransmitter;

            if (transmitter != null)
            {
                transmitter.Assignment = new TransmitterAssignmentBase();
                transmitterGridView.RefreshRow(transmitterGridView.FocusedRowHandle);

                RefreshTransmitterBundleInfo(transmitter);
                RefreshDeviceTransmitChannelCount(transmitter.Device);
            }
        }

        private void OnReceiverTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            receiverGridView.PostEditor();
            CobraNetReceiver receiver = receiverGridView.GetFocusedRow() as CobraNetReceiver;

            if (receiver != null)
            {
                receiver.Assignment = new ReceiverAssignmentBase();
                receiverGridView.RefreshRow(receiverGridView.FocusedRowHandle);

                RefreshReceiverBundleInfo(receiver);
                RefreshDeviceReceiveChannelCount(receiver.Device);
            }
        }

        /// <summary>
        /// Shows the enum's description when the stored value is a device type enum; any other
        /// value keeps its default text.
        /// </summary>
        private void OnDeviceTypeComboBoxCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is NonTeltetiaCobraNetDeviceType)
            {
                e.DisplayText = EnumHelper.GetDescription((NonTeltetiaCobraNetDeviceType)e.Value);
            }
        }

        private void OnTransmitterTypeComboBoxCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is CobraNetTransmitterType)
            {
                e.DisplayText = EnumHelper.GetDescription((CobraNetTransmitterType)e.Value);
            }
        }

        private void OnReceiverTypeComboBoxCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is CobraNetReceiverType)
            {
                e.DisplayText = EnumHelper.GetDescription((CobraNetReceiverType)e.Value);
            }
        }

        /// <summary>
        /// EditValueChanging carries both the old and the new assignment objects, so the counts
        /// move from one to the other before the grid stores the value. The type comes from the
        /// focused row's type cell.
        /// </summary>
        private void OnTransmitterAssignedValueComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            CobraNetTransmitterType transmitterType = (CobraNetTransmitterType)transmitterGridView.GetFocusedRowCellValue(txTypeColumn);
            RefreshTransmitterCobraNetBundleAssignmentDetails(transmitterType, e.OldValue as TransmitterAssignmentBase, e.NewValue as TransmitterAssignmentBase);
        }

        private void OnReceiverAssignedValueComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            CobraNetReceiverType receiverType = (CobraNetReceiverType) receiverGridView.GetFocusedRowCellValue(rxTypeColumn);
            RefreshReceiverCobraNetBundleAssignmentDetails(receiverType, e.OldValue as ReceiverAssignmentBase, e.NewValue as ReceiverAssignmentBase);
        }

        /// <summary>
        /// After posting, the slot's bundle number and channel count and its device's transmit
        /// total follow the new assignment.
        /// </summary>
        private void OnTransmitterAssignedValueComboBoxEditValueChanged(object sender, EventArgs e)
        {
            transmitterGridView.PostEditor();
            CobraNetTransmitter transmitter = transmitterGridView.GetFocusedRow() as CobraNetTransmitter;
            RefreshTransmitterBundleInfo(transmitter);
            RefreshDeviceTransmitChannelCount(transmitter.Device);
        }

        private void OnReceiverAssignedValueComboBoxEditValueChanged(object sender, EventArgs e)
        {
            receiverGridView.PostEditor();
            CobraNetReceiver receiver = receiverGridView.GetFocusedRow() as CobraNetReceiver;
            RefreshReceiverBundleInfo(receiver);
            RefreshDeviceReceiveChannelCount(receiver.Device);
        }

        /// <summary>
        /// Posting first makes Enabled hold the new value, which both the total and the counting
        /// method read. Enabling a slot with an 8-channel assignment raises its device's total by 8
        /// and its source's count by 1.
        /// </summary>
        private void OnTransmitterEnableCheckEditValueChanged(object sender, EventArgs e)
        {
            transmitterGridView.PostEditor();
            CobraNetTransmitter transmitter = transmitterGridView.GetFocusedRow() as CobraNetTransmitter;
            RefreshDeviceTransmitChannelCount(transmitter.Device);
            RefreshTransmitterCobraNetBundleAssignmentDetails(transmitter);
        }

        private void OnReceiverEnableCheckEditValueChanged(object sender, EventArgs e)
        {
            receiverGridView.PostEditor();
            CobraNetReceiver receiver = receiverGridView.GetFocusedRow() as CobraNetReceiver;
            RefreshDeviceReceiveChannelCount(receiver.Device);
            RefreshReceiverCobraNetBundleAssignmentDetails(receiver);
        }

        /// <summary>
        /// Rebuilds the items each time the popup is about to open: an empty base assignment first,
        /// for clearing the slot, then one new assignment for each source of the focused slot's
        /// type whose count is zero. The slot's own current source is in use and so is not listed;
        /// a None type gives only the empty item.
        /// </summary>
        private void OnTransmitterAssignedValueComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit editor = sender as ComboBoxEdit;

            editor.Properties.Items.Clear();

            TransmitterAssignmentBase noValueItem = new TransmitterAssignmentBase();
            editor.Properties.Items.Add(noValueItem);

            CobraNetTransmitterType type = (CobraNetTransmitterType) transmitterGridView.GetFocusedRowCellValue(txTypeColumn);

            switch (type)
            {
                case CobraNetTransmitterType.LocalCobraNetInput:
                    foreach (KeyValuePair<HardwareDevice, int> details in localCobraNetInputDeviceAssignedCountDetails)
                    {
                        if (details.Value == 0)
                        {
                            TransmitterForLocalCobraNetInput transmitter = new TransmitterForLocalCobraNetInput(details.Key);
                            editor.Properties.Items.Add(transmitter);
                        }
                    }
                    break;

                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    foreach (KeyValuePair<CobraNetBackgroundInput, int> details in cobraNetBackgroundInputAssignedCountDetails)
                    {
                        if (details.Value == 0)
                        {
                            TransmitterForCobraNetBackgroundInput transmitter = new TransmitterForCobraNetBackgroundInput(details.Key);
                            editor.Properties.Items.Add(transmitter);
                        }
                    }
                    break;

                case CobraNetTransmitterType.VI8CobraNetInput:
                    foreach (KeyValuePair<ushort, int> details in vi8CobraNetBundleAssignedCountDetails)
                    {
                        if (details.Value == 0)
                        {
                            // Ensure we use the correct device if the number of paging zones available
                            // for assignment have been doubled.
                            byte bundleIndex = 0;
                            // Keys here are bundle numbers; each is turned into a bundle index on
                            // its VI8 device, as auto assignment does.
                            VI8 pagingDevice = vi8CobraNetBundleDeviceDetails[details.Key];
                            
                            if (!Core.VI8.GetCobraNetBundleIndexFromBundleNumber(pagingDevice, details.Key, out bundleIndex))
                            {
                                // This shouldn't really occur ...
                                pagingDevice = null;
                            }
                            
                            TransmitterForVI8CobraNetInput transmitter = new TransmitterForVI8CobraNetInput(bundleIndex, pagingDevice);
                            editor.Properties.Items.Add(transmitter);
                        }
                    }
                    break;

                case CobraNetTransmitterType.NonTeltetiaBundle:
                    foreach (KeyValuePair<NonTeltetiaBundle, int> details in nonTeltetiaBundleTransmitterAssignedCountDetails)
                    {
                        if (details.Value == 0)
                        {
                            TransmitterForNonTeltetiaBundle transmitter = new TransmitterForNonTeltetiaBundle(details.Key);
                            editor.Properties.Items.Add(transmitter);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Output devices are listed whatever their count, so one output device can be chosen for
        /// several receivers. Unicast bundles are listed only while unused; bundles of any other
        /// type are always listed.
        /// </summary>
        private void OnReceiverAssignedValueComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit editor = sender as ComboBoxEdit;

            editor.Properties.Items.Clear();

            ReceiverAssignmentBase noValueItem = new ReceiverAssignmentBase();
            editor.Properties.Items.Add(noValueItem);

            CobraNetReceiverType type = (CobraNetReceiverType)receiverGridView.GetFocusedRowCellValue(rxTypeColumn);

            switch (type)
            {
                case CobraNetReceiverType.CobraNetOutput:
                    foreach (KeyValuePair<HardwareDevice, int> details in cobraNetOutputDeviceAssignedCountDetails)
                    {
                        ReceiverForCobraNetOutput receiver = new ReceiverForCobraNetOutput(details.Key);
                        editor.Properties.Items.Add(receiver);
                    }
                    break;

                case CobraNetReceiverType.NonTeltetiaBundle:
                    foreach (KeyValuePair<NonTeltetiaBundle, int> details in nonTeltetiaBundleReceiverAssignedCountDetails)
                    {
                        if (details.Key.Type == CobraNetBundleTypes.Unicast)
                        {
                            if (details.Value == 0)
                            {
                                ReceiverForNonTeltetiaBundle receiver = new ReceiverForNonTeltetiaBundle(details.Key);
                                editor.Properties.Items.Add(receiver);
                            }
                        }
                        else
                        {
                            ReceiverForNonTeltetiaBundle receiver = new ReceiverForNonTeltetiaBundle(details.Key);
                            editor.Properties.Items.Add(receiver);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Greys the type, assignment and bundle cells of disabled slots with the skin's
        /// disabled-text colour; selected rows keep their normal selection colours.
        /// </summary>
        private void OnTransmitterGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == txTypeColumn || e.Column == txAssignmentColumn || e.Column == txBundleNumberColumn || e.Column == txBundleChannelsColumn)
            {
                if (!transmitterGridView.IsRowSelected(e.RowHandle) && !(bool)transmitterGridView.GetRowCellValue(e.RowHandle, txEnableColumn))
                {
                    Skin skin = DevExpress.Skins.CommonSkins.GetSkin(transmitterGrid.LookAndFeel);
                    e.Appearance.ForeColor = skin.Colors.GetColor(CommonColors.DisabledText);
                }
            }
        }

        private void OnReceiverGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == rxTypeColumn || e.Column == rxAssignmentColumn || e.Column == rxBundleNumberColumn || e.Column == rxBundleChannelsColumn)
            {
                if (!receiverGridView.IsRowSelected(e.RowHandle) && !(bool)receiverGridView.GetRowCellValue(e.RowHandle, rxEnableColumn))
                {
                    Skin skin = DevExpress.Skins.CommonSkins.GetSkin(receiverGrid.LookAndFeel);
                    e.Appearance.ForeColor = skin.Colors.GetColor(CommonColors.DisabledText);
                }
            }
        }

        /// <summary>
        /// Hover handlers are attached each time the popup opens and removed when it closes, so
        /// they do not pile up over repeated openings.
        /// </summary>
        private void OnTransmitterAssignedValueComboBoxPopup(object sender, EventArgs e)
        {
            PopupListBoxForm popup = (sender as IPopupControl).PopupWindow as PopupListBoxForm;
            popup.ListBox.MouseMove += new MouseEventHandler(OnTransmitterAssignedValuePopUpListBoxMouseMove);
            popup.ListBox.MouseLeave += new EventHandler(OnPopUpListBoxMouseLeave);
        }

        private void OnTransmitterAssignedValueComboBoxCloseUp(object sender, CloseUpEventArgs e)
        {
            PopupListBoxForm popup = (sender as IPopupControl).PopupWindow as PopupListBoxForm;
            // Removing a new delegate for the same method and target removes the one added in the
            // Popup handler.
            popup.ListBox.MouseMove -= new MouseEventHandler(OnTransmitterAssignedValuePopUpListBoxMouseMove);
            popup.ListBox.MouseLeave -= new EventHandler(OnPopUpListBoxMouseLeave);
        }

        private void OnReceiverAssignedValueComboBoxPopup(object sender, EventArgs e)
        {
            PopupListBoxForm popup = (sender as IPopupControl).PopupWindow as PopupListBoxForm;
            popup.ListBox.MouseMove += new MouseEventHandler(OnReceiverAssignedValuePopUpListBoxMouseMove);
            popup.ListBox.MouseLeave += new EventHandler(OnPopUpListBoxMouseLeave);
        }

        private void OnReceiverAssignedValueComboBoxCloseUp(object sender, CloseUpEventArgs e)
        {
            PopupListBoxForm popup = (sender as IPopupControl).PopupWindow as PopupListBoxForm;
            popup.ListBox.MouseMove -= new MouseEventHandler(OnReceiverAssignedValuePopUpListBoxMouseMove);
            popup.ListBox.MouseLeave -= new EventHandler(OnPopUpListBoxMouseLeave);
        }

        /// <summary>
        /// Maps the pointer to an item index; -1 means the pointer is over no item, and the hint is
        /// hidden. Otherwise the item's tooltip is shown at the pointer in screen coordinates.
        /// </summary>
        private void OnTransmitterAssignedValuePopUpListBoxMouseMove(object sender, MouseEventArgs e)
        {
            PopupListBox listBox = sender as PopupListBox;
            ComboBoxEdit editor = listBox.OwnerEdit;

            int index = listBox.IndexFromPoint(new Point(e.X, e.Y));

            if (index == -1)
            {
                toolTipController.HideHint();
                return;
            }

            CobraNetTransmitterType type = (CobraNetTransmitterType)transmitterGridView.GetFocusedRowCellValue(txTypeColumn);
            // The hovered item is one of the objects built in QueryPopUp, so the hint describes
            // the source that choosing it would assign.
            string tooltip = GetToolTipForTransmitterAssignment(type, editor.Properties.Items[index] as TransmitterAssignmentBase);

            toolTipController.ShowHint(tooltip, listBox.PointToScreen(new Point(e.X, e.Y)));
        }

        private void OnReceiverAssignedValuePopUpListBoxMouseMove(object sender, MouseEventArgs e)
        {
            PopupListBox listBox = sender as PopupListBox;
            ComboBoxEdit editor = listBox.OwnerEdit;

            int index = listBox.IndexFromPoint(new Point(e.X, e.Y));

            if (index == -1)
            {
                toolTipController.HideHint();
                return;
            }

            CobraNetReceiverType type = (CobraNetReceiverType)receiverGridView.GetFocusedRowCellValue(rxTypeColumn);
            string tooltip = GetToolTipForReceiverAssignment(type, editor.Properties.Items[index] as ReceiverAssignmentBase);

            toolTipController.ShowHint(tooltip, listBox.PointToScreen(new Point(e.X, e.Y)));
        }

        private void OnPopUpListBoxMouseLeave(object sender, EventArgs e)
        {
            toolTipController.HideHint();
        }

        /// <summary>
        /// Supplies cell tooltips for the three grids: the limit for over-limit channel counts in
        /// the device grid, and channel numbers for assignment cells in the slot grids. When e.Info
        /// is left unset, no tooltip appears.
        /// </summary>
        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == deviceGrid)
            {
                // CalcHitInfo turns the mouse position into a row and column; InRowCell is false
                // over headers and empty space.
                GridHitInfo p = deviceGridView.CalcHitInfo(e.ControlMousePosition);

                if (p.InRowCell) 
                {
                    NonTeltetiaCobraNetDevice device = deviceGridView.GetRow(p.RowHandle) as NonTeltetiaCobraNetDevice;

                    if (p.Column == txChannelCountColumn)
                    {
                        int max = NonTeltetiaCobraNetDeviceManager.GetMaximumTransmitChannelCount(device.Type);

                        if (device.TransmitChannelCount > max)
                        {
                            // The tooltip text here is a fixed English format rather than a
                            // resource string.
                            e.Info = new ToolTipControlInfo(txChannelCountColumn, string.Format("Maximum Transmit Channels: {0}", max));
                            return;
                        }
                    }
                    else if (p.Column == rxChannelCountColumn)
                    {
                        int max = NonTeltetiaCobraNetDeviceManager.GetMaximumReceiveChannelCount(device.Type);

                        if (device.ReceiveChannelCount > max)
                        {
                            e.Info = new ToolTipControlInfo(rxChannelCountColumn, string.Format("Maximum Receive Channels: {0}", max));
                            return;
                        }   
                    }
                }
            }
            else if (e.SelectedControl == transmitterGrid)
            {
                GridHitInfo p = transmitterGridView.CalcHitInfo(e.ControlMousePosition);

                if (p.InRowCell) 
                {
                    if (p.Column == txAssignmentColumn)
                    {
                        CobraNetTransmitter transmitter = transmitterGridView.GetRow(p.RowHandle) as CobraNetTransmitter;
                        string tooltip = GetToolTipForTransmitterAssignment(transmitter.Type, transmitter.Assignment);
                        e.Info = new ToolTipControlInfo(txAssignmentColumn, tooltip);
                        return;
                    }
                }
            }
            else if (e.SelectedControl == receiverGrid)
            {
                GridHitInfo p = receiverGridView.CalcHitInfo(e.ControlMousePosition);

                if (p.InRowCell)
                {
                    if (p.Column == rxAssignmentColumn)
                    {
                        CobraNetReceiver receiver = receiverGridView.GetRow(p.RowHandle) as CobraNetReceiver;
                        string tooltip = GetToolTipForReceiverAssignment(receiver.Type, receiver.Assignment);
                        e.Info = new ToolTipControlInfo(rxAssignmentColumn, tooltip);
                        return;
                    }
                }
            }
        }

        #endregion

        #region Cell Editor Event Handlers

        /// <summary>
        /// Disabled rows get the read-only combos, so their type and assignment still show but
        /// cannot be opened; the read-only combos share the type combos' display-text handler. The
        /// RowCount test skips this for an empty grid.
        /// </summary>
        private void OnGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (sender == transmitterGridView)
            {
                if (transmitterGridView.RowCount > 0)
                {
                    bool isEnabled = (bool) transmitterGridView.GetRowCellValue(e.RowHandle, txEnableColumn);

                    if (e.Column == txTypeColumn)
                    {
                        e.RepositoryItem = isEnabled ? txTypeComboBox : (RepositoryItem) txDisabledComboBox;
                    }
                    else if (e.Column == txAssignmentColumn)
                    {
                        e.RepositoryItem = isEnabled ? txAssignedValueComboBox : (RepositoryItem) txDisabledComboBox;
                    }
                }
            }
            else if (sender == receiverGridView)
            {
                if (receiverGridView.RowCount > 0)
                {
                    bool isEnabled = (bool) receiverGridView.GetRowCellValue(e.RowHandle, rxEnableColumn);

                    if (e.Column == rxTypeColumn)
                    {
                        e.RepositoryItem = isEnabled ? rxTypeComboBox : (RepositoryItem) rxDisabledComboBox;
                    }
                    else if (e.Column == rxAssignmentColumn)
                    {
                        e.RepositoryItem = isEnabled ? rxAssignedValueComboBox : (RepositoryItem) rxDisabledComboBox;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the type editor on disabled slots, and blocks the assignment editor until the
        /// slot is enabled and has a type other than None. The two checks are separate ifs, but the
        /// focused column can match only one of them.
        /// </summary>
        private void OnGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            if (sender == transmitterGridView)
            {                
                CobraNetTransmitter transmitter = transmitterGridView.GetFocusedRow() as CobraNetTransmitter;

                if (transmitterGridView.FocusedColumn == txTypeColumn)
                {
                    e.Cancel = !transmitter.Enabled;
                }

                if (transmitterGridView.FocusedColumn == txAssignmentColumn)
                {
                    e.Cancel = !transmitter.Enabled || transmitter.Type == CobraNetTransmitterType.None;
                }
            }
            else if (sender == receiverGridView)
            {
                CobraNetReceiver receiver = receiverGridView.GetFocusedRow() as CobraNetReceiver;

                if (receiverGridView.FocusedColumn == rxTypeColumn)
                {
                    e.Cancel = !receiver.Enabled;
                }

                if (receiverGridView.FocusedColumn == rxAssignmentColumn)
                {
                    e.Cancel = !receiver.Enabled || receiver.Type == CobraNetReceiverType.None;
                }
            }
        }

        #endregion
    }
}
