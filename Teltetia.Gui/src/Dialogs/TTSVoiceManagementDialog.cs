using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.TTS;
using Teltetia.Network.Threading;
using Teltetia.Resource;
using Teltetia.TTS.VoicePackage;
using IPAddress = System.Net.IPAddress;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// The Text-to-Speech Voice Management dialog.
    /// </summary>
    public partial class TTSVoiceManagementDialog : BaseWindowView
    {
        #region Member Variables

        private BindingList<TreeNodeData> dataSource;
        private int nodeDataId;
        private SortedWorldList worlds;
        private bool updatingDevices;
        private int actionCompleteCount;
        private int actionCount;
        private BlockingProgressDialog blockingProgressDialog;
        private BackgroundWorker backgroundWorker;
        private TTSVoicePackageInfo voicePackageInfo;

        private readonly string installedText = Resources.IdInstalled;
        private readonly string failedText = Resources.IdFailed;
        private readonly string installPendingText = Resources.IdAddPending;
        private readonly string uninstallPendingText = Resources.IdRemovePending;
        private int voiceNodeImageIndex;
        private int worldImageIndex;
        private int tts1ImageIndex;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TTSVoiceManagementDialog()
        {
            InitializeComponent();

            // Register the context-sensitive help for this dialog.
            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, "TTS-1 Voice Management");
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="worlds">List of worlds</param>
        public TTSVoiceManagementDialog(SortedWorldList worlds)
            : this()
        {
            this.worlds = worlds;
            dataSource = new BindingList<TreeNodeData>();
            treeControl.TreeList.DataSource = dataSource;
        }
        
        #endregion

        #region Overrides

        /// <summary>
        /// Override the BaseWindowView on form load to layout the form and populate the tree.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        protected override void FormLoad(object sender, EventArgs e)
        {
            base.FormLoad(sender, e);

            LayoutForm();
            // The tree is loaded before handlers are attached, so focus changes made while the
            // tree fills do not run EnableDisableControls early.
            LoadTree();
            AttachEventHandlers();
            EnableDisableControls();
        }

        /// <summary>
        /// Override the BaseWindowView on form closing event to handle closing the form.
        /// </summary>
        /// <param name="e">FormClosingEventArgs</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While updates are running, the user is asked before closing. Actions already started
            // keep running, and their callbacks may arrive after close.
            if (updatingDevices)
            {
                if (!MessageService.AskQuestion(Resources.IdUpdatingVoicesPleaseWait, Resources.IdTTSVoiceManagement))
                {
                    e.Cancel = true;
                }
            }
            else if (IsAnyActionPending())
            {
                if (!MessageService.AskQuestion(Resources.IdConfirmVoiceActionAbort, Resources.IdTTSVoiceManagement))
                {
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                // Handlers are detached only when the close really proceeds. Cancelling keeps the
                // dialog subscribed to DeviceService's static network-state event.
                RemoveEventHandlers();
            }

            base.OnFormClosing(e);
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Add a voice node to the tree.
        /// </summary>
        /// <param name="parent">HardwareDeviceTreeNodeData</param>
        /// <param name="voiceName">String</param>
        /// <param name="isInstalled">bool</param>
        /// <returns>VoiceTreeNodeData</returns>
        private VoiceTreeNodeData AddVoiceNode(HardwareDeviceTreeNodeData parent, string voiceName, bool isInstalled)
        {
            VoiceTreeNodeData nodeData = new VoiceTreeNodeData(voiceName, string.Empty, voicePackageInfo, isInstalled, parent)
            {
                ID = ++nodeDataId,
                ParentID = parent.ID,
                ImageIndex = voiceNodeImageIndex
            };

            dataSource.Add(nodeData);
            return nodeData;
        }

        /// <summary>
        /// Add a hardware device (parent) node to the tree.
        /// </summary>
        /// <param name="parentId">Integer</param>
        /// <param name="tts1">TTS1</param>
        /// <param name="world">World</param>
        /// <returns>HardwareDeviceTreeNodeData</returns>
        private HardwareDeviceTreeNodeData AddDeviceNodeData(int parentId, TTS1 tts1, World world)
        {
            HardwareDeviceTreeNodeData nodeData = new HardwareDeviceTreeNodeData(world, tts1.GetDeviceTypeId());
            nodeData.UpdateHardwareDeviceInformation(tts1.Name, tts1.GetDeviceTypeString(), false, tts1.Model == TTSModel.TTS1e,
                            false, tts1.Model == TTSModel.TTS2);
            nodeData.ID = ++nodeDataId;
            nodeData.ParentID = parentId;
            nodeData.ImageIndex = tts1ImageIndex;
            nodeData.SetIPAddress(tts1.PrimaryIPAddress);
            dataSource.Add(nodeData);
            return nodeData;
        }

        /// <summary>
        /// Add a world node to the tree.
        /// </summary>
        /// <param name="parentId">Integer</param>
        /// <param name="world">World</param>
        /// <param name="imageIndex">Identifies the image to display</param>
        /// <returns>WorldTreeNodeData</returns>
        private WorldTreeNodeData AddWorldNodeData(int parentId, World world, int imageIndex)
        {
            WorldTreeNodeData nodeData = new WorldTreeNodeData(world) { ImageIndex = imageIndex, ParentID = parentId, ID = ++nodeDataId };
            dataSource.Add(nodeData);
            return nodeData;
        }

        /// <summary>
        /// Layout the controls on the form.
        /// </summary>
        private void LayoutForm()
        {
            worldImageIndex = ImageService.GetWorldImageIndex();
            tts1ImageIndex = ImageService.GetImageIndex(DeviceType.TTS1);
            voiceNodeImageIndex = ImageService.GetImageIndex("TTSTemplates_16.bmp");
            treeControl.TreeList.SelectImageList = ImageService.ImageList16x16;
            treeControl.FirmwareVersionColumn.Visible = false;
            treeControl.SelectedFirmwareVersionColumn.Visible = false;
            treeControl.ConfigurationStatusColumn.Caption = Resources.IdStatus;
            treeControl.ConfigurationStatusColumn.Width = 50;
        }

        /// <summary>
        /// Attach event handlers for the controls.
        /// </summary>
        private void AttachEventHandlers()
        {
            treeControl.TreeList.FocusedNodeChanged += OnFocusedNodeChanged;
            treeControl.TreeList.CustomDrawNodeCell += OnCustomDrawNodeCell;
            treeControl.TreeList.CustomNodeCellEdit += OnTreeCustomNodeCellEdit;
            treeControl.TreeList.KeyUp += OnTreeListKeyUp;
            DeviceService.DeviceNetworkStateChanged += OnDeviceNetworkStateChanged;
        }

        /// <summary>
        /// Remove event handlers from the controls.
        /// </summary>
        private void RemoveEventHandlers()
        {
            // Only the DeviceService subscription is removed. It is a static event and would
            // otherwise keep this form alive and keep calling it after close. The tree handlers go
            // with the control.
            DeviceService.DeviceNetworkStateChanged -= OnDeviceNetworkStateChanged;
        }

        /// <summary>
        /// Load the tree with TTS-1s and query installed voices if the device is online.
        /// </summary>
        private void LoadTree()
        {
            treeControl.TreeList.BeginUpdate();
            try
            {
                dataSource.Clear();

                // Add the TTS-1s.
                foreach (World world in worlds)
                {
                    // World nodes use -1 as their parent ID, which makes them roots of the bound
                    // tree.
                    WorldTreeNodeData worldNodeData = AddWorldNodeData(-1, world, worldImageIndex);
                    foreach (TTS1 tts1 in world.TTS1s)
                    {
                        // TTSG4U devices are never listed, so no voice action can target them.
                        if (tts1.Model != TTSModel.TTS2) // Don't add this device type.
                        {
                            AddDeviceNodeData(worldNodeData.ID, tts1, world);
                            // Installed voices are requested only for devices online at load time.
                            // A device that comes online later gets a status refresh but no voice
                            // query.
                            if (IsTTSOnline(world.Id, tts1.GetDeviceTypeId()))
                            {
                                RequestInstalledVoices(tts1);
                            }
                        }
                    }
                }

                // Expand all nodes.
                treeControl.TreeList.ExpandAll();
            }
            finally
            {
                treeControl.TreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Enable and disable controls base on the current state of the dialog.
        /// </summary>
        private void EnableDisableControls()
        {
            // This is reached from network callbacks on worker threads, so it re-posts itself to
            // the UI thread before touching controls.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableDisableControls));
                return;
            }

            // This is computed once and used by both branches. The Add button is disabled when the
            // package is already on the device or, for a world, on every device.
            bool isVoicePackageInDeviceTree = IsVoiceInDeviceTree();
            if (IsWorldNodeSelected)
            {
                // At world level the Add button does not require any device to be online.
                // OnAddButtonClick then skips offline devices one by one.
                addVoiceButton.Enabled = !updatingDevices &&
                    voicePackageInfo != null && treeControl.TreeList.FocusedNode != null && !isVoicePackageInDeviceTree;
                removeVoiceButton.Enabled = !updatingDevices && HasVoices(treeControl.TreeList.FocusedNode);
            }
            else
            {
                bool isDeviceOnline = IsSelectedDeviceOnline();
                addVoiceButton.Enabled = !updatingDevices && (voicePackageInfo != null && treeControl.TreeList.FocusedNode != null &&
                    !isVoicePackageInDeviceTree) && isDeviceOnline;
                removeVoiceButton.Enabled = !updatingDevices && isDeviceOnline && HasVoices(treeControl.TreeList.FocusedNode);
            }

            selectVoiceButton.Enabled = !updatingDevices;
            // This walks the whole tree on every call, so the cost grows with the number of voice
            // nodes.
            updateButton.Enabled = GetSelectedActions().Count > 0 && !updatingDevices;
            resetButton.Enabled = !updatingDevices;
        }

        /// <summary>
        /// Indicates whether or not this dialog currently has a world node selected.
        /// </summary>
        private bool IsWorldNodeSelected
        {
            get { return GetWorldNodeData(treeControl.TreeList.FocusedNode) != null; }
        }

        /// <summary>
        /// Indicates whether or not this dialog currently has a device node selected.
        /// </summary>
        private bool IsDeviceNodeSelected
        {
            get { return GetDeviceNodeData(treeControl.TreeList.FocusedNode) != null; }
        }

        /// <summary>
        /// Indicates whether or not this dialog currently has a voice node selected.
        /// </summary>
        private bool IsVoiceNodeSelected
        {
            get { return GetVoiceNodeData(treeControl.TreeList.FocusedNode) != null; }
        }

        /// <summary>
        /// Find the tree node with the specified world and device type.
        /// </summary>
        /// <param name="world">Byte</param>
        /// <param name="device">DeviceTypeId</param>
        /// <returns>TreeListNode or null if not found</returns>
        private TreeListNode FindTTS(byte world, DeviceTypeId device)
        {
            foreach (TreeListNode worldNode in treeControl.TreeList.Nodes)
            {
                WorldTreeNodeData worldNodeData = GetWorldNodeData(worldNode);
                if (worldNodeData != null && worldNodeData.World.Id == world)
                {
                    foreach (TreeListNode deviceNode in worldNode.Nodes)
                    {
                        HardwareDeviceTreeNodeData deviceNodeData = GetDeviceNodeData(deviceNode);
                        if (deviceNodeData != null && deviceNodeData.Device == device)
                        {
                            return deviceNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Find the voice node with the specified world and device type.
        /// </summary>
        /// <param name="world">Byte</param>
        /// <param name="device">DeviceTypeId</param>
        /// <param name="compareVoice">Name of the voice package to compare</param>
        /// <returns>TreeListNode or null if not found</returns>
        private TreeListNode FindVoiceNode(byte world, DeviceTypeId device, string compareVoice)
        {
            TreeListNode parentNode = FindTTS(world, device);
            if (parentNode != null)
            {
                HardwareDeviceTreeNodeData parentNodeData = GetDeviceNodeData(parentNode);
                // The device check here repeats the one FindTTS already made.
                if (parentNodeData != null && parentNodeData.Device == device)
                {
                    foreach (TreeListNode voiceNode in parentNode.Nodes)
                    {
                        VoiceTreeNodeData voiceNodeData = GetVoiceNodeData(voiceNode);
                        if (voiceNodeData != null && FormatVoiceNameAndLanguage(voiceNodeData.VoicePackageInfo).Equals(
                            compareVoice, StringComparison.OrdinalIgnoreCase))
                        {
                            return voiceNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get a list of selected voice tree nodes with the specified action.
        /// </summary>
        /// <param name="action">Action</param>
        /// <returns>List of voice tree nodes</returns>
        private List<VoiceTreeNodeData> GetSelectedActions(VoiceTreeNodeData.Action action)
        {
            List<VoiceTreeNodeData> selectedActions = new List<VoiceTreeNodeData>();
            foreach (TreeListNode worldNodes in treeControl.TreeList.Nodes)
            {
                foreach (TreeListNode deviceNodes in worldNodes.Nodes)
                {
                    foreach (TreeListNode voiceNodes in deviceNodes.Nodes)
                    {
                        VoiceTreeNodeData voiceNodeData = GetVoiceNodeData(voiceNodes);
                        if (voiceNodeData != null && voiceNodeData.InstallAction == action)
                        {
                            selectedActions.Add(voiceNodeData);
                        }
                    }
                }
            }

            return selectedActions;
        }

        /// <summary>
        /// Get a list of selected voice tree nodes with any pending action.
        /// </summary>
        /// <returns>List of voice tree nodes</returns>
        private List<VoiceTreeNodeData> GetSelectedActions()
        {
            List<VoiceTreeNodeData> selectedActions = new List<VoiceTreeNodeData>();
            foreach (TreeListNode worldNodes in treeControl.TreeList.Nodes)
            {
                foreach (TreeListNode deviceNodes in worldNodes.Nodes)
                {
                    foreach (TreeListNode voiceNodes in deviceNodes.Nodes)
                    {
                        VoiceTreeNodeData voiceNodeData = GetVoiceNodeData(voiceNodes);
                        if (voiceNodeData != null && voiceNodeData.InstallAction != VoiceTreeNodeData.Action.None)
                        {
                            selectedActions.Add(voiceNodeData);
                        }
                    }
                }
            }

            return selectedActions;
        }

        /// <summary>
        /// Prompt the user to select a voice package.
        /// </summary>
        /// <returns>True if provided, false otherwise</returns>
        private bool PromptUserForVoicePackage()
        {
            bool result = false;
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                AddExtension = false,
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = TTSVoicePackage.VoicePackageExtension,
                DereferenceLinks = true,
                Filter = "Teltetia Voice Package" + "|" + "*" + TTSVoicePackage.VoicePackageExtension,
                Multiselect = false,
                ValidateNames = true
            };

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                voiceLocationTextBox.Text = openFileDialog.FileName;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Is the specified device currently online.
        /// </summary>
        /// <param name="worldId">World ID</param>
        /// <param name="deviceTypeId">Device Type ID</param>
        /// <returns>True if online, false otherwise</returns>
        private bool IsTTSOnline(byte worldId, DeviceTypeId deviceTypeId)
        {
            return DeviceService.IsDeviceOnline(worldId, deviceTypeId);
        }

        /// <summary>
        /// Set the message displayed on the progress dialog.
        /// </summary>
        /// <param name="message">Message to display</param>
        private void SetDialogMessage(string message)
        {
            if (blockingProgressDialog.InvokeRequired)
            {
                // This is called from the worker thread, so the text is marshalled to the progress
                // dialog's thread.
                blockingProgressDialog.BeginInvoke(new Action<string>(SetDialogMessage), message);
            }
            else
            {
                blockingProgressDialog.DialogMessage = message;
            }
        }

        /// <summary>
        /// Verify the voice package has not been tampered with.
        /// </summary>
        private void VerifyPackage()
        {
            // If the file no longer exists, nothing runs and voicePackageInfo keeps its previous
            // value.
            if (File.Exists(voiceLocationTextBox.Text))
            {
                backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += OnBackgroundWorkerDoWork;
                backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;

                blockingProgressDialog = new BlockingProgressDialog(Resources.IdValidateVoicePackage, Resources.IdVerifyingVoicePackage,
                    backgroundWorker.RunWorkerAsync);
                blockingProgressDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                // ShowDialog blocks this thread. The background worker is started by the dialog
                // itself through the RunWorkerAsync callback.
                blockingProgressDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Is the selected device online.
        /// </summary>
        /// <returns>True if online, false otherwise</returns>
        private bool IsSelectedDeviceOnline()
        {
            bool result = false;
            HardwareDeviceTreeNodeData deviceNodeData = GetDeviceNodeData(treeControl.TreeList.FocusedNode);
            if (deviceNodeData != null)
            {
                return IsTTSOnline(deviceNodeData.World.Id, deviceNodeData.Device);
            }

            if (GetVoiceNodeData(treeControl.TreeList.FocusedNode) != null)
            {
                // A voice node's device is its direct parent.
                deviceNodeData = GetDeviceNodeData(treeControl.TreeList.FocusedNode.ParentNode);
                if (deviceNodeData != null)
                {
                    return IsTTSOnline(deviceNodeData.World.Id, deviceNodeData.Device);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Get a device node depending on what is currently selected.
        /// </summary>
        /// <returns>TreeListNode</returns>
        private TreeListNode GetDeviceNode()
        {
            if (IsVoiceNodeSelected)
            {
                return treeControl.TreeList.FocusedNode.ParentNode;
            }

            if (IsDeviceNodeSelected)
            {
                return treeControl.TreeList.FocusedNode;
            }

            return null;
        }

        /// <summary>
        /// Get the world tree node from the focused node.
        /// </summary>
        /// <returns>World tree node</returns>
        private TreeListNode GetWorldNodeFromFocusedNode()
        {
            if (IsVoiceNodeSelected)
            {
                // A voice sits two levels under its world and a device sits one level under it.
                // Otherwise the focused node itself is taken as the world, or null if nothing is
                // focused.
                return treeControl.TreeList.FocusedNode.ParentNode.ParentNode;
            }

            if (IsDeviceNodeSelected)
            {
                return treeControl.TreeList.FocusedNode.ParentNode;
            }

            return treeControl.TreeList.FocusedNode;
        }

        /// <summary>
        /// Do the specified node or any of its children have voices.
        /// </summary>
        /// <param name="node">TreeListNode</param>
        /// <returns>True if one or more nodes have voices, false otherwise</returns>
        private bool HasVoices(TreeListNode node)
        {
            // This recurses through all descendants and stops at the first voice found.
            bool result = false;
            if (GetVoiceNodeData(node) != null)
            {
                result = true;
            }
            else
            {
                // node must not be null here. EnableDisableControls passes FocusedNode, which
                // assumes a node is always focused.
                foreach (TreeListNode childNode in node.Nodes)
                {
                    if (HasVoices(childNode))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Is this voice name in the device tree.
        /// </summary>
        /// <returns>True if in use, false otherwise</returns>
        private bool IsVoiceInDeviceTree()
        {
            bool result = false;
            if (voicePackageInfo != null)
            {
                // Is the voice already in the device tree? Is the selected node a device or are we
                // select a world and need to add the voice to all devices except the ones that already
                // have it on them? If the world has all the voices and same names/version then the
                // voice is already in the tree.
                TreeListNode deviceNode = GetDeviceNode();
                // With a voice or device focused, only that device is checked. The world-wide
                // count below applies only when a world node is focused.
                if (deviceNode != null)
                {
                    foreach (TreeListNode childNode in deviceNode.Nodes)
                    {
                        VoiceTreeNodeData nodeData = GetVoiceNodeData(childNode);
                        // CompareTo is called with false. That argument's meaning is defined by
                        // TTSVoicePackageInfo, but the same call is used for both device and world
                        // checks.
                        if (nodeData != null && nodeData.VoicePackageInfo.CompareTo(voicePackageInfo, false))
                        {
                            result = true;
                            break;
                        }
                    }

                    return result;
                }

                TreeListNode worldNode = GetWorldNodeFromFocusedNode();
                if (worldNode != null)
                {
                    int voiceCount = 0;
                    foreach (TreeListNode deviceNodes in worldNode.Nodes)
                    {
                        foreach (TreeListNode voiceNodes in deviceNodes.Nodes)
                        {
                            VoiceTreeNodeData nodeData = GetVoiceNodeData(voiceNodes);
                            if (nodeData != null && nodeData.VoicePackageInfo.CompareTo(voicePackageInfo, false))
                            {
                                voiceCount++;
                            }
                        }
                    }

                    // For a world, the package counts as present only when the number of matching
                    // voices equals the number of device nodes. For example, 3 devices with 2
                    // matches gives false, so Add still targets the third. A device carrying two
                    // matching voices can mask another that has none.
                    result = voiceCount == worldNode.Nodes.Count;
                }
            }

            return result;
        }

        /// <summary>
        /// Add the selected voice to the tree if it is not already in the tree.
        /// </summary>
        /// <param name="selectedDeviceNode">The currently selected device node</param>
        /// <param name="deviceNodeData">The HardwareDeviceTreeNodeData</param>
        private void AddSelectedVoiceToTree(TreeListNode selectedDeviceNode, HardwareDeviceTreeNodeData deviceNodeData)
        {
            if (voicePackageInfo != null && !IsVoiceOnDevice(selectedDeviceNode))
            {
                string voiceLanguage = FormatVoiceNameAndLanguage(voicePackageInfo);
                VoiceTreeNodeData nodeData = AddVoiceNode(deviceNodeData, voiceLanguage, false);
                nodeData.InstallAction = VoiceTreeNodeData.Action.Install;
                nodeData.ConfigStatusText = installPendingText;
                nodeData.VoicePackageInfo = voicePackageInfo;
                selectedDeviceNode.ExpandAll();
            }
        }

        /// <summary>
        /// Is the selected voice package already under the specified device node.
        /// </summary>
        /// <param name="deviceNode">TreeListNode</param>
        /// <returns>True if present, false otherwise</returns>
        private bool IsVoiceOnDevice(TreeListNode deviceNode)
        {
            foreach (TreeListNode childNode in deviceNode.Nodes)
            {
                VoiceTreeNodeData nodeData = GetVoiceNodeData(childNode);
                if (nodeData != null && nodeData.VoicePackageInfo.CompareTo(voicePackageInfo, false))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Is any action pending.
        /// </summary>
        /// <returns>True if one or more actions are pending, false otherwise</returns>
        private bool IsAnyActionPending()
        {
            return GetSelectedActions().Count > 0;
        }

        /// <summary>
        /// Get the TreeNodeData from the TreeList for the specified node.
        /// </summary>
        /// <param name="node">TreeListNode</param>
        /// <returns>WorldTreeNodeData</returns>
        private WorldTreeNodeData GetWorldNodeData(TreeListNode node)
        {
            return treeControl.TreeList.GetDataRecordByNode(node) as WorldTreeNodeData;
        }

        /// <summary>
        /// Get the TreeNodeData from the TreeList for the specified node.
        /// </summary>
        /// <param name="node">TreeListNode</param>
        /// <returns>VoiceTreeNodeData</returns>
        private VoiceTreeNodeData GetVoiceNodeData(TreeListNode node)
        {
            return treeControl.TreeList.GetDataRecordByNode(node) as VoiceTreeNodeData;
        }

        /// <summary>
        /// Get the TreeNodeData from the TreeList for the specified node.
        /// </summary>
        /// <param name="node">TreeListNode</param>
        /// <returns>HardwareDeviceTreeNodeData</returns>
        private HardwareDeviceTreeNodeData GetDeviceNodeData(TreeListNode node)
        {
            return treeControl.TreeList.GetDataRecordByNode(node) as HardwareDeviceTreeNodeData;
        }

        /// <summary>
        /// Mark the node for deletion.
        /// </summary>
        /// <param name="treeNode">TreeListNode</param>
        /// <param name="voiceNode">VoiceTreeNodeData</param>
        private void MarkNodeForUninstall(TreeListNode treeNode, VoiceTreeNodeData voiceNode)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<TreeListNode, VoiceTreeNodeData>(MarkNodeForUninstall), treeNode, voiceNode);
                return;
            }

            if (voiceNode != null)
            {
                if (voiceNode.IsInstalled)
                {
                    voiceNode.InstallAction = VoiceTreeNodeData.Action.Uninstall;
                    voiceNode.ConfigStatusText = uninstallPendingText;
                }
                else
                {
                    // No reason to mark it to uninstall since it isn't even installed.
                    treeControl.TreeList.DeleteNode(treeNode);
                }
            }
        }

        /// <summary>
        /// Mark all voice nodes for deletion.
        /// </summary>
        /// <param name="selectedDeviceNode">TreeListNode</param>
        private void RemoveVoiceNodes(TreeListNode selectedDeviceNode)
        {
            // The loop runs backwards because MarkNodeForUninstall can delete the child at the
            // current index.
            for (int index = selectedDeviceNode.Nodes.Count - 1; index >= 0; index--)
            {
                VoiceTreeNodeData voiceNode = GetVoiceNodeData(selectedDeviceNode.Nodes[index]);
                if (voiceNode != null)
                {
                    MarkNodeForUninstall(selectedDeviceNode.Nodes[index], voiceNode);
                }
            }
        }

        /// <summary>
        /// Reset any pending voice adds.
        /// </summary>
        private void ResetPendingAdds()
        {
            foreach (TreeListNode worldNode in treeControl.TreeList.Nodes)
            {
                ResetWorldNode(worldNode);
            }
        }

        /// <summary>
        /// Reset a voice node.
        /// </summary>
        /// <param name="node">TreeListNode</param>
        /// <param name="nodeData">VoiceTreeNodeData</param>
        private void ResetVoiceNode(TreeListNode node, VoiceTreeNodeData nodeData)
        {
            if (node != null && nodeData != null)
            {
                // A reset restores an installed voice to "installed" with no action and deletes
                // any voice that was only pending install.
                if (nodeData.IsInstalled)
                {
                    nodeData.ConfigStatusText = installedText;
                    nodeData.InstallAction = VoiceTreeNodeData.Action.None;
                }
                else
                {
                    MarkNodeForUninstall(node, nodeData);
                }
            }
        }

        /// <summary>
        /// Reset a device node.
        /// </summary>
        /// <param name="deviceNode">TreeListNode</param>
        private void ResetDeviceNode(TreeListNode deviceNode)
        {
            // See if there are any pending adds.
            if (deviceNode != null)
            {
                // The loop runs backwards because ResetVoiceNode can delete the node at the
                // current index, and a forward loop would skip the next sibling.
                for (int index = deviceNode.Nodes.Count - 1; index >= 0; index--)
                {
                    VoiceTreeNodeData voiceNodeData = GetVoiceNodeData(deviceNode.Nodes[index]);
                    if (voiceNodeData != null)
                    {
                        ResetVoiceNode(deviceNode.Nodes[index], voiceNodeData);
                    }
                }
            }
        }

        /// <summary>
        /// Reset a world node.
        /// </summary>
        /// <param name="worldNode">TreeListNode</param>
        private void ResetWorldNode(TreeListNode worldNode)
        {
            for (int index = worldNode.Nodes.Count - 1; index >= 0; index--)
            {
                ResetDeviceNode(worldNode.Nodes[index]);
            }
        }

        /// <summary>
        /// Process pending install actions.
        /// </summary>
        private void ProcessInstallActions()
        {
            List<VoiceTreeNodeData> pendingActions = GetSelectedActions(VoiceTreeNodeData.Action.Install);
            EnableDisableControls();

            foreach (VoiceTreeNodeData action in pendingActions)
            {
                // Pending actions for offline devices are skipped, not counted, and stay pending.
                if (IsTTSOnline(action.HardwareDeviceTreeNodeData.World.Id, action.HardwareDeviceTreeNodeData.Device))
                {
                    // Is this device secure?
                    bool isSsl = DeviceService.SupportsSsl(action.HardwareDeviceTreeNodeData.World.Id, action.HardwareDeviceTreeNodeData.Device);
                    string username;
                    string password;
                    int port;
                    // The credentials and port depend on whether the device supports SSL, and are
                    // fetched for each action.
                    FTPConnection.GetCredentials(isSsl, out username, out password, out port);

                    // Create the network action.
                    TTS1InstallVoiceAction networkAction = new TTS1InstallVoiceAction(
                        action.HardwareDeviceTreeNodeData.World.Id,
                        action.HardwareDeviceTreeNodeData.Device,
                        action.HardwareDeviceTreeNodeData.IPAddress,
                        username, password, port, isSsl, voiceLocationTextBox.Text,
                        Path.GetFileName(voiceLocationTextBox.Text), action.ItemText);

                    actionCount++;
                    networkAction.ProgressChanged += OnInstallProgressChanged;
                    networkAction.ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Process pending remove actions.
        /// </summary>
        private void ProcessRemoveActions()
        {
            List<VoiceTreeNodeData> pendingActions = GetSelectedActions(VoiceTreeNodeData.Action.Uninstall);
            EnableDisableControls();
            foreach (VoiceTreeNodeData action in pendingActions)
            {
                if (IsTTSOnline(action.HardwareDeviceTreeNodeData.World.Id, action.HardwareDeviceTreeNodeData.Device))
                {
                    // Remove actions show text in the progress cell, which selects the text editor
                    // rather than the bar.
                    action.ProgressText = Resources.IdUninstalling + "...";

                    // Create the network action.
                    string ttsVoice = TTSVoiceVersionInfo.CreateTTSVoiceVersionInfoString(action.VoicePackageInfo.Language,
                        action.VoicePackageInfo.Name, action.VoicePackageInfo.VoiceVersion);
                    TTS1RemoveVoiceAction networkAction = new TTS1RemoveVoiceAction(
                        action.HardwareDeviceTreeNodeData.World.Id,
                        action.HardwareDeviceTreeNodeData.Device,
                        action.HardwareDeviceTreeNodeData.IPAddress,
                        ttsVoice, action.ItemText);

                    actionCount++;
                    networkAction.ProgressChanged += OnRemoveProgressChanged;
                    networkAction.ExecuteAsync();
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Treat a key press Event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void OnTreeListKeyUp(object sender, KeyEventArgs e)
        {
            // PerformClick is ignored when the button is disabled, so the keys follow the same
            // enable rules as the buttons.
            if (e.KeyCode == Keys.Delete)
            {
                removeVoiceButton.PerformClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                addVoiceButton.PerformClick();
            }
        }

        /// <summary>
        /// Decide the repository to use for a specific tree list node.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">GetCustomNodeCellEditEventArgs</param>
        private void OnTreeCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Show the progress edit box only if we have progress text, otherwise, don't show the
            // progress text column.
            if (e.Column == treeControl.ProgressColumn)
            {
                VoiceTreeNodeData nodeData = GetVoiceNodeData(e.Node);
                if (nodeData != null)
                {
                    // Any progress text takes priority, and the bar appears only for installs that
                    // have reported more than 0 percent.
                    if (!string.IsNullOrEmpty(nodeData.ProgressText))
                    {
                        e.RepositoryItem = treeControl.ProgressTextEdit;
                    }
                    else if (nodeData.InstallAction == VoiceTreeNodeData.Action.Install && nodeData.Progress > 0)
                    {
                        e.RepositoryItem = treeControl.ProgressBar;
                    }
                    else
                    {
                        e.RepositoryItem = treeControl.ProgressTextEdit;
                    }
                }
            }
        }

        /// <summary>
        /// Update controls when a tree node has been focused.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">FocusedNodeChangedEventArgs</param>
        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // While updating, focus changes do not touch the buttons, which stay disabled until
            // the last action completes.
            if (!updatingDevices)
            {
                EnableDisableControls();
            }
        }

        /// <summary>
        /// Decide the appearance of a tree list node.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">CustomDrawNodeCellEventArgs</param>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Show online/offline status and the appropriate background color.
            if (e.Column == treeControl.ConfigurationStatusColumn)
            {
                HardwareDeviceTreeNodeData nodeData = GetDeviceNodeData(e.Node);
                if (nodeData != null)
                {
                    // Online state is queried on every paint of a status cell, not cached.
                    bool isOnline = IsTTSOnline(nodeData.World.Id, nodeData.Device);
                    e.CellText = isOnline ? Resources.IdOnline : Resources.IdOffline;
                    // The background colour is left alone on the focused node so the selection
                    // highlight stays visible.
                    if (!e.Node.Focused)
                    {
                        e.Appearance.BackColor = isOnline ? DefaultTreeColor.OnlineColor : DefaultTreeColor.OfflineColor;
                    }
                }
            }
            else if (e.Column == treeControl.ProgressColumn)
            {
                VoiceTreeNodeData nodeData = GetVoiceNodeData(e.Node);
                if (nodeData != null && !string.IsNullOrEmpty(nodeData.ProgressText))
                {
                    e.CellText = nodeData.ProgressText;
                    if (!e.Node.Focused)
                    {
                        e.Appearance.BackColor = DefaultTreeColor.OnlineWithLiveControlChangesColor;
                    }
                }
                else
                {
                    e.CellText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Update the tree with online/offline status.
        /// </summary>
        /// <param name="world">Byte</param>
        /// <param name="device">DeviceTypeId</param>
        /// <param name="isOnline">True if device is online, false otherwise</param>
        private void OnDeviceNetworkStateChanged(byte world, DeviceTypeId device, bool isOnline)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceNetworkStateChangedHandler(OnDeviceNetworkStateChanged), world, device, isOnline);
                return;
            }

            TreeListNode deviceNode = FindTTS(world, device);
            if (deviceNode != null)
            {
                // Only a repaint is needed, since the status cell reads online state while
                // drawing.
                treeControl.TreeList.RefreshNode(deviceNode);
            }
        }

        /// <summary>
        /// Thread function to extract voice package information and verify a package.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            SetDialogMessage(Resources.IdExtractingPackageInfo);
            // This runs on the worker thread but reads voiceLocationTextBox.Text. The result is
            // written to voicePackageInfo, which the UI thread reads once the blocking dialog
            // closes.
            voicePackageInfo = TTSVoicePackage.ExtractTTSVoicePackageInformation(voiceLocationTextBox.Text);
            if (voicePackageInfo != null)
            {
                // Verify the package has not been tampered with.
                SetDialogMessage(Resources.IdVerifyingVoicePackage);
                // A package whose information extracts but fails signature verification is
                // discarded, so voicePackageInfo is null and no voice can be added.
                if (!TTSVoicePackage.VerifyTTSVoicePackage(voiceLocationTextBox.Text, Properties.Resources.VoicePackagePublicKey))
                {
                    voicePackageInfo = null;
                }
            }
        }

        /// <summary>
        /// Close the dialog once we're done.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A package whose check ended in an error is not taken, as one that failed it.
            if (e.Error != null)
                voicePackageInfo = null;
            // Closing the blocking dialog is what releases ShowDialog in VerifyPackage.
            blockingProgressDialog.CloseDialog(true);
        }

        /// <summary>
        /// Handle the user clicking on the select voice button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void OnSelectVoicePackageClick(object sender, EventArgs e)
        {
            if (PromptUserForVoicePackage())
            {
                // VerifyPackage returns only after the modal progress dialog closes, which happens
                // in OnBackgroundWorkerCompleted. That ordering makes voicePackageInfo final by
                // the time the next line reads it.
                VerifyPackage();
                // Pending adds of the previous package are dropped before any new one is
                // added, so only one package is ever pending install. Installs all use
                // voiceLocationTextBox.Text.
                ResetPendingAdds();
                if (voicePackageInfo != null)
                {
                    EnableDisableControls();
                    // The new package is queued at once for the focused node, the same as the user
                    // pressing Add.
                    addVoiceButton.PerformClick();

                    // Focus on the update button.
                    updateButton.Focus();
                }
            }

            EnableDisableControls();
        }

        /// <summary>
        /// Handle the network action progress changed event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="status">NetworkActionStatus</param>
        /// <param name="percentComplete">Integer</param>
        /// <param name="text">String (Optional)</param>
        private void OnInstallProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, NetworkActionStatus, int, string>(OnInstallProgressChanged),
                    sender, status, percentComplete, text);
                return;
            }

            bool isActionCompleted = NetworkAction.IsActionFinished(status);
            // The sender is cast directly, so this handler must only be attached to
            // TTS1InstallVoiceAction instances.
            TTS1InstallVoiceAction action = (TTS1InstallVoiceAction)sender;

            // Clear the pending flag and update the progress and installed state of the selected node.
            TreeListNode networkSlotNode = FindVoiceNode(action.World, action.Device, action.VoiceName);
            if (networkSlotNode != null)
            {
                VoiceTreeNodeData nodeData = GetVoiceNodeData(networkSlotNode);
                if (nodeData != null)
                {
                    if (isActionCompleted)
                    {
                        // A failed install leaves the node in the tree with the failed status and
                        // IsInstalled false. A later reset removes it as an uninstalled add.
                        bool wasSuccessful = NetworkAction.WasActionSuccessful(status);
                        nodeData.IsInstalled = wasSuccessful;
                        nodeData.ConfigStatusText = wasSuccessful ? installedText : failedText;
                        nodeData.ProgressText = null;
                        nodeData.InstallAction = VoiceTreeNodeData.Action.None;
                    }
                    else
                    {
                        // Progress comes from the action's own PercentageComplete rather than the
                        // percentComplete argument. It feeds the progress bar chosen in
                        // OnTreeCustomNodeCellEdit once it is above 0.
                        nodeData.Progress = action.PercentageComplete;
                        if (action.InstallingVoice)
                        {
                            nodeData.ConfigStatusText = Resources.IdInstallingVoice;
                            nodeData.ProgressText = Resources.IdPleaseWaitInstallingVoice;
                        }
                        else
                        {
                            nodeData.ConfigStatusText = Resources.IdUploadingFiles;
                        }
                    }
                }
            }

            if (isActionCompleted)
            {
                actionCompleteCount++;
                // actionCompleteCount and actionCount are shared by install and remove actions
                // started from one update, so updatingDevices is cleared only when the last action
                // of either kind finishes.
                if (actionCompleteCount == actionCount)
                {
                    updatingDevices = false;
                    EnableDisableControls();
                }
            }
        }

        /// <summary>
        /// Handle the add button click event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            if (treeControl.TreeList.FocusedNode != null)
            {
                TreeListNode deviceNode = GetDeviceNode();

                // If the node is null, we are at the world level and need to add the
                // selected voice to each online device.
                if (deviceNode != null)
                {
                    HardwareDeviceTreeNodeData deviceNodeData = GetDeviceNodeData(deviceNode);
                    // deviceNodeData is dereferenced without a check, relying on GetDeviceNode
                    // returning only device nodes.
                    if (IsTTSOnline(deviceNodeData.World.Id, deviceNodeData.Device))
                    {
                        AddSelectedVoiceToTree(deviceNode, deviceNodeData);
                    }
                }
                else
                {
                    TreeListNode worldNode = GetWorldNodeFromFocusedNode();
                    if (worldNode != null)
                    {
                        foreach (TreeListNode childNodes in worldNode.Nodes)
                        {
                            HardwareDeviceTreeNodeData deviceNodeData = GetDeviceNodeData(childNodes);
                            // The null check is on the tree node, not on deviceNodeData. Every
                            // child of a world node is expected to be a device node.
                            if (childNodes != null && IsTTSOnline(deviceNodeData.World.Id, deviceNodeData.Device))
                            {
                                AddSelectedVoiceToTree(childNodes, deviceNodeData);
                            }
                        }
                    }
                }
            }

            EnableDisableControls();
        }

        /// <summary>
        /// Handle the network action progress changed event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="status">NetworkActionStatus</param>
        /// <param name="percentComplete">Integer</param>
        /// <param name="text">String (Optional)</param>
        private void OnRemoveProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, NetworkActionStatus, int, string>(OnRemoveProgressChanged),
                    sender, status, percentComplete, text);
                return;
            }

            bool isActionCompleted = NetworkAction.IsActionFinished(status);
            // The sender is cast directly, so this handler must only be attached to
            // TTS1RemoveVoiceAction instances.
            TTS1RemoveVoiceAction action = (TTS1RemoveVoiceAction)sender;

            // Clear the pending flag and update the installed state of the selected node.
            TreeListNode networkSlotNode = FindVoiceNode(action.World, action.Device, action.VoiceName);
            if (networkSlotNode != null)
            {
                VoiceTreeNodeData nodeData = GetVoiceNodeData(networkSlotNode);
                if (nodeData != null)
                {
                    if (isActionCompleted)
                    {
                        if (NetworkAction.WasActionSuccessful(status))
                        {
                            nodeData.IsInstalled = false;
                        }

                        nodeData.InstallAction = VoiceTreeNodeData.Action.None;
                        // After a successful removal IsInstalled is false, so ResetVoiceNode
                        // deletes the node. After a failure it stays, with its status set back to
                        // installed.
                        ResetVoiceNode(networkSlotNode, nodeData);
                    }
                }
            }

            if (isActionCompleted)
            {
                actionCompleteCount++;
                if (actionCompleteCount == actionCount)
                {
                    updatingDevices = false;
                    EnableDisableControls();
                }
            }
        }

        /// <summary>
        /// Handle the remove button click event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            // World, device and voice nodes sit at three fixed depths. Anything that is neither a
            // world nor a device is handled as a voice.
            if (IsWorldNodeSelected)
            {
                foreach (TreeListNode deviceNodes in treeControl.TreeList.FocusedNode.Nodes)
                {
                    RemoveVoiceNodes(deviceNodes);
                }
            }
            else if (IsDeviceNodeSelected)
            {
                RemoveVoiceNodes(treeControl.TreeList.FocusedNode);
            }
            else // Must be voice node.
            {
                VoiceTreeNodeData voiceNodeData = GetVoiceNodeData(treeControl.TreeList.FocusedNode);
                if (voiceNodeData != null)
                {
                    // The Delete key reaches this through removeVoiceButton.PerformClick, which
                    // does nothing while the button is disabled.
                    MarkNodeForUninstall(treeControl.TreeList.FocusedNode, voiceNodeData);
                    // If the voice was not installed the node has already been deleted, and this
                    // only sets text on the detached data.
                    voiceNodeData.ConfigStatusText = uninstallPendingText;
                }
            }

            EnableDisableControls();
        }

        /// <summary>
        /// Handle the reset button click event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void OnResetButtonClick(object sender, EventArgs e)
        {
            foreach (TreeListNode worldNode in treeControl.TreeList.Nodes)
            {
                ResetWorldNode(worldNode);
            }

            EnableDisableControls();
        }

        /// <summary>
        /// Update the device with any pending actions.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void OnUpdateDeviceButtonClick(object sender, EventArgs e)
        {
            // The counters are reset before any action starts, so completions from this update are
            // never compared against counts left over from an earlier one.
            actionCompleteCount = 0;
            actionCount = 0;
            // The flag is set before actions are queued so that EnableDisableControls, called
            // inside ProcessRemoveActions and ProcessInstallActions, already disables the buttons.
            updatingDevices = true;

            // Removals are queued before installs. Both run asynchronously, so this sets the start
            // order only, not the order in which they finish.
            ProcessRemoveActions();
            ProcessInstallActions();

            // When every pending action belongs to an offline device, no action starts and no
            // progress callback will ever clear updatingDevices, so it is cleared here.
            if (actionCount == 0) // Nothing to update.
            {
                updatingDevices = false;
                actionCompleteCount = actionCount;
                EnableDisableControls();
            }
        }

        /// <summary>
        /// Query the installed voices from the TTS.
        /// </summary>
        /// <param name="tts1">TTS1</param>
        private void RequestInstalledVoices(TTS1 tts1)
        {
            TTS1QueryInstalledVoicesAction networkAction = new TTS1QueryInstalledVoicesAction(
                tts1.World.Id, tts1.GetDeviceTypeId(), tts1.PrimaryIPAddress);

            networkAction.ProgressChanged += OnRequestVoicesProgressChanged;
            networkAction.ExecuteAsync();
        }

        /// <summary>
        /// Handle the network action progress changed event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="status">NetworkActionStatus</param>
        /// <param name="percentComplete">Integer</param>
        /// <param name="text">String (Optional)</param>
        private void OnRequestVoicesProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                TTS1QueryInstalledVoicesAction networkAction = (TTS1QueryInstalledVoicesAction)sender;
                AddInstalledVoices(networkAction.World, networkAction.Device, networkAction.InstalledVoices);
            }
        }
        
        #endregion

        /// <summary>
        /// Format the voice name and language for display.
        /// </summary>
        /// <param name="voiceName">Name of the voice</param>
        /// <param name="voiceLanguage">The voice language</param>
        /// <returns>The formatted voice name and language</returns>
        private string FormatVoiceNameAndLanguage(string voiceName, string voiceLanguage)
        {
            // ToUpper uses the current culture, while lookups compare with OrdinalIgnoreCase.
            return string.Format("{0} {1}", voiceName, voiceLanguage).ToUpper();
        }

        /// <summary>
        /// Format the voice name and language for display.
        /// </summary>
        /// <param name="package">Voice package information</param>
        /// <returns>The formatted voice name and language</returns>
        private string FormatVoiceNameAndLanguage(TTSVoicePackageInfo package)
        {
            return FormatVoiceNameAndLanguage(package.Name, package.Language);
        }

        /// <summary>
        /// Add installed voices to the tree.
        /// </summary>
        /// <param name="worldId">World ID</param>
        /// <param name="device">The device</param>
        /// <param name="installedVoices">List of installed voices</param>
        private void AddInstalledVoices(byte worldId, DeviceTypeId device, List<TTSVoiceVersionInfo> installedVoices)
        {
            if (InvokeRequired)
            {
                // Query results arrive on a network thread. The data-source changes must run on
                // the UI thread, so the call is re-posted.
                BeginInvoke(new Action<byte, DeviceTypeId, List<TTSVoiceVersionInfo>>(AddInstalledVoices),
                    worldId, device, installedVoices);
                return;
            }

            TreeListNode parentNode = FindTTS(worldId, device);
            if (parentNode != null)
            {
                HardwareDeviceTreeNodeData parentNodeData = GetDeviceNodeData(parentNode);
                if (parentNodeData != null)
                {
                    foreach (TTSVoiceVersionInfo info in installedVoices)
                    {
                        // The display name is the voice name and language code joined by a space
                        // and upper-cased, for example "ANNA EN-US". Lookups compare against this
                        // same form.
                        string voiceLanguage = FormatVoiceNameAndLanguage(info.VoiceName, info.LanguageCode);
                        
                        TTSVoicePackageInfo ttsVoicePackageInfo = new TTSVoicePackageInfo()
                        {
                            Name = info.VoiceName,
                            Language = info.LanguageCode,
                            VoiceVersion = info.Version
                        };

                        VoiceTreeNodeData nodeData = AddVoiceNode(parentNodeData, voiceLanguage, true);
                        nodeData.VoicePackageInfo = ttsVoicePackageInfo;
                        nodeData.ConfigStatusText = installedText;
                    }

                    // Voices are appended without checking for existing nodes, so a repeated query
                    // for the same device would duplicate them.
                    parentNode.ExpandAll();
                }
            }
        }
    }
}
