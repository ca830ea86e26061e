/*
 * Shows the project's worlds and hardware devices in a DevExpress tree list whose rows are
 * adapters held in a MainEntityAdapterManager list, indexed by node Id and locked while several
 * handlers iterate it. Opening a project calls Activate, which builds the adapters, binds them as
 * the data source and subscribes to observer, network and tree events; closing calls Deactivate,
 * which discards them and unsubscribes. Core entity events are marshalled to the UI thread and
 * add, delete or move adapters among standard folders, emergency folders and LSI adapters, after
 * which the world's emergency configuration is rebuilt from the tree. Alarm and status events are
 * queued and drained on a timer, and drag and drop reuses the move logic.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using DevExpress.XtraTreeList.Nodes;
using System.Timers;
using Teltetia.Devices;
using DevExpress.XtraGrid.Columns;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Gui.Main;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Network.IP;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui
{
	/// <summary>
	/// This class manages the screen representation of Teltetia Universe entities.  It's responsible for creation, deletion,
	/// and rearrangement of the hierarchy of world-wide device lists.  Things like standard views, emergency views, and failover
	/// arrangements are reflected in the hierarchical arrangement of the Universe, worlds, systems, devices, and the rest.  This
	/// class modifies those hierarchical lists based on various conditions in the system, and builds the maps between the core
	/// entities and the front end GUI representations of them.
	/// </summary>
	public class MainTreeListController : TreeListController
	{
		/// <summary>
		/// Created in the constructor with this controller. Its Adapters list is the tree's data
		/// source and is indexed by TreeListNode.Id throughout. It is also the lock object for code
		/// that iterates or edits the list.
		/// </summary>
		MainEntityAdapterManager entityAdapterManager = null;
		/// <summary>
		/// Kept only to refresh the tool strip when focus changes and to switch the Id column to
		/// custom sorting in Activate.
		/// </summary>
		Main.MainWindowView mainWindowView = null;

		/// <summary>
		/// The universe entity that the selected node represents, if any.
		/// </summary>
		public UniverseEntity SelectedNodeEntity
		{
			get
			{
				UniverseEntity entity = null;
				// Goes through SelectedEntityAdapter, so the result follows the focused node and
				// is null when no node has focus.
				if (SelectedEntityAdapter != null)
				{
					entity = this.SelectedEntityAdapter.UniverseEntity;
				}
				return entity;
			}
		}

		/// <summary>
		/// The universe entity that the selected node's parent represents, if any.
		/// </summary>
		public UniverseEntity SelectedNodeParentEntity
		{
			get
			{
				UniverseEntity entity = null;
				if (TreeList.FocusedNode != null && TreeList.FocusedNode.ParentNode != null)
				{
					// Reads the parent's bound record through GetDataRecordByNode, where
					// SelectedEntityParentAdapter indexes Adapters by Id. The cast throws if that
					// record is not a MainTreeEntityAdapter.
					entity = ((MainTreeEntityAdapter)TreeList.GetDataRecordByNode(TreeList.FocusedNode.ParentNode)).UniverseEntity;
				}
				return entity;
			}
		}

		/// <summary>
		/// The selected entity's adapter, if any
		/// </summary>
		public virtual MainTreeEntityAdapter SelectedEntityAdapter
		{
			get
			{
				MainTreeEntityAdapter adapter = null;
				if (TreeList.FocusedNode != null)
				{
					// The focused node's Id is used directly as an index into Adapters, the list
					// bound as the tree's DataSource in Activate.
					adapter = entityAdapterManager.Adapters[TreeList.FocusedNode.Id];
				}
				return adapter;
			}
		}

		/// <summary>
		/// The selected entity's parent's adapter, if any
		/// </summary>
		public virtual MainTreeEntityAdapter SelectedEntityParentAdapter
		{
			get
			{
				MainTreeEntityAdapter adapter = null;
				if (TreeList.FocusedNode != null && TreeList.FocusedNode.ParentNode != null)
				{
					adapter = entityAdapterManager.Adapters[TreeList.FocusedNode.ParentNode.Id];
				}
				return adapter;
			}
		}

		/// <summary>
		/// Used to respond to an expanded or contracted node.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnTreeListNodeChanged(object sender, NodeChangedEventArgs e)
		{
			if (e.Node != null)
			{
				// Only expand and collapse changes are copied back to the adapter.
				// OnTreeListCustomDrawNodeCell reapplies adapter.Expanded to the node on every
				// draw, so without this write the next repaint would undo the user's expand or
				// collapse. The count check skips node Ids past the end of Adapters.
				if (e.ChangeType == NodeChangeTypeEnum.Expanded)
				{
					if (entityAdapterManager.Adapters.Count > e.Node.Id)
					{
						entityAdapterManager.Adapters[e.Node.Id].Expanded = e.Node.Expanded;
					}
				}
			}
		}

		/// <summary>
		/// This method is used to process key down events for keyboard shortcuts.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnViewKeyDown(object sender, KeyEventArgs e)
		{
			// The Apps (context menu) key opens the focused row's menu at the top-left corner of
			// its third cell (cell index 2), converted to screen coordinates. ShowPopupMenu
			// converts the point back and hit-tests it before showing anything.
			if (e.KeyCode == Keys.Apps)
			{
				if (TreeList.FocusedNode != null)
				{
					System.Drawing.Rectangle bounds = (TreeList.ViewInfo.RowsInfo[TreeList.FocusedNode].Cells[2] as DevExpress.XtraTreeList.ViewInfo.CellInfo).Bounds;
					System.Drawing.Point point = (TreeList.PointToScreen(new System.Drawing.Point(bounds.Left, bounds.Top)));
					this.ShowPopupMenu(TreeList.FocusedNode.Id, point);
				}
			}
			// Keyboard shortcuts come from the selected adapter's CommandList, and the first
			// KeyboardCommand whose Key matches wins. The key is marked handled even when that
			// command is disabled, so a disabled shortcut still consumes the key and does not fall
			// through to the tree list.
			MainTreeEntityAdapter adapter = SelectedEntityAdapter;
			if (adapter != null)
			{
				if (adapter.CommandList != null)
				{
					foreach (KeyboardCommand keyboardCommand in adapter.CommandList.KeyboardCommands)
					{
						if (keyboardCommand.Key == e.KeyCode)
						{
							if (keyboardCommand.Command.Enabled)
							{
								keyboardCommand.Command.Execute();
							}
							e.Handled = true;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// This method is used to process mouse up events for popping up the context menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnViewMouseUp(object sender, MouseEventArgs e)
		{
			TreeList treeList = sender as TreeList;
			if (treeList != null)
			{
				//we only want to show release of the right button
				if (e.Button == MouseButtons.Right)
				{
					//only allow while the tree list is in its regular state
					if (treeList.State == TreeListState.Regular)
					{
						// Only right-button releases while the tree is in the Regular state get
						// this far; any other state shows no menu. Focus moves to the clicked node
						// before the menu opens, so AfterFocusNode updates the selected adapter
						// and tool strip for the row whose menu is shown. Clicks outside a row
						// indicator or cell do nothing.
						TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
						if ((hitInfo.HitInfoType == HitInfoType.RowIndicator) ||
							(hitInfo.HitInfoType == HitInfoType.Cell))
						{
							treeList.FocusedNode = hitInfo.Node;
							MainTreeEntityAdapter adapter = entityAdapterManager.Adapters[treeList.FocusedNode.Id];
							adapter.ContextMenuStrip.Show(view.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the selected adapter in the entity adapter manager when a node in the tree list gets the focus.  This
		/// will be used by the command system to operate on that selected entity adapter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnTreeListAfterFocusNode(object sender, NodeEventArgs e)
		{
			// The adapter is looked up by node Id and stored as SelectedAdapter, which the command
			// system acts on. RefreshToolStrip is then called with event-handler style arguments
			// so the tool strip re-evaluates against the new selection. e.Node is expected to be
			// non-null.
			entityAdapterManager.SelectedAdapter = entityAdapterManager.Adapters[e.Node.Id];
			mainWindowView.RefreshToolStrip(null, EventArgs.Empty);
		}

		/// <summary>
		/// Constructs this instance based on a tree list passed as a parameter;
		/// </summary>
		/// <param name="treeList">The tree list to control</param>
		public MainTreeListController(TreeList treeList, Main.MainWindowView mainWindowView)
			: base(treeList)
		{
			// Only ProjectOpened and the network timer are hooked here. Every other subscription
			// is made in Activate, which ProjectOpened triggers, and is removed again in
			// Deactivate.
			this.entityAdapterManager = new MainEntityAdapterManager(this);
			this.mainWindowView = mainWindowView;
			Project.ProjectOpened += Project_ProjectOpened;
			NetworkEventsHandlerTimer.Elapsed += NetworkEvents_Handler;
		}

		/// <summary>
		/// This method handles timed chunks of network events to avoid flooding of event updates to the GUI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void NetworkEvents_Handler(object sender, ElapsedEventArgs e)
		{
			// The timer is stopped while the queue is drained and restarted at the end, so no
			// further Elapsed callback starts on the queue while this batch is being processed.
			NetworkEventsHandlerTimer.Stop();
			// The count is read once, so events queued while this loop runs stay in
			// networkEventManager for the next tick. Each EventPair may carry an alarm, a device
			// status or both, and a null pair is skipped. The handlers only mark adapters, and a
			// single ForceUpdate follows the batch: 200 queued events give 200 handler calls but
			// one ForceUpdate.
			int eventCount = networkEventManager.EventCount;
			if (eventCount > 0)
			{
				for (int i = 0; i < eventCount; i++)
				{
					EventPair currentEvent = networkEventManager.Next();
					if (currentEvent != null)
					{
						if (currentEvent.Alarm != null)
						{
							HandleAlarmEvents(currentEvent.Alarm);
						}
						if (currentEvent.DeviceStatus != null)
						{
							HandleDeviceStatusEvents(currentEvent.DeviceStatus);
						}
					}
				}
				viewUpdateManager.ForceUpdate();
			}
			NetworkEventsHandlerTimer.Start();
		}

		/// <summary>
		/// Method to respond to an opened project event from business logic
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Project_ProjectOpened(object sender, EventArgs e)
		{
			Activate();
		}

		/// <summary>
		/// Method to respond to a closed project event from business logic
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Project_ProjectClosed(object sender, EventArgs e)
		{
			// Subscribed in Activate and removed in Deactivate, so it fires only while the tree is
			// active.
			Deactivate();
		}

		/// <summary>
		/// Get the next visible entity adapter following the selected entity adapter in the tree, given parameter
		/// up indicates true to go in the up direction.
		/// </summary>
		/// <param name="selectedAdapter"></param>
		/// <param name="up"></param>
		/// <returns></returns>
		MainTreeEntityAdapter GetNextVisibleAdapter(MainTreeEntityAdapter selectedAdapter, bool up = true)
		{
			// Used by OnCoreEntityDeleted to pick the row that takes focus once the given
			// adapter's row is gone. LSI adapters, world adapters and all other adapters are
			// handled by three separate branches. The first two search among siblings of the same
			// kind instead of using the tree's neighbouring node.
			LSIEntityAdapter selectedLSIAdapter = (selectedAdapter as LSIEntityAdapter);
			if (selectedLSIAdapter != null)
			{
				LSI lsi = (selectedLSIAdapter.Device as LSI);
				// Every LSI adapter of the LSI's world, including the selected one, is keyed by
				// its current visible row index, so the sorted keys give the LSIs in on-screen
				// order.
				Dictionary<int, LSIEntityAdapter> possibleAdapters = new Dictionary<int, LSIEntityAdapter>();

				int visibleIndex = -1;
				visibleIndex = TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(selectedLSIAdapter.ID));

				foreach (LSI lsiDevice in lsi.World.LSIs)
				{
					selectedLSIAdapter = entityAdapterManager.GetEntityAdapter(lsiDevice) as LSIEntityAdapter;
					if (selectedLSIAdapter != null)
					{
						possibleAdapters.Add(TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(selectedLSIAdapter.ID)), selectedLSIAdapter);
					}
				}
				// With no LSIs left in the world, focus goes to the non-LSI device in the world's
				// Controllers folder that appears lowest on screen, or to the folder itself if
				// there is none. largestVisibleIndex starts at 0, so only devices at index 1 or
				// above can be chosen. If the world adapter is missing, control falls through to
				// the generic neighbour logic at the end.
				if (lsi.World.LSIs.Count == 0)
				{
					WorldEntityAdapter lsiWorldAdapter = entityAdapterManager.GetWorldAdapter(lsi.World.Id);
					if (lsiWorldAdapter != null)
					{
						FolderEntityAdapter deviceFolder = lsiWorldAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);

						int largestVisibleIndex = 0;
						MainTreeEntityAdapter selectedEntity = null;
						foreach (HardwareEntityAdapter device in deviceFolder.Devices)
						{
							if (device.Device.DeviceType != DeviceType.LSI)
							{ 
								int index = TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(device.ID));
								if (index > largestVisibleIndex)
								{
									largestVisibleIndex = index;
									selectedEntity = device;
								}
							}
						}
						if (selectedEntity != null)
						{
							return selectedEntity;
						}
						return deviceFolder;
					}
				}
				else
				{
					// Otherwise the LSI just above the selected one is chosen. Example: with LSI
					// rows at 3, 7 and 12 and the selected LSI at 12, the sorted list is 3, 7, 12.
					// result becomes 3, then 7, and the loop stops at 12, returning the LSI at 7.
					// If the selected LSI is the topmost, result stays at the first key, which is
					// the selected LSI itself. A single entry is returned directly.
					if (possibleAdapters.Count == 1)
					{
						List<int> keys = new List<int>(possibleAdapters.Keys);
						return possibleAdapters[keys[0]];
					}
					List<int> visibleIndexes = new List<int>();
					visibleIndexes.AddRange(possibleAdapters.Keys);
					visibleIndexes.Sort();
					int result = visibleIndexes[0];

					foreach (int key in visibleIndexes)
					{
						if (key >= visibleIndex)
						{
							break;
						}
						else
						{
							result = key;
						}
					}
					return possibleAdapters[result];
				}
			}

			// For a world, the other world whose row is closest above it is chosen, falling back
			// to the universe adapter. Example: world rows at 0, 15 and 40 with 40 selected give
			// 15. With 15 selected, 0 fails the greater-than-zero test and 40 is not above it, so
			// the universe adapter is returned.
			WorldEntityAdapter worldAdapter = (selectedAdapter as WorldEntityAdapter);
			if (worldAdapter != null)
			{
				WorldEntityAdapter foundAdapter = null;

				int indexOfSelectedAdapter = TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(worldAdapter.ID));
				int indexOfFoundAdapter = 0;

				foreach (World world in Project.Universe.Worlds)
				{
					if (world.Id != worldAdapter.World.Id)
					{
						WorldEntityAdapter currentWorldAdapter = entityAdapterManager.GetWorldAdapter(world);
						TreeListNode node = TreeList.FindNodeByKeyID(currentWorldAdapter.ID);
						int visibleIndex = TreeList.GetVisibleIndexByNode(node);

						if (visibleIndex > indexOfFoundAdapter && visibleIndex < indexOfSelectedAdapter)
						{
							foundAdapter = currentWorldAdapter;
							indexOfFoundAdapter = visibleIndex;
						}
					}
				}
				if (foundAdapter != null)
				{
					return foundAdapter;
				}
				return entityAdapterManager.TheUniverseEntityAdapter;
			}

			// Any other adapter takes the visible row directly above it, or its parent row when it
			// is the first visible row.
			MainTreeEntityAdapter hardwareAdapter = selectedAdapter;
			if (hardwareAdapter != null)
			{
				TreeListNode selectedAdapterNode = TreeList.FindNodeByKeyID(hardwareAdapter.ID);
				if (selectedAdapterNode.PrevVisibleNode != null)
				{
					TreeListNode prevNode = selectedAdapterNode.PrevVisibleNode;
					return TreeList.GetDataRecordByNode(prevNode) as MainTreeEntityAdapter;
				}
				TreeListNode parentNode = selectedAdapterNode.ParentNode;
				return TreeList.GetDataRecordByNode(parentNode) as MainTreeEntityAdapter;
			}
			return null;
		}

		/// <summary>
		/// Handling for SDK core entity deleted events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCoreEntityDeleted(object sender, UniverseEntityEventArgs e)
		{
			// Observer events may arrive off the UI thread. The handler re-posts itself through
			// BeginInvoke and returns, so everything below runs on the thread that owns the tree.
			// Several other handlers here use the same pattern.
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler<UniverseEntityEventArgs>(OnCoreEntityDeleted), sender, e);
				return;
			}
			World deletedWorld = (e.UniverseEntity as World);
			if (deletedWorld != null)
			{
				WorldEntityAdapter deletedEntityAdapter = entityAdapterManager.GetWorldAdapter(deletedWorld);
				// The next adapter is chosen before DeleteAllAdaptersForWorld runs, because the
				// search needs the deleted world's row and visible index, which are gone
				// afterwards.
				MainTreeEntityAdapter selectedAdapter = GetNextVisibleAdapter(deletedEntityAdapter);

				entityAdapterManager.DeleteAllAdaptersForWorld(deletedWorld);

				// A World is not hardware, so this only notifies the universe adapter.
				UpdateContainingAdapters(e.UniverseEntity, EventType.CoreEntityDeleted, e);

				if (selectedAdapter != null)
				{
					TreeListNode node = TreeList.FindNodeByKeyID(selectedAdapter.ID);
					if (selectedAdapter != null && node != null)
					{
						node.Selected = true;
					}
					TreeList.FocusedNode = node;
					TreeList.MakeNodeVisible(node);
				}
			}
			else
			{
				HardwareDevice deleteDevice = e.UniverseEntity as HardwareDevice;
				if (deleteDevice != null)
				{
					// Row positions are captured before anything is deleted, and -1 is used where
					// an adapter is missing.
					int focusedNodeIndex = TreeList.TopVisibleNodeIndex;
					MainTreeEntityAdapter deletedEntityAdapter = entityAdapterManager.GetEntityAdapter(deleteDevice);
					int deletedEntityIndex = deletedEntityAdapter != null ?  TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(deletedEntityAdapter.ID)) : -1;

					MainTreeEntityAdapter selectedAdapter = deletedEntityAdapter != null ? GetNextVisibleAdapter(deletedEntityAdapter) : null;
					int selectedEntityIndex = selectedAdapter != null ? TreeList.GetVisibleIndexByNode(TreeList.FindNodeByKeyID(selectedAdapter.ID)) : -1;
					int nDeviceDeltaIndex = deletedEntityIndex - selectedEntityIndex;

					LSI deletedLsi = (deleteDevice as LSI);
					if (deletedLsi != null)
					{
						// Devices under a deleted LSI move to the world's master LSI before the
						// LSI's adapter is deleted, so they stay in the tree instead of
						// disappearing with it.
						MoveDevicesToLSIMaster(deletedLsi);
					}
					
					entityAdapterManager.DeleteAdapter(e.UniverseEntity);
					// Deleting an LSI rearranges the whole world view, which also rebuilds the
					// emergency configuration. For any other device, only the configuration is
					// rebuilt from the remaining tree.
					if (deletedLsi != null)
					{
						//To remain consistent with the Matrix WB
						this.UpdateWorldView(entityAdapterManager.GetWorldAdapter(deleteDevice.World.Id), deleteDevice);
					}
					else
					{
						UpdateEmergencyConfiguration(deleteDevice.World);
					}

					UpdateContainingAdapters(e.UniverseEntity, EventType.CoreEntityDeleted, e);

					if (selectedAdapter != null)
					{
						TreeListNode node = TreeList.FindNodeByKeyID(selectedAdapter.ID);
						if (node != null)
						{
							// Keeps the new focus at the screen row the deleted row occupied.
							// Example: top row 10, deleted device at 25 and next adapter at 22
							// give a delta of 3, so the top becomes 7 and the focus at 22 sits 15
							// rows down, as before. The top is clamped at 0. MakeNodeVisible is
							// used only when the focus would fall below the visible rows.
							focusedNodeIndex -= (nDeviceDeltaIndex);
							if (focusedNodeIndex < 0)
							{
								focusedNodeIndex = 0;
							}
							selectedEntityIndex = TreeList.GetVisibleIndexByNode(node);
							node.Selected = true;
							TreeList.FocusedNode = node;
							TreeList.TopVisibleNodeIndex = focusedNodeIndex;
							if (selectedEntityIndex - focusedNodeIndex > TreeList.ViewInfo.VisibleRowCount)
							{
								TreeList.MakeNodeVisible(node);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a device's family to the matching standard subfolder of the world's non-emergency
		/// system folder. Families other than Input, Output, Controller and Processor get null.
		/// </summary>
		FolderEntityAdapter GetWorldSubFolder(WorldEntityAdapter worldAdapter, HardwareDevice hardwareDevice)
        {
			switch (hardwareDevice.GetDeviceFamily())
			{
				case DeviceFamily.Input:
					return worldAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);
				case DeviceFamily.Output:
					return worldAdapter.NonEmergencySystemFolder.Find(FolderType.Outputs);
				case DeviceFamily.Controller:
					return worldAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);
				case DeviceFamily.Processor:
					return worldAdapter.NonEmergencySystemFolder.Find(FolderType.Processors);
				default:
					return null;
			}
		}

		/// <summary>
		/// Picks where a new device's adapter goes and returns a folder adapter or an LSI adapter.
		/// It normalizes the selection and calls itself again: a universe selection becomes the
		/// first world, and a selection in another world becomes the device's world. A non-LSI
		/// device becomes its parent folder or owning LSI, and a standard subfolder becomes the
		/// non-emergency system folder. The rules further down then settle the result.
		/// </summary>
		MainTreeEntityAdapter GetDestinationFolderForAddedDevice(MainTreeEntityAdapter selectedAdapter, HardwareDevice device)
		{
			FolderEntityAdapter folderAdapter = null;
			LSIEntityAdapter lsiAdapter = null;
			WorldEntityAdapter worldAdapter = null;
			List<FolderType> allowedFolderTypes = null;

			// Worlds[0] requires at least one world in the universe.
			if (selectedAdapter is UniverseEntityAdapter)
			{
				worldAdapter = (entityAdapterManager.GetEntityAdapter(Project.Universe.Worlds[0]) as WorldEntityAdapter);
				return GetDestinationFolderForAddedDevice(worldAdapter, device);
			}

			// After this call the selected adapter and the device share a world, so this branch is
			// not taken again.
			if (selectedAdapter.World.Id != device.World.Id)
			{
				worldAdapter = (entityAdapterManager.GetEntityAdapter(device.World) as WorldEntityAdapter);
				return GetDestinationFolderForAddedDevice(worldAdapter, device);
			}

			// A selected device stands for its container. Devices inside an LSI's emergency inputs
			// or outputs folder resolve to that LSI, devices in other folders resolve to the
			// folder, and devices held directly by an LSI resolve to that LSI.
			if (selectedAdapter is HardwareEntityAdapter && !(selectedAdapter is LSIEntityAdapter))
			{
				folderAdapter = entityAdapterManager.Adapters.FindParentFolder(selectedAdapter);
				lsiAdapter = null;
				if (folderAdapter != null)
				{
					if (folderAdapter.FolderType == FolderType.EmergencyInputs || folderAdapter.FolderType == FolderType.EmergencyOutputs)
					{
						lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(folderAdapter.ParentID);
						return GetDestinationFolderForAddedDevice(lsiAdapter, device);
					}
					else
					{
						return GetDestinationFolderForAddedDevice(folderAdapter, device);
					}
				}
				lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(selectedAdapter.ParentID);
				if (lsiAdapter != null)
				{
					return GetDestinationFolderForAddedDevice(lsiAdapter, device);
				}
			}
			worldAdapter = (entityAdapterManager.GetEntityAdapter(selectedAdapter.World) as WorldEntityAdapter);

			if (selectedAdapter is FolderEntityAdapter)
			{
				folderAdapter = (selectedAdapter as FolderEntityAdapter);
				if (folderAdapter.FolderType == FolderType.Controllers || folderAdapter.FolderType == FolderType.Inputs ||
					folderAdapter.FolderType == FolderType.Outputs || folderAdapter.FolderType == FolderType.Processors)
				{
					return GetDestinationFolderForAddedDevice(worldAdapter.NonEmergencySystemFolder, device);
				}
				else if (folderAdapter.FolderType == FolderType.EmergencyInputs || folderAdapter.FolderType == FolderType.EmergencyOutputs)
				{
					lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(folderAdapter.ParentID);
					return GetDestinationFolderForAddedDevice(lsiAdapter, device);
				}
			}

			//emergency system is the first one selected..
			if (selectedAdapter.Item == Resources.IdEmergencySystem && worldAdapter.IsEmergencyView)
			{
				// The emergency system node of an emergency-view world was selected, so the
				// world's emergency master LSI takes its place. With no master, the rules below
				// apply unchanged.
				LSI emergencyMaster = LSI16Manager.GetMaster(worldAdapter.World);
				if (emergencyMaster != null)
				{
					lsiAdapter = entityAdapterManager.GetHardwareAdapter(emergencyMaster) as LSIEntityAdapter;
					return GetDestinationFolderForAddedDevice(lsiAdapter, device);
				}
			}

			//default to world level folders
			if (selectedAdapter.World != worldAdapter.World || selectedAdapter is WorldEntityAdapter || !worldAdapter.IsEmergencyView)
			{
				// Standard-view worlds, world selections and selections from another world get the
				// standard subfolder for the device family. Past this test the world is in
				// emergency view and the selection is not a world.
				return this.GetWorldSubFolder(worldAdapter, device);
			}

			// LSIs are listed under the emergency system folder in emergency view.
			if (device is LSI)
			{
				if (worldAdapter.IsEmergencyView)
				{
					return worldAdapter.EmergencySystemFolder;
				}
				return worldAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);
			}
			PagingStation pagingStation = device as PagingStation;
			// An emergency paging station goes into the inputs folder of the selected LSI, or of
			// the master LSI when the selection is not an LSI. Other paging stations, and
			// emergency ones with no LSI to hold them, fall back to the standard subfolder for
			// their family.
			if (pagingStation != null)
			{
				if (worldAdapter.IsEmergencyView && pagingStation.IsEmergencyPagingStation)
				{
					lsiAdapter = selectedAdapter as LSIEntityAdapter;
					if (lsiAdapter != null)
					{
						return lsiAdapter.InputsFolder;
					}
					LSI emergencyMaster = LSI16Manager.GetMaster(worldAdapter.World);
					if (emergencyMaster != null)
					{
						LSIEntityAdapter masterLsiAdapter = entityAdapterManager.GetHardwareAdapter(emergencyMaster) as LSIEntityAdapter;
						if (masterLsiAdapter != null)
						{
							return masterLsiAdapter.InputsFolder;
						}
					}
				}
				return this.GetWorldSubFolder(worldAdapter, device);
			}
			// In emergency view, a GPIO1 device is placed directly on a selected LSI adapter
			// rather than in one of its folders, matching GetLSIHardwareFolder. Otherwise it goes
			// to its standard subfolder.
			if (device is GPIO1)
			{
				if (worldAdapter.IsEmergencyView)
				{
					lsiAdapter = selectedAdapter as LSIEntityAdapter;
					if (lsiAdapter != null)
					{
						return lsiAdapter;
					}
				}
				return this.GetWorldSubFolder(worldAdapter, device);
			}

			// For all other devices the allowed folder types decide. A selected folder is kept
			// only if its type is allowed. A selected LSI yields itself, its inputs folder or its
			// outputs folder, checked in that order.
			allowedFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(device);
			folderAdapter = selectedAdapter as FolderEntityAdapter;
			if (folderAdapter != null )
			{
				if (allowedFolderTypes.Contains(folderAdapter.FolderType))
				{
					return folderAdapter;
				}
				else
				{
					return GetWorldSubFolder(worldAdapter, device);
				}
			}

			lsiAdapter = selectedAdapter as LSIEntityAdapter;
			if (lsiAdapter != null)
			{
				if (allowedFolderTypes.Contains(FolderType.EmergencyLSI))
				{
					return lsiAdapter;
				}
				else if (allowedFolderTypes.Contains(FolderType.EmergencyInputs))
				{
					return lsiAdapter.InputsFolder;
				}
				else if (allowedFolderTypes.Contains(FolderType.EmergencyOutputs))
				{
					return lsiAdapter.OutputsFolder;
				}
				else
				{
					return GetWorldSubFolder(worldAdapter, device);
				}
			}

			// Reached when the selection is neither a folder nor an LSI. The null result makes
			// OnCoreEntityAdded create no adapter.
			System.Diagnostics.Debugger.Break();
			return null;
		}

		/// <summary>
		/// Handling of add completion
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnWorldAddedComplete(object sender, WorldEventArgs e)
		{
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler<WorldEventArgs>(OnWorldAddedComplete), sender, e);
				return;
			}
			//world added - check copy/paste
			World sourceWorld = (ClipboardManager.Copy as World);
			// After a world paste, the LSI in the new world whose Id matches the copied world's
			// LSI16 master is made master as well, unless it already is. Nothing happens when the
			// copied world is no longer in the project or has no master.
			if (sourceWorld != null)
			{
				World sourceWorldInProject = Project.Universe.GetWorldById(sourceWorld.Id);
				if (sourceWorldInProject != null)
				{
					LSI sourceGlobalMaster = LSI16Manager.GetMaster(sourceWorldInProject);
					if (sourceGlobalMaster != null)
					{
						byte masterId = sourceGlobalMaster.Id;
						foreach (LSI pastedLSI in e.World.LSIs)
						{
							if (masterId == pastedLSI.Id)
							{
								if (pastedLSI.IsMaster)
								{
                                    break;
                                }
                                Manager.LSI16.SetMaster(pastedLSI);
                                break;
							}
						}
					}
				}
			}

			// The new world's adapter becomes the selected adapter and its node is marked
			// selected; focus itself is not moved here.
			WorldEntityAdapter adapter = this.entityAdapterManager.GetWorldAdapter(e.World);
			if (adapter != null)
			{
				this.entityAdapterManager.SelectedAdapter = adapter;
				TreeListNode node = TreeList.FindNodeByKeyID(adapter.ID);
				if (node != null)
				{
					node.Selected = true;
				}
			}
		}

		/// <summary>
		/// Handling for SDK core session added
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
		{
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler<UniverseEntityEventArgs>(OnCoreEntityAdded), sender, e);
				return;
			}
			HardwareDevice hardwareDevice = e.UniverseEntity as HardwareDevice;
			if (hardwareDevice != null)
			{
				WorldEntityAdapter worldAdapter = this.entityAdapterManager.GetWorldAdapter(hardwareDevice.World.Id);
				// Placement depends on the focused row, which GetDestinationFolderForAddedDevice
				// turns into a folder or LSI adapter. With no focused node, no adapter is created
				// here and only the emergency configuration is rebuilt.
				TreeListNode focusedNode = TreeList.FocusedNode;
				if (focusedNode != null)
				{
					MainTreeEntityAdapter selectedAdapter = (MainTreeEntityAdapter)TreeList.GetDataRecordByNode(focusedNode);
					MainTreeEntityAdapter createdAdapter = null;

					selectedAdapter = this.GetDestinationFolderForAddedDevice(selectedAdapter, hardwareDevice);

					if (selectedAdapter != null)
					{
						if (selectedAdapter is FolderEntityAdapter)
						{
							FolderEntityAdapter folderAdapter = selectedAdapter as FolderEntityAdapter;
							createdAdapter = entityAdapterManager.CreateHardwareEntityAdapter(folderAdapter, hardwareDevice, folderAdapter.FolderType);
							UpdateContainingAdapters(hardwareDevice, EventType.CoreEntityAdded, e);
						}
						else if (selectedAdapter is LSIEntityAdapter)
						{
							LSIEntityAdapter lsiAdapter = selectedAdapter as LSIEntityAdapter;
							// While an emergency subsystem paste is running,
							// currentLSIPasteSubSystem names the LSI being pasted into. It
							// overrides the destination LSI chosen from the focused row.
							if (currentLSIPasteSubSystem != null)
							{
								lsiAdapter = entityAdapterManager.GetHardwareAdapter(currentLSIPasteSubSystem) as LSIEntityAdapter;
							}
							createdAdapter = entityAdapterManager.CreateControllerAdapter(lsiAdapter, hardwareDevice);
						}
						else
						{
							System.Diagnostics.Debugger.Break();
						}
						if (hardwareDevice.DeviceType == DeviceType.LSI)
						{
							//To remain consistent with the Matrix WB
							this.UpdateWorldView(worldAdapter, hardwareDevice);
							FolderEntityAdapter inputsFolderAdapter = worldAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);

							//LSI creation may have left emergency paging stations in the inputs folder;
							//move them into the emergency inputs folder in this case
							List<HardwareEntityAdapter> adapters = new List<HardwareEntityAdapter>();
							foreach (HardwareEntityAdapter adapter in inputsFolderAdapter.Devices)
							{
								if (adapter.Device.DeviceType == DeviceType.WS4 || adapter.Device.DeviceType == DeviceType.WS10)
								{
									if ((adapter.Device as PagingStation).IsEmergencyPagingStation)
									{
										adapters.Add(adapter);
									}
								}
							}
							// Moved in a second loop because MoveDeviceAdapter edits the Inputs
							// folder's Devices, which the first loop enumerates.
							foreach (HardwareEntityAdapter adapter in adapters)
							{
								MoveDeviceAdapter(worldAdapter, adapter, MovingDeviceSpecialFlags.ForceEmergencyMoving);
							}
						}
						// The new adapter becomes the selection that the command system acts on.
						if (createdAdapter != null)
						{
							entityAdapterManager.SelectedAdapter = createdAdapter;
						}	
					}
				}
				// Runs after the adapter is placed, so the world's EmergencySystemConfiguration
				// reflects the new device's position in the tree.
				UpdateEmergencyConfiguration(worldAdapter.World);
			}
			else
			{
				World newWorld = e.UniverseEntity as World;
				if (newWorld != null)
				{
					// A new world gets its full folder structure and devices from
					// CreateWorldViewEntity under the universe adapter. It then becomes the
					// selected adapter and the universe adapter is notified.
					WorldEntityAdapter newWorldAdapter = CreateWorldViewEntity(entityAdapterManager.TheUniverseEntityAdapter, newWorld);
					entityAdapterManager.SelectedAdapter = newWorldAdapter;
					TreeListNode node = TreeList.FindNodeByKeyID(newWorldAdapter.ID);
					if (node != null)
					{
						node.Selected = true;
					}
					UpdateContainingAdapters(newWorld, EventType.CoreEntityAdded, e);
				}
			}
		}

		/// <summary>
		/// Make sure that failover pair amplifiers are alike - if one is in the outputs folder, move its buddy too 
		/// </summary>
		/// <param name="nap"></param>
		/// <param name="folder"></param>
		private void LinkFailoverAmplifiersAdapters(NetworkedAmplifierProcessor nap, FolderEntityAdapter folder = null)
		{
			HardwareEntityAdapter adapter = (HardwareEntityAdapter)entityAdapterManager.GetEntityAdapter(nap);
			// Keeps a chassis-failover secondary amplifier in the same folder as its primary. When
			// the secondary's folder cannot be found, the folder passed in is used;
			// MoveDeviceAdapter passes the primary's source folder. The move happens only if that
			// folder lists the secondary and the primary has a parent folder. Non-primary
			// amplifiers are only marked for redraw, and ProcessFailoverDevices runs in both
			// cases.
			if (NetworkedAmplifierProcessorManager.IsPrimaryDeviceInChassisFailover(nap))
			{
				HardwareEntityAdapter secondaryAdapter = entityAdapterManager.GetHardwareAdapter(nap.Secondary);
				if (secondaryAdapter != null)
				{
					viewUpdateManager.MarkAdapterForViewUpdate(secondaryAdapter.ID);
					FolderEntityAdapter secondaryParentFolder = entityAdapterManager.Adapters.FindParentFolder(secondaryAdapter);
					if (secondaryParentFolder == null)
					{
						secondaryParentFolder = folder;
					}
					if (secondaryParentFolder != null && secondaryParentFolder.Devices.Contains(secondaryAdapter))
					{
						FolderEntityAdapter primaryParentFolder = entityAdapterManager.Adapters.FindParentFolder(adapter);
						if (primaryParentFolder != null)
						{
							secondaryParentFolder.Move(secondaryAdapter, primaryParentFolder);
						}
					}
				}
			}
			else
			{
				if (adapter != null)
				{
					viewUpdateManager.MarkAdapterForViewUpdate(adapter.ID);
				}
			}
			entityAdapterManager.ProcessFailoverDevices(nap);
		}

		/// <summary>
		/// Handling for SDK core data changed events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCoreEntityUpdated(object sender, UniverseEntityEventArgs e)
		{
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler<UniverseEntityEventArgs>(OnCoreEntityUpdated), sender, e);
				return;
			}
			if (e.UniverseEntity != null)
			{
				if (e.UniverseEntity.IsHardware || e.UniverseEntity.IsWorld)
				{
					// For hardware and world entities, the adapter consumes the update and is
					// marked for redraw, and the containing folders and universe are notified.
					// Other entity types only get the ForceUpdate at the end.
					MainTreeEntityAdapter adapter = entityAdapterManager.GetEntityAdapter(e.UniverseEntity);
					if (adapter != null)
					{
						adapter.ConsumeEvent(EventType.CoreEntityUpdated, e);
						viewUpdateManager.MarkAdapterForViewUpdate(adapter.ID);
					}
					UpdateContainingAdapters(e.UniverseEntity, EventType.CoreEntityUpdated, e);
					// A changed amplifier may have entered or left chassis failover, so its
					// secondary is realigned with it.
					NetworkedAmplifierProcessor nap = e.UniverseEntity as NetworkedAmplifierProcessor;
					if (nap != null)
					{
						LinkFailoverAmplifiersAdapters(nap);
					}

					World world = e.UniverseEntity as World;
					HardwareDevice hardwareDevice = e.UniverseEntity as HardwareDevice;

					// A device's own world is used when the entity is not itself a world.
					if (world == null && hardwareDevice != null)
					{
						world = hardwareDevice.World;
					}

					WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(world);

					// In emergency view, a paging station whose emergency flag no longer matches
					// its folder is moved. It leaves an LSI's emergency inputs when the flag is
					// cleared, and leaves the standard Inputs folder when it is set. LSI adapters
					// are excluded, and the emergency configuration is rebuilt afterwards.
					if (worldAdapter.IsEmergencyView)
					{
						if (hardwareDevice != null)
						{
							HardwareEntityAdapter hardwareAdapter = entityAdapterManager.GetHardwareAdapter(hardwareDevice);
							if (!(hardwareAdapter is LSIEntityAdapter))
							{
								PagingStation pagingStation = hardwareDevice as PagingStation;
								if (pagingStation != null)
								{
									FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(hardwareAdapter);
									if (parentFolder != null)
									{
										if (parentFolder.FolderType == FolderType.EmergencyInputs && pagingStation.IsEmergencyPagingStation == false)
										{
											this.MoveDeviceAdapter(worldAdapter, hardwareAdapter, MovingDeviceSpecialFlags.ForceNonEmergencyMoving);
										}
										if (parentFolder.FolderType == FolderType.Inputs && pagingStation.IsEmergencyPagingStation)
										{
											this.MoveDeviceAdapter(worldAdapter, hardwareAdapter, MovingDeviceSpecialFlags.ForceEmergencyMoving);
										}
									}
								}
							}
						}
						UpdateEmergencyConfiguration(worldAdapter.World);
					}
				}
				viewUpdateManager.ForceUpdate();
			}
		}

		/// <summary>
		/// Handling for SDK core ID changed events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnEntityIdChanged(object sender, IdChangedEventArgs e)
		{
			// Runs without marshalling to the UI thread. The adapter is looked up by the old Id,
			// the key it is still stored under, and UpdateHardwareAdapterOnIdChange rekeys it
			// before the adapter consumes the event. Update runs even when no adapter is found.
			// Entities that are not hardware devices in a world are ignored.
			HardwareDevice device = e.IdEntity as HardwareDevice;
			if (device != null && device.World != null)
			{
				HardwareEntityAdapter adapter = entityAdapterManager.GetHardwareAdapter(device.World.Id, new DeviceTypeId(device.DeviceType, e.OldId));
				if (adapter != null)
				{
					entityAdapterManager.UpdateHardwareAdapterOnIdChange(e);
					adapter.ConsumeEvent(EventType.EntityIdChanged, e);
					viewUpdateManager.MarkAdapterForViewUpdate(adapter.ID);
					UpdateContainingAdapters(e.IdEntity, EventType.EntityIdChanged, e);
				}
				viewUpdateManager.Update();
			}
		}

		/// <summary>
		/// Handling for SDK core emergency configuration events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnEmergencySystemChanged(object sender, EmergencySubsystemEventArgs e)
		{
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler<EmergencySubsystemEventArgs>(OnEmergencySystemChanged), sender, e);
				return;
			}

			// Needs e.LSI and its world to be set. OnTreeListDragDrop raises this event with null
			// arguments, but unsubscribes this handler around that call.
			WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(e.LSI.World);
			if (worldAdapter.IsEmergencyView)
			{
				// Each listed device moves under the LSI according to its allowed folder types,
				// checked in order. Emergency inputs go to the LSI's inputs folder, emergency
				// outputs to its outputs folder, and emergency LSI devices directly onto the LSI.
				// Devices already in place are left alone.
				if (e.EmergencyDevices.Count > 0)
				{
					LSIEntityAdapter lsiEntity = entityAdapterManager.GetHardwareAdapter(e.LSI) as LSIEntityAdapter;
					if (lsiEntity != null)
					{
						foreach (HardwareDevice device in e.EmergencyDevices)
						{
							HardwareEntityAdapter adapter = entityAdapterManager.GetHardwareAdapter(device);
							if (adapter != null)
							{
								List<FolderType> allowedFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(device);
								if (allowedFolderTypes.Contains(FolderType.EmergencyInputs))
								{
									if (adapter.ParentID != lsiEntity.InputsFolder.ID)
									{
										FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(adapter);
										if (parentFolder != null)
										{
											parentFolder.Move(adapter, lsiEntity.InputsFolder);
										}
									}
								}
								else if (allowedFolderTypes.Contains(FolderType.EmergencyOutputs))
								{
									if (adapter.ParentID != lsiEntity.OutputsFolder.ID)
									{
										FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(adapter);
										if (parentFolder != null)
										{
											parentFolder.Move(adapter, lsiEntity.OutputsFolder);
											// A chassis-failover amplifier moves together with its
											// secondary, taken from the same source folder, and
											// the failover pair is then reprocessed.
											NetworkedAmplifierProcessor nap = device as NetworkedAmplifierProcessor;
											if (nap != null)
											{
												if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(nap))
												{
													HardwareEntityAdapter secondaryAdapter = entityAdapterManager.GetHardwareAdapter(nap.Secondary);
													parentFolder.Move(secondaryAdapter, lsiEntity.OutputsFolder);
													entityAdapterManager.ProcessFailoverDevices(nap);
												}
											}
										}
									}
								}
								else if (allowedFolderTypes.Contains(FolderType.EmergencyLSI))
								{
									if (adapter.ParentID != lsiEntity.ID)
									{
										// The device's current LSI is found by its parent Id,
										// falling back to the target LSI. The parent folder is
										// fetched before the move so it still names the folder the
										// adapter came from, and the adapter is then removed from
										// that folder.
										LSIEntityAdapter nonEmergencyLsiEntity = entityAdapterManager.Adapters.FindLSIAdapter(adapter.ParentID) ?? lsiEntity;
										if (nonEmergencyLsiEntity != null)
										{
											FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(adapter);
											nonEmergencyLsiEntity.Move(adapter, lsiEntity);
											if (parentFolder != null)
											{
												parentFolder.RemoveAdapter(adapter);
											}
										}
									}
								}
							}
						}
						// The LSI becomes the selected adapter, and the configuration is rebuilt
						// from the rearranged tree.
						this.entityAdapterManager.SelectedAdapter = lsiEntity;
					}
					UpdateEmergencyConfiguration(worldAdapter.World);
				}
			}
		}

		/// <summary>
		/// Non-null only between the pasting and paste-finished observer events. OnCoreEntityAdded
		/// reads it to send pasted devices to this LSI.
		/// </summary>
		LSI currentLSIPasteSubSystem = null;
		
		void OnPastingCoreDevicesForEmergencySubSystem(object sender, LSI e)
		{
			currentLSIPasteSubSystem = e;
		}

		void OnPasteFinishedCoreDevicesForEmergencySubSystem(object sender, EventArgs e)
		{
			currentLSIPasteSubSystem = null;
		}

		/// <summary>
		/// Handling for SDK core world ID changed events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnWorldIdChanged(object sender, WorldIdChangedEventArgs e)
		{
			// Runs on the calling thread and rekeys the world adapter before the hardware adapters
			// of that world.
			entityAdapterManager.UpdateWorldAdapterOnIdChange(e);
			entityAdapterManager.UpdateHardwareAdaptersOnWorldIdChange(e);
		}

		/// <summary>
		/// This method is used to process a mouse double-click event to invoke the default command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnView_DoubleClick(object sender, MouseEventArgs e)
		{
			// Base handling runs first. The default command is then executed only for a left
			// double-click on a pressed node, and it is looked up through the node Id.
			base.OnView_DoubleClick(sender, e);
			if (e.Button == MouseButtons.Left)
			{
				if (TreeList.State == TreeListState.NodePressed)
				{
					TreeListNode node = (sender as TreeList).FocusedNode;
					if (node != null)
					{
						if (entityAdapterManager.Adapters[node.Id].CommandList != null)
						{
							if (entityAdapterManager.Adapters[node.Id].CommandList.DefaultCommand != null)
							{
								entityAdapterManager.Adapters[node.Id].CommandList.DefaultCommand.Execute();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handling for network alarm events
		/// </summary>
		/// <param name="e"></param>
		void AlarmService_DeviceAlarmSummaryStateChanged(AlarmEventArgs e)
		{
			// Alarm and status events are only queued here; NetworkEvents_Handler applies them on
			// its next tick.
			networkEventManager.Add(e);
		}

		/// <summary>
		/// Keeps GPIO devices ahead of folders and orders devices with equal text by their id.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnTreeListCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
		{
			try
			{
				// Null cell values compare as empty strings. string.CompareTo is
				// culture-sensitive.
				string nodeValue1 = String.Empty;
				if (e.NodeValue1 != null)
				{ 
					nodeValue1 = e.NodeValue1.ToString();
				}
                string nodeValue2 = String.Empty;
				if (e.NodeValue2 != null)
				{
					nodeValue2 = e.NodeValue2.ToString();
				}
				HardwareEntityAdapter adapter1 = TreeList.GetDataRecordByNode(e.Node1) as HardwareEntityAdapter;
				HardwareEntityAdapter adapter2 = TreeList.GetDataRecordByNode(e.Node2) as HardwareEntityAdapter;

				FolderEntityAdapter folder1 = TreeList.GetDataRecordByNode(e.Node1) as FolderEntityAdapter;
				FolderEntityAdapter folder2 = TreeList.GetDataRecordByNode(e.Node2) as FolderEntityAdapter;

				if (adapter1 != null || adapter2 != null)
				{
					if (adapter1 != null)
					{
						// A GPIO1 device compared with a folder returns a fixed result whose sign
						// flips with SortOrder, without comparing text. The second test mirrors
						// the first with the two nodes swapped.
						if (adapter1.Device.DeviceType == DeviceType.GPIO1 && folder2 != null)
						{
							e.Result = (e.SortOrder == SortOrder.Ascending) ? -1 : 1;
							return;
						}
					}
					if (adapter2 != null)
					{
						if (adapter2.Device.DeviceType == DeviceType.GPIO1 && folder1 != null)
						{
							e.Result = (e.SortOrder == SortOrder.Ascending) ? 1 : -1;
							return;
						}
					}
					// Equal text falls back to the device Ids. Example: two rows with the same
					// name and Ids 5 and 9 give 5 - 9 = -4, so Id 5 sorts first. Any exception in
					// this handler is swallowed, leaving e.Result at its incoming value.
					if (nodeValue1 == nodeValue2)
					{
						e.Result = adapter1.Device.Id - adapter2.Device.Id;
						return;
					}
					e.Result = nodeValue1.CompareTo(nodeValue2);
				}
				else
				{
					e.Result = nodeValue1.CompareTo(nodeValue2);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This method is used to cause GUI updates for some of the more wordly fields that are not visible in the property grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnTreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// The adapter decides a row's expanded and selected state at draw time, and its cell
			// text comes from adapter.GetValue by column name rather than from the bound field.
			// The ColumnColors back color is skipped on the focused row so the focus highlight
			// stays visible. Adapters is locked because other methods edit it under the same lock.
			lock (entityAdapterManager.Adapters)
			{
				if (entityAdapterManager.Adapters.Count > e.Node.Id)
				{
					MainTreeEntityAdapter adapter = entityAdapterManager.Adapters[e.Node.Id];

					e.Node.Expanded = adapter.Expanded;
					e.Node.Selected = adapter.Selected;

					if (e.Node.Focused == false)
					{
						e.Appearance.BackColor = adapter.ColumnColors.Get(e.Column.Name);
					}

					e.CellText = adapter.GetValue(e.Column.Name);
				}
			}
		}

		/// <summary>
		/// Handling for network interworld connection lost events
		/// </summary>
		/// <param name="src"></param>
		/// <param name="e"></param>
		void InterworldService_InterworldConnectionLost(object src, InterworldConnectionEventArg e)
		{
			// Interworld events name a world and a device, and only processor adapters react to
			// them. These handlers are not marshalled and only mark the adapter, so the row
			// changes on the next view update.
			ProcessorEntityAdapter processorEntityAdapter = (entityAdapterManager.GetHardwareAdapter(e.World, e.MS1) as ProcessorEntityAdapter);
			if (processorEntityAdapter != null)
			{
				processorEntityAdapter.ConsumeEvent(EventType.InterWorldConnectionLost, e);
				viewUpdateManager.MarkAdapterForViewUpdate(processorEntityAdapter.ID);
			}
		}

		/// <summary>
		/// Handling for network interworld connection established events
		/// </summary>
		/// <param name="src"></param>
		/// <param name="e"></param>
		void InterworldService_InterworldConnectionEstablished(object src, InterworldConnectionEventArg e)
		{
			ProcessorEntityAdapter processorEntityAdapter = (entityAdapterManager.GetHardwareAdapter(e.World, e.MS1) as ProcessorEntityAdapter);
			if (processorEntityAdapter != null)
			{
				processorEntityAdapter.ConsumeEvent(EventType.InterWordConnectionEstablished, e);
				viewUpdateManager.MarkAdapterForViewUpdate(processorEntityAdapter.ID);
			}
		}

		/// <summary>
		/// Handling for network interworld connection mismatch events
		/// </summary>
		/// <param name="src"></param>
		/// <param name="e"></param>
		void InterworldService_InterworldConnectionMismatch(object src, IPAddressDeviceMismatchEventArgs e)
		{
			// Mismatch events name the processor through SpecifiedDevice instead of MS1.
			ProcessorEntityAdapter processorEntityAdapter = (entityAdapterManager.GetHardwareAdapter(e.World, e.SpecifiedDevice) as ProcessorEntityAdapter);
			if (processorEntityAdapter != null)
			{
				processorEntityAdapter.ConsumeEvent(EventType.InterWorldConnectionMismatch, e);
				viewUpdateManager.MarkAdapterForViewUpdate(processorEntityAdapter.ID);
			}
		}
		
		/// <summary>
		/// Handling for network device status events
		/// </summary>
		/// <param name="e"></param>
		void DeviceService_DeviceStatusUpdated(DeviceStatusEventArgs e)
		{
			networkEventManager.Add(e);
		}

		/// <summary>
		/// Handler to take action when network security is verified
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void NetworkService_NetworkSecurityVerified(object sender, EventArgs e)
		{
			lock (entityAdapterManager.Adapters)
			{
				// Hardware adapters recompute their state, while all other adapters consume the
				// event. After the forced refresh the network event timer is started, so queued
				// alarms and status changes begin to be applied once security is verified.
				foreach (MainTreeEntityAdapter adapter in entityAdapterManager.Adapters)
				{
					if (adapter is HardwareEntityAdapter)
					{
						(adapter as HardwareEntityAdapter).UpdateStateOnChange();
					}
					else
					{
						adapter.ConsumeEvent(EventType.NetworkSecurityVerified, e);
					}
				}
			}
			this.viewUpdateManager.ForceRefresh();
			this.NetworkEventsHandlerTimer.Start();
		}

		/// <summary>
		/// Handling for network taken offline events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void NetworkService_NetworkTakenOffline(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handling for network taken online events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void NetworkService_NetworkTakenOnline(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handling for network timesync events
		/// </summary>
		/// <param name="world"></param>
		/// <param name="device"></param>
		/// <param name="localGUITimeOfLastUpdate"></param>
		/// <param name="timeInWorldAtLastUpdate"></param>
		/// <param name="configIdOfTimeSyncMaster"></param>
		void TimesyncService_TimeInWorldUpdated(byte world, DeviceTypeId device, DateTime localGUITimeOfLastUpdate, DateTime timeInWorldAtLastUpdate, ConfigId configIdOfTimeSyncMaster)
		{
			// Only the world's time at the last update is handed to the world adapter; the other
			// arguments are not used here.
			WorldEntityAdapter worldEntityAdapter = entityAdapterManager.GetWorldAdapter(world);
			if (worldEntityAdapter != null)
			{
				worldEntityAdapter.ConsumeEvent(EventType.TimeInWorldUpdated, timeInWorldAtLastUpdate);
				viewUpdateManager.MarkAdapterForViewUpdate(worldEntityAdapter.ID);
			}
		}
		
		/// <summary>
		/// Handling for config service state changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ConfigServerService_ConfigServiceStateChanged(object sender, EventArgs e)
		{
			// The universe adapter always receives the state change. Every adapter receives it
			// only when the config server reports that no configuration is present.
			if (this.entityAdapterManager.TheUniverseEntityAdapter != null)
			{
				this.entityAdapterManager.TheUniverseEntityAdapter.ConsumeEvent(EventType.ConfigServiceStateChanged, e);
				viewUpdateManager.MarkAdapterForViewUpdate(this.entityAdapterManager.TheUniverseEntityAdapter.ID);
			}
			if (ConfigServerService.State == ConfigState.NoConfigPresent)
			{
				lock (entityAdapterManager.Adapters)
				{
					foreach (MainTreeEntityAdapter adapter in entityAdapterManager.Adapters)
					{
						adapter.ConsumeEvent(EventType.ConfigServiceStateChanged, e);
					}
				}
			}
			this.viewUpdateManager.ForceRefresh();
		}


		/// <summary>
		/// Handling for restricted network events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void NetworkService_NetworkRestricted(object sender, EventArgs e)
		{
			// On the UI thread, the timer is stopped, processor tunnel flags are cleared and every
			// adapter drops its network-dependent fields. ClearEvents then discards any queued
			// alarms and statuses so they are not replayed when the timer is next started.
			if (view.InvokeRequired)
			{
				view.BeginInvoke(new EventHandler(NetworkService_NetworkRestricted), sender, e);
			}
			else
			{
				NetworkEventsHandlerTimer.Stop();
				lock (entityAdapterManager.Adapters)
				{
					foreach (MainTreeEntityAdapter adapter in entityAdapterManager.Adapters)
					{
						if (adapter is ProcessorEntityAdapter)
						{
							(adapter as ProcessorEntityAdapter).InterworldTunnelConnected = false;
							(adapter as ProcessorEntityAdapter).InterworldTunnelMismatch = false;
						}
						adapter.ClearAllNetworkDependentFields();
					}
				}
				this.viewUpdateManager.ForceRefresh();
			}
			networkEventManager.ClearEvents();
		}

		/// <summary>
		/// Registers to ensure responses to the SDK are handled when the view is active
		/// </summary>
		protected override void Activate()
		{
			base.Activate();

			// Ids are reset before the adapters are rebuilt from the project, and the list is
			// bound only after it has been filled.
			entityAdapterManager.IdManager.Reset();
			CreateViewEntities(Project.Universe);
			TreeList.DataSource = entityAdapterManager.Adapters;
			TreeList.ExpandAll();

			System.Windows.Forms.ImageList imageList = ImageService.ImageList16x16;
			imageList.TransparentColor = System.Drawing.Color.White;
			TreeList.ImageIndexFieldName = Resources.IdImageIndexFieldName;
			TreeList.SelectImageList = imageList;
			// Custom sort mode hands ordering of the Id column to OnTreeListCompareNodeValues.
			TreeList.CompareNodeValues += OnTreeListCompareNodeValues;
			mainWindowView.IdTreeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			TreeList.CustomDrawNodeCell += OnTreeListCustomDrawNodeCell;

			AlarmService.DeviceAlarmSummaryStateChanged += AlarmService_DeviceAlarmSummaryStateChanged;
			InterworldService.InterworldConnectionEstablished += InterworldService_InterworldConnectionEstablished;
			InterworldService.InterworldConnectionLost += InterworldService_InterworldConnectionLost;
			InterworldService.InterworldConnectionMismatch += InterworldService_InterworldConnectionMismatch;
			NetworkService.NetworkTakenOffline += NetworkService_NetworkTakenOffline;
			NetworkService.NetworkTakenOnline += NetworkService_NetworkTakenOnline;
			NetworkService.NetworkSecurityVerified += NetworkService_NetworkSecurityVerified;
			NetworkService.NetworkRestricted += NetworkService_NetworkRestricted;
			DeviceService.DeviceStatusUpdated += DeviceService_DeviceStatusUpdated;

			TreeList.AfterFocusNode += OnTreeListAfterFocusNode;
			TreeList.NodeChanged += OnTreeListNodeChanged;

			// Node dragging is enabled, but OnTreeListBeforeDragNode allows it only for certain
			// hardware in emergency-view worlds. Drops are carried out by moving adapters in
			// OnTreeListDragDrop.
			TreeList.OptionsBehavior.DragNodes = true;
			TreeList.CalcNodeDragImageIndex += OnTreeListCalcNodeDragImageIndex;
			TreeList.DragDrop += OnTreeListDragDrop;
            TreeList.DragOver += OnTreeListDragOver;
			TreeList.BeforeDragNode += OnTreeListBeforeDragNode;


			// Register the SDK
			Project.ProjectClosed += Project_ProjectClosed;
			ObserverService.CoreEntityAdded += OnCoreEntityAdded;
			ObserverService.CoreEntityDeleted += OnCoreEntityDeleted;
			ObserverService.CoreEntityUpdated += OnCoreEntityUpdated;
			ObserverService.CoreEntityIdChanged += OnEntityIdChanged;
			ObserverService.EmergencySystemChanged += OnEmergencySystemChanged;
			ObserverService.PastingCoreDevicesForEmergencySubSystem += OnPastingCoreDevicesForEmergencySubSystem;
			ObserverService.PasteFinishedCoreDevicesForEmergencySubSystem += OnPasteFinishedCoreDevicesForEmergencySubSystem;

			TimesyncService.TimeInWorldUpdated += TimesyncService_TimeInWorldUpdated;
			ConfigServerService.ConfigServiceStateChanged += ConfigServerService_ConfigServiceStateChanged;
			ObserverService.WorldIdChanged += OnWorldIdChanged;
			ObserverService.WorldAddedComplete += OnWorldAddedComplete;

			// The ascending sort on the Item column is applied once every handler is wired.
			TreeList.BeginSort();
			TreeList.Columns[Resources.IdItem].SortOrder = SortOrder.Ascending;
			TreeList.EndSort();
		}

		/// <summary>
		/// Removes connections to the SDK to prevent processing events while the view is inactive
		/// </summary>
		protected override void Deactivate()
		{
			base.Deactivate();
			// Adapters are discarded and the data source unbound before the handlers are removed.
			// ProjectOpened stays subscribed, so the next opened project calls Activate again.
			entityAdapterManager.Obliviate();
			TreeList.DataSource = null;
			TreeList.CustomDrawNodeCell -= OnTreeListCustomDrawNodeCell;
			AlarmService.DeviceAlarmSummaryStateChanged -= AlarmService_DeviceAlarmSummaryStateChanged;
			InterworldService.InterworldConnectionEstablished -= InterworldService_InterworldConnectionEstablished;
			InterworldService.InterworldConnectionLost -= InterworldService_InterworldConnectionLost;
			InterworldService.InterworldConnectionMismatch -= InterworldService_InterworldConnectionMismatch;
			NetworkService.NetworkTakenOffline -= NetworkService_NetworkTakenOffline;
			NetworkService.NetworkTakenOnline -= NetworkService_NetworkTakenOnline;
			NetworkService.NetworkSecurityVerified -= NetworkService_NetworkSecurityVerified;
			NetworkService.NetworkRestricted -= NetworkService_NetworkRestricted;
			DeviceService.DeviceStatusUpdated -= DeviceService_DeviceStatusUpdated;

			TreeList.AfterFocusNode -= OnTreeListAfterFocusNode;
			TreeList.NodeChanged -= OnTreeListNodeChanged;

			TreeList.CalcNodeDragImageIndex -= OnTreeListCalcNodeDragImageIndex;
			TreeList.DragDrop -= OnTreeListDragDrop;
            TreeList.DragOver -= OnTreeListDragOver;
			TreeList.BeforeDragNode -= OnTreeListBeforeDragNode;


			// Unregister the SDK
			Project.ProjectClosed -= Project_ProjectClosed;
			ObserverService.CoreEntityAdded -= OnCoreEntityAdded;
			ObserverService.CoreEntityDeleted -= OnCoreEntityDeleted;
			ObserverService.CoreEntityUpdated -= OnCoreEntityUpdated;
			ObserverService.CoreEntityIdChanged -= OnEntityIdChanged;
			ObserverService.EmergencySystemChanged -= OnEmergencySystemChanged;
			ObserverService.PastingCoreDevicesForEmergencySubSystem -= OnPastingCoreDevicesForEmergencySubSystem;
			ObserverService.PasteFinishedCoreDevicesForEmergencySubSystem -= OnPasteFinishedCoreDevicesForEmergencySubSystem;

			TimesyncService.TimeInWorldUpdated -= TimesyncService_TimeInWorldUpdated;
			ConfigServerService.ConfigServiceStateChanged -= ConfigServerService_ConfigServiceStateChanged;
			ObserverService.WorldIdChanged -= OnWorldIdChanged;
			ObserverService.WorldAddedComplete -= OnWorldAddedComplete;
		}


		/// <summary>
		/// GPIO1 devices belong directly on the LSI adapter, input-family devices in its inputs
		/// folder and output-family devices in its outputs folder. Any other device, or a null LSI,
		/// gives null.
		/// </summary>
		MainTreeEntityAdapter GetLSIHardwareFolder(LSIEntityAdapter lsiAdapter, HardwareEntityAdapter hardwareAdapter)
		{
			if (lsiAdapter != null)
			{
				if (hardwareAdapter.Device.DeviceType == DeviceType.GPIO1)
				{
					return lsiAdapter;
				}
				else if (hardwareAdapter.Device.GetDeviceFamily() == DeviceFamily.Input)
				{
					return lsiAdapter.InputsFolder;
				}
				else if (hardwareAdapter.Device.GetDeviceFamily() == DeviceFamily.Output)
				{
					return lsiAdapter.OutputsFolder;
				}
			}
			return null;
		}

		/// <summary>
		/// The point passed in is in screen coordinates and is converted to client coordinates
		/// for the hit test.
		/// </summary>
		void ShowPopupMenu(int focusedNodeId, System.Drawing.Point point)
		{
			// The screen point is converted back to client coordinates and hit-tested, so the menu
			// opens only when the point lies on a row indicator or cell. The menu shown is the
			// focused node's.
			TreeListHitInfo hitInfo = TreeList.CalcHitInfo(TreeList.PointToClient(point));
			if ((hitInfo.HitInfoType == HitInfoType.RowIndicator) ||
				(hitInfo.HitInfoType == HitInfoType.Cell))
			{
				entityAdapterManager.Adapters[TreeList.FocusedNode.Id].ContextMenuStrip.Show(point);
			}
		}

		void HandleAlarmEvents(object e)
		{
			// If we are not online and security is not verified, then don't do anything
			if (NetworkService.Online && NetworkService.IsSecurityVerified)
			{
				// Ignored unless the network is online and security is verified. The device
				// adapter is found by world and type/Id pair. Containing folders, the world and
				// the universe are updated even when no device adapter exists.
				AlarmEventArgs alarm = (AlarmEventArgs)e;
				HardwareEntityAdapter deviceEntityAdapter = entityAdapterManager.GetHardwareAdapter(alarm.World, new DeviceTypeId(alarm.Device.DeviceType, alarm.Device.DeviceId));
				WorldEntityAdapter worldEntityAdapter = entityAdapterManager.GetWorldAdapter(alarm.World);
				if (deviceEntityAdapter != null)
				{
					deviceEntityAdapter.ConsumeEvent(EventType.AlarmUpdate, e);
					viewUpdateManager.MarkAdapterForViewUpdate(deviceEntityAdapter.ID);
				}
				UpdateContainingAdapters(alarm.World, alarm.Device.DeviceType, EventType.AlarmUpdate, e);
			}

		}

		void HandleDeviceStatusEvents(object e)
		{
			// If we are not online and security is not verified, then don't do anything
			if (NetworkService.Online && NetworkService.IsSecurityVerified)
			{
				// Same gating and propagation as HandleAlarmEvents, applied to device status
				// changes.
				DeviceStatusEventArgs deviceStatusEventArgs = (DeviceStatusEventArgs)e;
				HardwareEntityAdapter deviceEntityAdapter = entityAdapterManager.GetHardwareAdapter(deviceStatusEventArgs.World, new DeviceTypeId(deviceStatusEventArgs.Device.DeviceType, deviceStatusEventArgs.Device.DeviceId));
				WorldEntityAdapter worldEntityAdapter = entityAdapterManager.GetWorldAdapter(deviceStatusEventArgs.World);
				if (deviceEntityAdapter != null)
				{
					deviceEntityAdapter.ConsumeEvent(EventType.DeviceStatusUpdate, e);
					viewUpdateManager.MarkAdapterForViewUpdate(deviceEntityAdapter.ID);
				}
				UpdateContainingAdapters(deviceStatusEventArgs.World, deviceStatusEventArgs.Device.DeviceType, EventType.DeviceStatusUpdate, e);
			}
		}

		void UpdateUniverseAdapter(EventType eventType, object e)
		{
			if (entityAdapterManager.TheUniverseEntityAdapter != null)
			{
				entityAdapterManager.TheUniverseEntityAdapter.ConsumeEvent(eventType, e);
				viewUpdateManager.MarkAdapterForViewUpdate(entityAdapterManager.TheUniverseEntityAdapter.ID);
			}
		}

		void UpdateContainingWorld(byte world, DeviceType deviceType, EventType eventType, object e)
		{
			// Propagates an event up a world's containers, children before parents, marking each
			// for redraw. The order is each standard subfolder, the non-emergency system folder,
			// each emergency LSI's inputs and outputs folders, the emergency system folder and
			// finally the world.
			WorldEntityAdapter worldEntityAdapter = entityAdapterManager.GetWorldAdapter(world);
			if (worldEntityAdapter != null)
			{
				foreach (FolderEntityAdapter folder in worldEntityAdapter.NonEmergencySystemFolder.SubFolders)
				{
					folder.ConsumeEvent(eventType, e);
					viewUpdateManager.MarkAdapterForViewUpdate(folder.ID);
				}
				worldEntityAdapter.NonEmergencySystemFolder.ConsumeEvent(eventType, e);
				viewUpdateManager.MarkAdapterForViewUpdate(worldEntityAdapter.NonEmergencySystemFolder.ID);
				foreach (HardwareEntityAdapter adapter in worldEntityAdapter.EmergencySystemFolder.Devices)
				{
					LSIEntityAdapter lsi = adapter as LSIEntityAdapter;
					if (lsi != null)
					{
						lsi.InputsFolder.ConsumeEvent(eventType, e);
						viewUpdateManager.MarkAdapterForViewUpdate(lsi.InputsFolder.ID);
						lsi.OutputsFolder.ConsumeEvent(eventType, e);
						viewUpdateManager.MarkAdapterForViewUpdate(lsi.OutputsFolder.ID);
					}
				}
				worldEntityAdapter.EmergencySystemFolder.ConsumeEvent(eventType, e);
				viewUpdateManager.MarkAdapterForViewUpdate(worldEntityAdapter.EmergencySystemFolder.ID);
				worldEntityAdapter.ConsumeEvent(eventType, e);
				viewUpdateManager.MarkAdapterForViewUpdate(worldEntityAdapter.ID);
			}
		}

		void UpdateContainingWorld(UniverseEntity entity, EventType eventType, object e)
		{
			HardwareDevice hardwareDevice = entity as HardwareDevice;
			//handle case where parameters for network service event local host, port are not for a device (i.e. to a world)
			if (hardwareDevice != null)
			{
				this.UpdateContainingWorld(hardwareDevice.World.Id, hardwareDevice.DeviceType, eventType, e);
			}
		}

		void UpdateContainingAdapters(byte world, DeviceType deviceType, EventType eventType, object e)
		{
			this.UpdateContainingWorld(world, deviceType, eventType, e);
			this.UpdateUniverseAdapter(eventType, e);
		}

		void UpdateContainingAdapters(UniverseEntity entity, EventType eventType, object e)
		{
			// Non-hardware entities such as worlds reach only the universe adapter.
			if (entity.IsHardware)
			{
				this.UpdateContainingWorld(entity, eventType, e);
			}
			this.UpdateUniverseAdapter(eventType, e);
		}

		void CreateViewEntities(Universe universe)
		{
			// The universe adapter is created first, and each world's subtree hangs from it.
			UniverseEntityAdapter universeEntityAdapter = entityAdapterManager.CreateUniverseAdapter(universe);
			
			//don't add the universe entity adapter to the list - leads to one entry titled "Universe" - not needed

			foreach (World world in universe.Worlds)
			{
				this.CreateWorldViewEntity(universeEntityAdapter, world);
			}
		}

		/// <summary>
		/// Used to create a world's view entities
		/// </summary>
		/// <param name="universeEntityAdapter">Root entity adapter</param>
		/// <param name="world">Used to determine if it's day or emergency</param>
		WorldEntityAdapter CreateWorldViewEntity(UniverseEntityAdapter universeEntityAdapter, World world)
		{
			// Builds one world's subtree. The four standard folders are created as subfolders of
			// the non-emergency system folder. In emergency view, AddEmergencyViewAdapters
			// reparents them under that folder before any devices are added.
			WorldEntityAdapter worldEntityAdapter = entityAdapterManager.CreateWorldAdapter(world, universeEntityAdapter);
			universeEntityAdapter.Worlds.Add(worldEntityAdapter);

			FolderEntityAdapter inputsFolderEntityAdapter = entityAdapterManager.CreateFolderAdapter(worldEntityAdapter, FolderType.Inputs);
			worldEntityAdapter.NonEmergencySystemFolder.SubFolders.Add(inputsFolderEntityAdapter);
			FolderEntityAdapter outputsFolderEntityAdapter = entityAdapterManager.CreateFolderAdapter(worldEntityAdapter, FolderType.Outputs);
			worldEntityAdapter.NonEmergencySystemFolder.SubFolders.Add(outputsFolderEntityAdapter);
			FolderEntityAdapter controllersFolderEntityAdapter = entityAdapterManager.CreateFolderAdapter(worldEntityAdapter, FolderType.Controllers);
			worldEntityAdapter.NonEmergencySystemFolder.SubFolders.Add(controllersFolderEntityAdapter);
			FolderEntityAdapter serversFolderEntityAdapter = entityAdapterManager.CreateFolderAdapter(worldEntityAdapter, FolderType.Processors);
			worldEntityAdapter.NonEmergencySystemFolder.SubFolders.Add(serversFolderEntityAdapter);

			if (worldEntityAdapter.IsEmergencyView)
			{
				this.AddEmergencyViewAdapters(worldEntityAdapter, inputsFolderEntityAdapter, outputsFolderEntityAdapter, controllersFolderEntityAdapter, serversFolderEntityAdapter);
			}

			foreach (HardwareDevice hardwareDevice in world.GetListOfAllDevices())
			{
				// In emergency view, LSIs and devices listed in the world's emergency
				// configuration are skipped here because the LSI loop below places them. In
				// standard view every device is offered to the standard folders.
				if (worldEntityAdapter.IsEmergencyView == true)
				{
					if (hardwareDevice.DeviceType != DeviceType.LSI)
					{
						if (world.EmergencySystemConfiguration.IsDeviceInEmergencyConfiguration(hardwareDevice) == false)
						{
							this.CreateHardwareViewEntity(inputsFolderEntityAdapter, outputsFolderEntityAdapter, controllersFolderEntityAdapter, serversFolderEntityAdapter, hardwareDevice);
						}
					}
				}
				else
				{
					this.CreateHardwareViewEntity(inputsFolderEntityAdapter, outputsFolderEntityAdapter, controllersFolderEntityAdapter, serversFolderEntityAdapter, hardwareDevice);

				}
			}

			// This loop runs in both views, but UpdateEmergencyConfiguration in this class fills
			// the configuration only for emergency-view worlds. Each LSI adapter and its two
			// folders are added to the manager before their parent links are set, and the LSI is
			// expanded. Its configured devices go to its inputs folder, its outputs folder or
			// directly under it, checked in that order.
			foreach (LSI lsiDevice in world.EmergencySystemConfiguration.LSIs)
			{
				List<HardwareDevice> devices = world.EmergencySystemConfiguration.GetDevices(lsiDevice);
				LSIEntityAdapter lsiEntity = new LSIEntityAdapter(lsiDevice);
				entityAdapterManager.Add(lsiEntity);
				lsiEntity.ParentID = worldEntityAdapter.EmergencySystemFolder.ID;
				lsiEntity.Expanded = true;
				entityAdapterManager.Add(lsiEntity.InputsFolder);
				entityAdapterManager.Add(lsiEntity.OutputsFolder);
				lsiEntity.InputsFolder.ParentID = lsiEntity.ID;
				lsiEntity.OutputsFolder.ParentID = lsiEntity.ID;
				worldEntityAdapter.EmergencySystemFolder.Devices.Add(lsiEntity);

				foreach (HardwareDevice hardwareDevice in devices)
				{
					List<FolderType> destinationFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(hardwareDevice);
					if (destinationFolderTypes.Contains(FolderType.EmergencyInputs))
					{
						entityAdapterManager.CreateHardwareEntityAdapter(lsiEntity.InputsFolder, hardwareDevice, lsiEntity.InputsFolder.FolderType);
					}
					else if (destinationFolderTypes.Contains(FolderType.EmergencyOutputs))
					{
						entityAdapterManager.CreateHardwareEntityAdapter(lsiEntity.OutputsFolder, hardwareDevice, lsiEntity.OutputsFolder.FolderType);
					}
					else if (destinationFolderTypes.Contains(FolderType.EmergencyLSI))
					{
						entityAdapterManager.CreateControllerAdapter(lsiEntity, hardwareDevice);
					}
				}
			}
			return worldEntityAdapter;
		}

		private void CreateHardwareViewEntity(FolderEntityAdapter inputsFolder, FolderEntityAdapter outputsFolder, FolderEntityAdapter controllersFolder, FolderEntityAdapter serversFolder, HardwareDevice hardwareDevice)
		{
			// The first allowed type among Inputs, Outputs, Controllers and Processors wins. A
			// device allowing none of them gets no adapter.
			List<FolderType> destinationFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(hardwareDevice);
			if (destinationFolderTypes.Contains(FolderType.Inputs))
			{
				entityAdapterManager.CreateHardwareEntityAdapter(inputsFolder, hardwareDevice, inputsFolder.FolderType);
			}
			else if (destinationFolderTypes.Contains(FolderType.Outputs))
			{
				entityAdapterManager.CreateHardwareEntityAdapter(outputsFolder, hardwareDevice, outputsFolder.FolderType);
			}
			else if (destinationFolderTypes.Contains(FolderType.Controllers))
			{
				entityAdapterManager.CreateHardwareEntityAdapter(controllersFolder, hardwareDevice, controllersFolder.FolderType);
			}
			else if (destinationFolderTypes.Contains(FolderType.Processors))
			{
				entityAdapterManager.CreateHardwareEntityAdapter(serversFolder, hardwareDevice, serversFolder.FolderType);
			}
		}

		private void AddEmergencyViewAdapters(WorldEntityAdapter worldEntityAdapter, FolderEntityAdapter inputsFolder, FolderEntityAdapter outputsFolder, FolderEntityAdapter controllersFolder, FolderEntityAdapter serversFolder)
		{
			// Switches a world to the emergency layout, with the non-emergency system folder hung
			// under the world. It is removed from Adapters and re-added after the emergency
			// folder, so it appears once and after that folder. The four standard folders are then
			// reparented under it, and the Contains checks keep repeated calls from adding
			// duplicates.
			worldEntityAdapter.NonEmergencySystemFolder.ParentID = worldEntityAdapter.ID;
			lock (entityAdapterManager.Adapters)
			{
				if (entityAdapterManager.Adapters.Contains(worldEntityAdapter.NonEmergencySystemFolder))
				{
					entityAdapterManager.Adapters.Remove(worldEntityAdapter.NonEmergencySystemFolder);
				}
			}
			worldEntityAdapter.EmergencySystemFolder.ParentID = worldEntityAdapter.ID;
			lock (entityAdapterManager.Adapters)
			{
				if (entityAdapterManager.Adapters.Contains(worldEntityAdapter.EmergencySystemFolder) == false)
				{
					entityAdapterManager.Add(worldEntityAdapter.EmergencySystemFolder);
				}
			}
			lock (entityAdapterManager.Adapters)
			{
				entityAdapterManager.Add(worldEntityAdapter.NonEmergencySystemFolder);
			}
			inputsFolder.ParentID = worldEntityAdapter.NonEmergencySystemFolder.ID;
			outputsFolder.ParentID = worldEntityAdapter.NonEmergencySystemFolder.ID;
			controllersFolder.ParentID = worldEntityAdapter.NonEmergencySystemFolder.ID;
			serversFolder.ParentID = worldEntityAdapter.NonEmergencySystemFolder.ID;
		}



		void UpdateEmergencyConfiguration(World world)
		{
			// The configuration is always cleared and then refilled from the tree, so a
			// standard-view world ends up with an empty configuration. In emergency view, each LSI
			// with an adapter gets the devices directly under it, then those in its inputs folder,
			// then those in its outputs folder.
			EmergencySystemConfiguration lsiConfiguration = world.EmergencySystemConfiguration;
			lsiConfiguration.Clear();
			WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(world);
			if (worldAdapter != null && worldAdapter.IsEmergencyView)
			{
				foreach (LSI lsi in world.LSIs)
				{
					LSIEntityAdapter adapter = entityAdapterManager.GetHardwareAdapter(lsi) as LSIEntityAdapter;
					if (adapter != null)
					{
						List<HardwareDevice> devices = new List<HardwareDevice>();
						foreach (HardwareEntityAdapter deviceAdapter in adapter.Devices)
						{
							HardwareDevice device = (HardwareDevice)deviceAdapter.UniverseEntity;
							devices.Add(device);
						}
						foreach (HardwareEntityAdapter deviceAdapter in adapter.InputsFolder.Devices)
						{
							HardwareDevice device = (HardwareDevice)deviceAdapter.UniverseEntity;
							devices.Add(device);
						}
						foreach (HardwareEntityAdapter deviceAdapter in adapter.OutputsFolder.Devices)
						{
							HardwareDevice device = (HardwareDevice)deviceAdapter.UniverseEntity;
							devices.Add(device);
						}
						for (int i = 0; i < devices.Count; i++)
						{
							lsiConfiguration.AddDevice(lsi, devices[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Decides where a device goes from its current parent. From a standard folder,
		/// Controllers, Processors, Inputs (except WS4 and WS10 paging stations) and Outputs are
		/// tried in order. Otherwise an allowed emergency type sends it to a folder of the LSI
		/// chosen by EmergencyZoneManager, with the parent's LSI as a hint. A non-folder parent is
		/// treated as an LSI. Example: ForceEmergencyMoving removes Inputs, so a paging station in
		/// Inputs fails every standard test and goes to an LSI inputs folder.
		/// </summary>
		MainTreeEntityAdapter GetDestinationAdapter(WorldEntityAdapter worldEntityAdapter, MainTreeEntityAdapter parentAdapter,
			HardwareEntityAdapter hardwareAdapter, List<FolderType> destinationFolderTypes)
		{
			MainTreeEntityAdapter destinationFolder = null;
			HardwareDevice hardwareDevice = hardwareAdapter.UniverseEntity as HardwareDevice;
			if (hardwareDevice != null)
			{
				FolderEntityAdapter parentFolderAdapter = parentAdapter as FolderEntityAdapter;
				if (parentFolderAdapter != null)
				{
					switch (parentFolderAdapter.FolderType)
					{
						case FolderType.Inputs:
						case FolderType.Outputs:
						case FolderType.Controllers:
						case FolderType.Processors:
						case FolderType.NonEmergencySystem:
							if (destinationFolderTypes.Contains(FolderType.Controllers))
							{
								return worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);
							}
							if (destinationFolderTypes.Contains(FolderType.Processors))
							{
								return worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Processors);
							}
							else if (destinationFolderTypes.Contains(FolderType.Inputs) && hardwareDevice.DeviceType != DeviceType.WS4 && hardwareDevice.DeviceType != DeviceType.WS10)
							{
								return worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);
							}
							else if (destinationFolderTypes.Contains(FolderType.Outputs))
							{
								return worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Outputs);
							}
							break;
					}
					if (destinationFolderTypes.Contains(FolderType.EmergencyLSI) || destinationFolderTypes.Contains(FolderType.EmergencyInputs) || destinationFolderTypes.Contains(FolderType.EmergencyOutputs))
					{
						LSI currentListLSI = null;
						if (parentFolderAdapter.FolderType == FolderType.EmergencyInputs || parentFolderAdapter.FolderType == FolderType.EmergencyOutputs)
						{
							LSIEntityAdapter lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(parentFolderAdapter.ParentID);
							if (lsiAdapter != null)
							{
								currentListLSI = (lsiAdapter.UniverseEntity as LSI);
							}
						}
						LSI emergencyModelLSIForDevice = EmergencyZoneManager.GetEmergencySubSystemLSI(hardwareDevice, currentListLSI, true);
						if (emergencyModelLSIForDevice != null)
						{
							LSIEntityAdapter lsiEntityAdapter = (LSIEntityAdapter)entityAdapterManager.GetHardwareAdapter(emergencyModelLSIForDevice);
							destinationFolder = GetLSIHardwareFolder(lsiEntityAdapter, hardwareAdapter);
						}
					}
					else if (destinationFolderTypes.Contains(FolderType.Inputs))
					{
						destinationFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);
					}
					else if (destinationFolderTypes.Contains(FolderType.Outputs))
					{
						destinationFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Outputs);
					}
				}
				else
				{
					destinationFolder = GetLSIHardwareFolder(parentAdapter as LSIEntityAdapter, hardwareAdapter);
				}
			}
			return destinationFolder;
		}

		void UpdateWorldView(WorldEntityAdapter worldEntityAdapter, UniverseEntity entity)
		{
			// Rearranges a world after an LSI is added or deleted. IsEmergencyView chooses the
			// emergency or standard layout, and the emergency configuration is rebuilt afterwards.
			FolderEntityAdapter nonEmergencyInputsFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);
			FolderEntityAdapter nonEmergencyOutputsFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Outputs);
			FolderEntityAdapter nonEmergencyControllersFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);
			FolderEntityAdapter nonEmergencyServersFolder = worldEntityAdapter.NonEmergencySystemFolder.Find(FolderType.Processors);
			if (worldEntityAdapter.IsEmergencyView)
			{
				AddEmergencyViewAdapters(worldEntityAdapter, nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder);
				ShowEmergencyView(worldEntityAdapter, nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder);
			}
			else
			{
				ShowStandardView(worldEntityAdapter, nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder);
			}
			UpdateEmergencyConfiguration(worldEntityAdapter.World);
		}

		void ShowStandardView(WorldEntityAdapter worldEntityAdapter,
			FolderEntityAdapter nonEmergencyInputsFolder, FolderEntityAdapter nonEmergencyOutputsFolder, FolderEntityAdapter nonEmergencyControllersFolder, FolderEntityAdapter nonEmergencyServersFolder)
		{
			// The standard layout hangs the four folders directly under the world and removes both
			// system folders from Adapters. Only the master LSI is unwound: its folders are
			// removed from Adapters, and its devices, held directly or in those folders, are
			// reassigned to standard folders, followed by the LSI adapter itself. The LSI is then
			// cleared, and the emergency folder is cleared in every case.
			nonEmergencyInputsFolder.ParentID = worldEntityAdapter.ID;
			nonEmergencyOutputsFolder.ParentID = worldEntityAdapter.ID;
			nonEmergencyControllersFolder.ParentID = worldEntityAdapter.ID;
			nonEmergencyServersFolder.ParentID = worldEntityAdapter.ID;
			lock (entityAdapterManager.Adapters)
			{
				entityAdapterManager.Adapters.Remove(worldEntityAdapter.NonEmergencySystemFolder);
				entityAdapterManager.Adapters.Remove(worldEntityAdapter.EmergencySystemFolder);
			}
			LSI foundLsi = worldEntityAdapter.World.LSIs.FindMaster();
			if (foundLsi != null)
			{
				LSIEntityAdapter nonEmergencyLsiEntity = (LSIEntityAdapter)entityAdapterManager.GetHardwareAdapter(foundLsi);
				if (nonEmergencyLsiEntity != null)
				{
					lock (entityAdapterManager.Adapters)
					{
						entityAdapterManager.Adapters.Remove(nonEmergencyLsiEntity.InputsFolder);
						entityAdapterManager.Adapters.Remove(nonEmergencyLsiEntity.OutputsFolder);
					}
					foreach (HardwareEntityAdapter hardwareEntity in nonEmergencyLsiEntity.Devices)
					{
						entityAdapterManager.AssignHardwareDeviceToFolder(nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder, hardwareEntity);
					}
					foreach (HardwareEntityAdapter hardwareEntity in nonEmergencyLsiEntity.InputsFolder.Devices)
					{
						entityAdapterManager.AssignHardwareDeviceToFolder(nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder, hardwareEntity);
					}
					foreach (HardwareEntityAdapter hardwareEntity in nonEmergencyLsiEntity.OutputsFolder.Devices)
					{
						entityAdapterManager.AssignHardwareDeviceToFolder(nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder, hardwareEntity);
					}
					entityAdapterManager.AssignHardwareDeviceToFolder(nonEmergencyInputsFolder, nonEmergencyOutputsFolder, nonEmergencyControllersFolder, nonEmergencyServersFolder, nonEmergencyLsiEntity);
					nonEmergencyLsiEntity.Clear();
				}
			}
			worldEntityAdapter.EmergencySystemFolder.Clear();
		}

		void ShowEmergencyView(WorldEntityAdapter worldEntityAdapter, FolderEntityAdapter nonEmergencyInputsFolder, FolderEntityAdapter nonEmergencyOutputsFolder, FolderEntityAdapter nonEmergencyControllersFolder)
		{
			// Each LSI adapter leaves the Controllers folder and is hung, expanded, under the
			// emergency system folder, with its inputs and outputs folders added to Adapters if
			// missing. The Contains checks keep repeated calls from adding anything twice.
			foreach (LSI lsiDevice in worldEntityAdapter.World.LSIs)
			{
				LSIEntityAdapter lsiAdapter = entityAdapterManager.GetHardwareAdapter(lsiDevice) as LSIEntityAdapter;
				if (lsiAdapter != null)
				{
					nonEmergencyControllersFolder.Devices.Remove(lsiAdapter);
					lock (entityAdapterManager.Adapters)
					{
						if (entityAdapterManager.Adapters.Contains(lsiAdapter.InputsFolder) == false)
						{
							entityAdapterManager.Add(lsiAdapter.InputsFolder);
							lsiAdapter.InputsFolder.ParentID = lsiAdapter.ID;
						}
					}
					lock (entityAdapterManager.Adapters)
					{
						if (entityAdapterManager.Adapters.Contains(lsiAdapter.OutputsFolder) == false)
						{
							entityAdapterManager.Add(lsiAdapter.OutputsFolder);
							lsiAdapter.OutputsFolder.ParentID = lsiAdapter.ID;
						}
					}
					lsiAdapter.ParentID = worldEntityAdapter.EmergencySystemFolder.ID;
					lsiAdapter.Expanded = true;
					if (!worldEntityAdapter.EmergencySystemFolder.Devices.Contains(lsiAdapter))
					{
						worldEntityAdapter.EmergencySystemFolder.Devices.Add(lsiAdapter);
					}
				}
			}
		}

		/// <summary>
		/// Handle deletion of an LSI by moving devices into the master
		/// </summary>
		/// <param name="lsi"></param>
		void MoveDevicesToLSIMaster(LSI lsi)
		{
			// The deleted LSI's children are moved into the master LSI, and chassis-failover
			// amplifiers now in the master's outputs are reprocessed. The deleted adapter is
			// cleared whether or not a master exists.
			LSIEntityAdapter destinationLSIAdapter = (LSIEntityAdapter)entityAdapterManager.GetHardwareAdapter(lsi);

			if (destinationLSIAdapter != null)
			{
				LSI master = lsi.World.LSIs.FindMaster();
				if (master != null)
				{
					LSIEntityAdapter masterLSIAdapter = (LSIEntityAdapter)entityAdapterManager.GetHardwareAdapter(master);
					if (masterLSIAdapter != null)
					{
						destinationLSIAdapter.Move(masterLSIAdapter);
						foreach (HardwareEntityAdapter adapter in masterLSIAdapter.OutputsFolder.Devices)
						{
							NetworkedAmplifierProcessor nap = adapter.UniverseEntity as NetworkedAmplifierProcessor;
							if (nap != null)
							{
								if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(nap))
								{
									entityAdapterManager.ProcessFailoverDevices(nap);
								}
							}
						}
					}
				}
				destinationLSIAdapter.Clear();
			}
		}

		LSIEntityAdapter GetFocusedNodeParentLSIAdapter()
		{
			// Walks up from the focused node and returns the first LSI adapter found, which may be
			// the focused row itself, or null when no node on the way up is an LSI.
			LSIEntityAdapter lsi = null;
			TreeListNode node = TreeList.FocusedNode;
			while (node != null)
			{
				lsi = TreeList.GetDataRecordByNode(node) as LSIEntityAdapter;

				if (lsi != null)
				{
					break;
				}
				node = node.ParentNode;
			}
			return lsi;
		}

		DragDropEffects GetDragDropEffect(TreeListNode dragNode)
		{
			// Judged at the current cursor position, and a drop on the dragged row itself or on
			// its current parent is refused. The cast relies on OnTreeListBeforeDragNode letting
			// only hardware adapters be dragged.
			System.Drawing.Point point = TreeList.PointToClient(Control.MousePosition);
			TreeListNode targetNode = TreeList.CalcHitInfo(point).Node;

			if ((dragNode != null) && (targetNode != null) && (dragNode != targetNode) && (dragNode.ParentNode != targetNode))
			{
				HardwareEntityAdapter dragAdapter = (HardwareEntityAdapter)(TreeList.GetDataRecordByNode(dragNode));
				WorldEntityAdapter worldEntityAdapter = entityAdapterManager.GetWorldAdapter(dragAdapter.World);
				HardwareDevice dragDevice = (HardwareDevice)dragAdapter.UniverseEntity;
				List<FolderType> destinationFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(dragDevice);

				// The allowed types are widened to the containers. A device allowed in emergency
				// inputs or outputs may also be dropped on an LSI, and one allowed in standard
				// inputs, outputs or controllers may be dropped on the non-emergency system
				// folder.
				if (destinationFolderTypes.Contains(FolderType.EmergencyInputs) ||
					destinationFolderTypes.Contains(FolderType.EmergencyOutputs))
				{
					destinationFolderTypes.Add(FolderType.EmergencyLSI);
				}
				if (destinationFolderTypes.Contains(FolderType.Inputs) ||
					destinationFolderTypes.Contains(FolderType.Outputs) ||
					destinationFolderTypes.Contains(FolderType.Controllers))
				{
					destinationFolderTypes.Add(FolderType.NonEmergencySystem);
				}

				FolderEntityAdapter targetFolder = TreeList.GetDataRecordByNode(targetNode) as FolderEntityAdapter;

				if (targetFolder != null)
				{
					// A folder target must be in the same world and of an allowed type, and an LSI
					// target must be in the same world and accept the device. A device target
					// stands for its container, either its parent folder or its parent LSI.
					if (targetFolder.World == dragAdapter.World && destinationFolderTypes.Contains(targetFolder.FolderType))
					{
						return DragDropEffects.Move;
					}
				}
				else
				{
					LSIEntityAdapter targetLSI = TreeList.GetDataRecordByNode(targetNode) as LSIEntityAdapter;
					if (targetLSI != null && targetLSI.World == dragAdapter.World)
					{
						if (destinationFolderTypes.Contains(FolderType.EmergencyLSI))
						{
							return DragDropEffects.Move;
						}
					}
					else
					{
						HardwareEntityAdapter targetHardware = TreeList.GetDataRecordByNode(targetNode) as HardwareEntityAdapter;
						if (targetHardware != null)
						{
							FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(targetHardware);
							if (parentFolder != null && destinationFolderTypes.Contains(parentFolder.FolderType))
							{
								return DragDropEffects.Move;
							}
							LSIEntityAdapter lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(targetHardware.ParentID);
							if (lsiAdapter != null && destinationFolderTypes.Contains(FolderType.EmergencyLSI))
							{
								return DragDropEffects.Move;
							}
						}
					}
				}
			}
			return DragDropEffects.None;
		}

		/// <summary>
		/// New drag-and-drop rearrangement of nodes for Teltetia 1.7
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnTreeListBeforeDragNode(object sender, BeforeDragNodeEventArgs e)
		{
			// Dragging is refused by default. In emergency-view worlds, hardware whose
			// SupportsEmergency is true can be dragged. An amplifier can be dragged only when it
			// is not in chassis failover or is the primary, since secondaries follow their primary
			// through LinkFailoverAmplifiersAdapters.
			e.CanDrag = false;
			HardwareEntityAdapter adapter = TreeList.GetDataRecordByNode(e.Node) as HardwareEntityAdapter;
			if (adapter != null)
			{
				WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(adapter.World);

				if (worldAdapter.IsEmergencyView)
				{
					NetworkedAmplifierProcessor nap = adapter.UniverseEntity as NetworkedAmplifierProcessor;
					if (nap != null)
					{
						if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(nap) == false || NetworkedAmplifierProcessorManager.IsPrimaryDeviceInChassisFailover(nap))
						{
							e.CanDrag = true;
						}
					}
					else
					{
						HardwareDevice device = (HardwareDevice)adapter.UniverseEntity;
						e.CanDrag = device.SupportsEmergency();
					}
				}
			}
		}

		void OnTreeListDragOver(object sender, DragEventArgs e)
		{
			TreeListNode dragNode = (TreeListNode)e.Data.GetData(typeof(TreeListNode));
			// The effect is recomputed on every drag-over, so the cursor reflects the row under
			// the mouse.
			e.Effect = GetDragDropEffect(dragNode);
		}

		public void MoveHardwareAdapter(HardwareEntityAdapter hardwareAdapter, LSI lsi)
		{
			// A non-null LSI selects that LSI's adapter among the emergency system folder's
			// devices, matched by reference. A null LSI selects the standard folder for the
			// device's family. Processor and other families, or an LSI with no adapter there,
			// leave the tree unchanged, and the move's result is not returned.
			MainTreeEntityAdapter newParentAdapter = null;

			WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(hardwareAdapter.Device.World.Id);
			if (lsi != null)
			{
				foreach (HardwareEntityAdapter hardwareEntityAdapter in worldAdapter.EmergencySystemFolder.Devices)
				{
					LSIEntityAdapter lsiEntityAdapter = hardwareEntityAdapter as LSIEntityAdapter;

					if (lsiEntityAdapter != null)
					{
						LSI core = lsiEntityAdapter.UniverseEntity as LSI;
						if (core != null)
						{
							if (core == lsi)
							{
								newParentAdapter = lsiEntityAdapter;
								break;
							}
						}
					}
				}
			}
			else
			{
				switch (hardwareAdapter.Device.GetDeviceFamily())
				{
					case DeviceFamily.Input:
						newParentAdapter = worldAdapter.NonEmergencySystemFolder.Find(FolderType.Inputs);
						break;
					case DeviceFamily.Output:
						newParentAdapter = worldAdapter.NonEmergencySystemFolder.Find(FolderType.Outputs);
						break;
					case DeviceFamily.Controller:
						newParentAdapter = worldAdapter.NonEmergencySystemFolder.Find(FolderType.Controllers);
						break;
					default:
						break;
				}
			}
			if (newParentAdapter != null)
			{
				this.MoveDeviceAdapter(hardwareAdapter, newParentAdapter);
			}
		}

		/// <summary>
		/// Narrows the allowed folder types in the world-level MoveDeviceAdapter.
		/// ForceNonEmergencyMoving drops the emergency input and output types, and
		/// ForceEmergencyMoving drops the standard input and output types.
		/// </summary>
		enum MovingDeviceSpecialFlags
		{
			None,
			ForceNonEmergencyMoving,
			ForceEmergencyMoving
		}

		void MoveDeviceAdapter(WorldEntityAdapter worldEntityAdapter, HardwareEntityAdapter deviceEntityAdapter, MovingDeviceSpecialFlags flag = MovingDeviceSpecialFlags.None)
		{
			// Re-places a device by the emergency rules and leaves worlds in standard view
			// untouched. The current container is the parent folder if there is one; otherwise it
			// is the parent LSI, recorded as EmergencyLSI.
			if (worldEntityAdapter.IsEmergencyView)
			{
				FolderType parentFolderType = FolderType.None;
				LSIEntityAdapter lsiAdapter = null;

				MainTreeEntityAdapter parentAdapter = entityAdapterManager.Adapters.FindParentFolder(deviceEntityAdapter);

				// Check to see if the folder is a standard folder (inputs or outputs)
				FolderEntityAdapter folderAdapter = entityAdapterManager.Adapters.FindParentFolder(deviceEntityAdapter);
				if (folderAdapter != null)
				{
					parentFolderType = folderAdapter.FolderType;
					parentAdapter = folderAdapter;
				}
				else
				{
					lsiAdapter = entityAdapterManager.Adapters.FindLSIAdapter(deviceEntityAdapter.ParentID);
					if (lsiAdapter != null)
					{
						parentFolderType = FolderType.EmergencyLSI;
						parentAdapter = lsiAdapter;
					}
				}

				HardwareDevice device = deviceEntityAdapter.UniverseEntity as HardwareDevice;
				List<FolderType> destinationFolderTypes = entityAdapterManager.GetAllowedFolderTypesForDevice(device);

				if (flag == MovingDeviceSpecialFlags.ForceNonEmergencyMoving)
				{
					destinationFolderTypes.Remove(FolderType.EmergencyInputs);
					destinationFolderTypes.Remove(FolderType.EmergencyOutputs);
				}
				else if (flag == MovingDeviceSpecialFlags.ForceEmergencyMoving)
				{
					destinationFolderTypes.Remove(FolderType.Inputs);
					destinationFolderTypes.Remove(FolderType.Outputs);
				}

				// A WS4 or WS10 paging station already in the folder that matches its emergency
				// flag stays where it is.
				if (device.DeviceType == DeviceType.WS4 || device.DeviceType == DeviceType.WS10)
				{
					PagingStation station = device as PagingStation;
					//Check to see of we are already an emergency input -- No need to move
					if (destinationFolderTypes.Contains(FolderType.EmergencyInputs) && station.IsEmergencyPagingStation && parentFolderType == FolderType.EmergencyInputs)
					{
						return;
					}

					//Check to see of we are already an inputs -- No need to move
					if (destinationFolderTypes.Contains(FolderType.Inputs) && station.IsEmergencyPagingStation == false && parentFolderType == FolderType.Inputs)
					{
						return;
					}
				}


				// From a folder, the device moves to a destination folder (its failover secondary
				// following) or onto a destination LSI. From an LSI, it moves only to a
				// destination folder.
				if (parentAdapter != null)
				{
					MainTreeEntityAdapter destinationFolder = GetDestinationAdapter(worldEntityAdapter, parentAdapter, deviceEntityAdapter, destinationFolderTypes);
					if (destinationFolder != null)
					{
						if (folderAdapter != null)
						{
							FolderEntityAdapter destinationFolderEntityAdapter = destinationFolder as FolderEntityAdapter;
							if (destinationFolderEntityAdapter != null)
							{
								folderAdapter.Move(deviceEntityAdapter, destinationFolderEntityAdapter);
								NetworkedAmplifierProcessor nap = deviceEntityAdapter.Device as NetworkedAmplifierProcessor;
								if (nap != null)
								{
									this.LinkFailoverAmplifiersAdapters(nap);
								}
							}
							else
							{
								LSIEntityAdapter destinationLSIEntityAdapter = destinationFolder as LSIEntityAdapter;
								if (destinationLSIEntityAdapter != null)
								{
									folderAdapter.RemoveAdapter(deviceEntityAdapter);
									destinationLSIEntityAdapter.Move(deviceEntityAdapter, destinationLSIEntityAdapter);
								}
							}
						}
						else if (lsiAdapter != null)
						{
							FolderEntityAdapter destinationFolderEntityAdapter = destinationFolder as FolderEntityAdapter;
							if (destinationFolderEntityAdapter != null)
							{
								lsiAdapter.Move(deviceEntityAdapter, destinationFolderEntityAdapter);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves a device to a destination and reports whether anything moved. A hardware
		/// destination is first resolved with GetLSIHardwareFolder. Example: an input device
		/// dropped on an LSI resolves to that LSI's inputs folder and takes the folder path. A
		/// GPIO1 device resolves to the LSI itself, which is not a folder, and takes the
		/// drop-on-LSI path.
		/// </summary>
		bool MoveDeviceAdapter(HardwareEntityAdapter deviceEntityAdapter, MainTreeEntityAdapter destination)
		{
			bool moved = false;
			FolderEntityAdapter destinationFolder = destination as FolderEntityAdapter;
			HardwareEntityAdapter destinationHardware = destination as HardwareEntityAdapter;

			HardwareEntityAdapter sourceHardware = deviceEntityAdapter;
			HardwareDevice universe = (HardwareDevice)sourceHardware.UniverseEntity;
			FolderEntityAdapter sourceFolder = entityAdapterManager.Adapters.FindParentFolder(sourceHardware);
			LSIEntityAdapter sourceLsi = entityAdapterManager.Adapters.FindLSIAdapter(deviceEntityAdapter.ParentID);

			//Try to get the right destination folder (first case only, other paths return a new destination adapter)
			if (destinationFolder == null && destinationHardware != null)
			{
				destinationFolder = GetLSIHardwareFolder(destinationHardware as LSIEntityAdapter, sourceHardware) as FolderEntityAdapter;
			}

			if (destinationFolder == null)
			{
				//drop on an LSI
				LSIEntityAdapter destinationLsi = destinationHardware as LSIEntityAdapter;
				if (destinationLsi != null)
				{
					if (sourceLsi != null)
					{
						// remove device from source LSI and add to destination LSI;
						sourceLsi.Move(sourceHardware, destinationLsi);
						moved = true;
					}
					else if (sourceFolder != null)
					{
						// remove device from source folder and add to destination LSI;
						sourceFolder.Devices.Remove(sourceHardware);
						sourceHardware.ParentID = destinationLsi.ID;
						destinationLsi.AddDevice(sourceHardware);
						moved = true;
					}
				}
			}
			else if (sourceFolder != null)
			{
				// remove device from source folder and add to destination folder;
				sourceFolder.Move(sourceHardware, destinationFolder);
				NetworkedAmplifierProcessor nap = universe as NetworkedAmplifierProcessor;
				if (nap != null)
				{
					LinkFailoverAmplifiersAdapters(nap, sourceFolder);
				}
				moved = true;
			}
			else if (sourceLsi != null)
			{
				// remove device from source LSI and add to destination folder;
				sourceLsi.Move(sourceHardware, destinationFolder);
				moved = true;
			}


			// A successful move is followed by a pass of the emergency rules, which may move the
			// device again. The emergency configuration is then rebuilt and the config server is
			// told a change was made.
			if (moved)
			{
				WorldEntityAdapter worldAdapter = entityAdapterManager.GetWorldAdapter(universe.World.Id);
				if (worldAdapter != null)
				{
					MoveDeviceAdapter(worldAdapter, sourceHardware);
				}
				UpdateEmergencyConfiguration(universe.World);
				ConfigServerService.ConfigChangeMade();
				return true;
			}
			return false;
		}

		void OnTreeListDragDrop(object sender, DragEventArgs e)
		{
			System.Drawing.Point point = TreeList.PointToClient(new System.Drawing.Point(e.X, e.Y));
			TreeListNode dragNode = (TreeListNode)e.Data.GetData(typeof(TreeListNode));
			TreeListNode dropNode = TreeList.CalcHitInfo(point).Node;

			HardwareEntityAdapter dragAdapter = TreeList.GetDataRecordByNode(dragNode) as HardwareEntityAdapter;
			MainTreeEntityAdapter tempDestination = TreeList.GetDataRecordByNode(dropNode) as MainTreeEntityAdapter;
			HardwareEntityAdapter targetHardwareAdapter = tempDestination as HardwareEntityAdapter;

			// Dropping on a plain device means dropping into its container, so the destination
			// becomes its parent folder or parent LSI. LSI and folder targets are kept as they
			// are.
			if (targetHardwareAdapter != null && !(targetHardwareAdapter is LSIEntityAdapter))
			{
				FolderEntityAdapter parentFolder = entityAdapterManager.Adapters.FindParentFolder(targetHardwareAdapter);
				if (parentFolder != null)
				{
					tempDestination = parentFolder;	
				}
				else
				{
					LSIEntityAdapter parentLsi = entityAdapterManager.Adapters.FindLSIAdapter(targetHardwareAdapter.ParentID);
					if (parentLsi != null)
					{
						tempDestination = parentLsi;
					}
				}
			}
			if (MoveDeviceAdapter(dragAdapter, tempDestination))
			{
				// Other subscribers are told of the emergency change with null arguments while
				// this controller is unsubscribed. The tree was already rearranged by the move,
				// and OnEmergencySystemChanged reads e.LSI.World.
				Manager.ProjectIsChanged();
				ObserverService.EmergencySystemChanged -= OnEmergencySystemChanged;
				ObserverService.OnEmergencySystemChanged(this, new EmergencySubsystemEventArgs(null, null));
				ObserverService.EmergencySystemChanged += OnEmergencySystemChanged;
			}
			// Resetting the effect leaves node placement to the adapter moves above rather than to
			// the tree list's own drop handling.
			e.Effect = DragDropEffects.None;
		}

        private void OnTreeListCalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            // An image index of -1 means no drag image is drawn for the node.
            e.ImageIndex = -1;
        }
    }
}
