/*
 * Interrogates the devices of every world in the loaded universe to find which need their
 * configuration sent again, and reports each result through InterrogationProgressChanged. Execute
 * runs PerformInterrogation on a BackgroundWorker. That method resets the shared state, counts the
 * devices of each world, records MS1 and TTS1 devices at once, and pushes a request for each other
 * non-ELD device onto a stack. It then starts a bounded number of asynchronous actions. Each
 * finished action feeds ProcessProgress, which records the result and pops the next request, so no
 * more than that number of actions run at a time. Results, counters and request pops all go
 * through interrogationLock because the action callbacks arrive concurrently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Resource;
using Teltetia.Gui.Main;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
	public class DeviceConfigurationInterrogationCommand : PagingExplorerCommand
	{
		private BackgroundWorker backgroundWorker;
		/// <summary>
		/// Recorded results keyed by world id; ProcessProgress adds at most one per device.
		/// </summary>
		private Dictionary<byte, List<DeviceInterrogationResult>> results;
		/// <summary>
		/// Devices counted per world and results recorded per world; together they give the world
		/// percentage.
		/// </summary>
		private Dictionary<byte, int> worldDeviceCount;
		private Dictionary<byte, int> worldProgress;
		private int universeDeviceCount;
		private int universeProgress;
		/// <summary>
		/// Read once from the network settings when the type is first used, so later settings
		/// changes don't alter it.
		/// </summary>
		private static int MaximumNumberOfSimultaneousInterrogations = NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationUpgrades;
		/// <summary>
		/// Pending requests; being a stack, the last device enumerated is interrogated first.
		/// </summary>
		private Stack<DeviceInterrogationStatus> requests;
		/// <summary>
		/// Holds each action that has been started.
		/// </summary>
		private Stack<DeviceConfigurationInterrogationAction> actions;
		/// <summary>
		/// Needs only a loaded universe.
		/// </summary>
		public override bool Enabled
		{
			get { return Project.Universe != null; }
		}

		#region Event Handlers

		public event InterrogationProgressChangedEventHandler InterrogationProgressChanged;

		#endregion

		#region Properties

		private BackgroundWorker BackgroundWorker
		{
			get { return backgroundWorker; }
			set { backgroundWorker = value; }
		}

		/// <summary>
		/// Counts recorded results whose RequiresAudioDrop is set, leaving out MS1 and TTS1
		/// devices, which are always recorded with it set.
		/// </summary>
		public int DevicesRequiringReconfiguration
		{
			get
			{
				int count = 0;
				foreach (byte world in results.Keys)
				{
					foreach (DeviceInterrogationResult result in results[world])
						if (!(result.Device is MS1) && !(result.Device is TTS1) && result.RequiresAudioDrop)
							count++;
				}

				return count;
			}
		}

		/// <summary>
		/// True when every counted device has a result; also true before any run, when both counts
		/// are zero.
		/// </summary>
		public bool Finished
		{
			get { return this.universeProgress == universeDeviceCount; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Chains to the other constructor, then replaces the Name and Category it set.
		/// </summary>
		public DeviceConfigurationInterrogationCommand()
			: this(true)
		{
			this.Name = "Device Interrogation";
			this.Category = Resources.IdCommandsConfig;
		}

		/// <summary>
		/// Guards results, the counters and request pops against the concurrent action callbacks.
		/// </summary>
		private object interrogationLock = new object();
		public DeviceConfigurationInterrogationCommand(bool showBlockingDialog)
		{
			this.Name = Resources.IdValidate;
			this.Description = Resources.IdValidateProject;
			this.Category = Resources.IdCommandsNetwork;
			this.Image = ImageService.GetBitmap("validate.bmp");

			this.results = new Dictionary<byte, List<DeviceInterrogationResult>>();
			this.requests = new Stack<DeviceInterrogationStatus>();
			this.actions = new Stack<DeviceConfigurationInterrogationAction>();
			this.worldDeviceCount = new Dictionary<byte, int>();
			this.worldProgress = new Dictionary<byte, int>();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns once the worker is started; the interrogation itself continues on the worker and
		/// in the action callbacks.
		/// </summary>
		public override void Execute()
		{
			base.Execute();

			if (!CanExecuteAlert)
				return;

			backgroundWorker = new BackgroundWorker();

			// Run an async process to do the work ...

			backgroundWorker.DoWork += new DoWorkEventHandler(PerformInterrogation);
			backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerCompleted);
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Runs when PerformInterrogation returns, which is after the first actions are started,
		/// not after all devices have answered; an error thrown by that method is wrapped and
		/// rethrown here.
		/// </summary>
		void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				throw new Exception("Error during Configuration Interrogation", e.Error);
			}
		}

 		private void PerformInterrogation(object sender, DoWorkEventArgs e)
		{
			// Clearing here lets the same command instance run again with fresh counts.
			lock (interrogationLock)
			{
				results.Clear();
				worldDeviceCount.Clear();
				worldProgress.Clear();
				universeDeviceCount = 0;
				universeProgress = 0;
			}

			foreach (Core.World world in Project.Universe.Worlds) 
			{
				List<HardwareDevice> devices = world.GetListOfAllDevices();

				// Counters are created once per world id and are cleared at the start of each run.
				if (!worldDeviceCount.ContainsKey(world.Id))
					worldDeviceCount.Add(world.Id, 0);

				if (!worldProgress.ContainsKey(world.Id))
					worldProgress.Add(world.Id, 0);

				foreach (HardwareDevice device in devices)
				{
					// MS1 and TTS1 devices are not queried: they are recorded at once as needing
					// an audio drop, with their online state used as the response. For these
					// devices the percentages use the counts reached so far in the enumeration.
					if (device is MS1)
					{
						worldDeviceCount[world.Id]++;
						universeDeviceCount++;
						this.ProcessProgress(world, device, true, DeviceService.IsDeviceOnline(world.Id, device.GetDeviceTypeId()));
					}
					else if (device is TTS1)
					{
						worldDeviceCount[world.Id]++;
						universeDeviceCount++;
						this.ProcessProgress(world, device, true, DeviceService.IsDeviceOnline(world.Id, device.GetDeviceTypeId()));
					}
					else if (device is ELD)
					{
						// Do not process - we have no idea what hardware is there.
					}
					else
					{
						// Every other device is counted and queued with the length and CRC32 of
						// its root configuration block, which are passed on to its interrogation
						// action.
						worldDeviceCount[world.Id]++;
						universeDeviceCount++;

						// Grab the configuration resource block root CRC 32

						// Add a request for a device config
						ConfigBlockRoot rootConfigBlock = ConfigServerService.GetRootConfigBlock(world.Id, device.GetDeviceTypeId());

						// Put the request on the stack
						requests.Push
							(
								new DeviceInterrogationStatus
								(
									world.Id,
									device,
									device.GetDeviceTypeId(),
									rootConfigBlock.BlockLength,
									rootConfigBlock.RCBGUIDCRC32
								)
							);
					}
				}
			}

			// Kick off some actions...
			for (int count = 0; count < MaximumNumberOfSimultaneousInterrogations; count++)
			{
				// Starts up to the configured number of actions; when there are fewer requests,
				// the extra calls do nothing.
				lock (interrogationLock)
					this.CreateDeviceConfigurationInterrogationAction();
			}
		}

		/// <summary>
		/// Pops one request, if there is one, and starts its action asynchronously; callers hold
		/// interrogationLock, so two callbacks can't pop the same request.
		/// </summary>
		private void CreateDeviceConfigurationInterrogationAction()
		{
			if (requests.Count > 0)
			{
				DeviceInterrogationStatus request = requests.Pop();

				DeviceConfigurationInterrogationAction action = new DeviceConfigurationInterrogationAction(request.World, request.DeviceTypeId, request.Device, request.RcbLength, request.Crc32);
				actions.Push(action);
				action.ProgressChanged += new ProgressChangedHandler(OnDeviceInterrogationProgressChanged);
				action.ExecuteAsync();
			}
		}

		/// <summary>
		/// Ignores progress reports until the Finished flag is set. It then resolves the world and
		/// device from the action's World and Device values and records the action's
		/// reconfiguration and response results.
		/// </summary>
		private void OnDeviceInterrogationProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
		{
			DeviceConfigurationInterrogationAction action = sender as DeviceConfigurationInterrogationAction;
			Core.World world = Project.Universe.GetWorldById(action.World);
			HardwareDevice device = world.FindHardwareDeviceFromDeviceTypeId(action.Device);

			if ((status & NetworkActionStatus.Finished) == NetworkActionStatus.Finished)
			{
				ProcessProgress(world, device, action.RequiresReconfiguration, action.Responded);
			}
		}

		/// <summary>
		/// Records one result per device. A device already in results is ignored, so it neither
		/// advances progress nor starts another action.
		/// </summary>
		private void ProcessProgress(Core.World world, HardwareDevice device, bool requiresAudioDrop, bool responded)
		{
			lock (interrogationLock)
			{
				bool hasBeenRecorded = false;

				if (!results.ContainsKey(world.Id))
					results.Add(world.Id, new List<DeviceInterrogationResult>());

				// Check to see if a result has already been recorded... no need to double-count.
				foreach (DeviceInterrogationResult result in results[world.Id])
				{
					if (result.Device == device)
					{
						hasBeenRecorded = true;
						break;
					}
				}

				if (!hasBeenRecorded)
				{
					DeviceResponseStatus status;

					// Exception... the GUI PC requires dynamically allocated IP addresses... reconfiguration is _always_ required
					if (device.DeviceType == DeviceType.GUI)
					{
						status = DeviceResponseStatus.AlwaysReconfigures;
					}
					else if (responded)
					{
						status = DeviceResponseStatus.NeedsToReconfigure;
					}
					else
					{
						// A device that didn't answer is classed by whether the device service
						// still reports it online.
						if (DeviceService.IsDeviceOnline(world.Id, device.GetDeviceTypeId()))
							status = DeviceResponseStatus.DidNotRespond;
						else
							status = DeviceResponseStatus.Offline;
					}
					results[world.Id].Add(new DeviceInterrogationResult(device, requiresAudioDrop, status));

					worldProgress[world.Id]++;
					universeProgress++;

					// Percentages truncate: 3 of 4 devices in a world gives (int)(0.75 * 100) =
					// 75.
					this.RaiseInterrogationProgressChanged
						(
							world,
							device,
							requiresAudioDrop,
							status,
							(int)((float)worldProgress[world.Id] / (float)worldDeviceCount[world.Id] * 100f),
							(int)((float)universeProgress / (float)universeDeviceCount * 100f)
						);

					// Each finished queued device frees a slot, so the next request is started;
					// MS1 and TTS1 results come from the enumeration and free no slot.
					if (!(device is MS1) && !(device is TTS1))
						this.CreateDeviceConfigurationInterrogationAction();
				}
			}                
		}
		#endregion

		/// <summary>
		/// Handlers run while interrogationLock is held, on the thread that recorded the result.
		/// </summary>
		private void RaiseInterrogationProgressChanged(
			Core.World world,
			HardwareDevice device,
			bool requiresAudioDrop,
			DeviceResponseStatus status,
			int worldProgress,
			int universeProgress
			)
		{
			if (InterrogationProgressChanged != null)
			{
				InterrogationProgressChanged(
					world,
					device,
					requiresAudioDrop,
					status,
					worldProgress,
					universeProgress
					);
			}
		}
	}
}
