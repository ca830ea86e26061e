/*
 * Adapts an LSI controller for the GUI model. Its hardware adapters are held in a direct device
 * list plus an emergency inputs folder and an emergency outputs folder, which are created with it
 * and never replaced. The Move overloads shift devices between this list, the folders and other
 * LSI adapters. They set each device's ParentID to the new container's ID, so parent lookups by ID
 * find the new owner. Events reach the base adapter first and then both folders.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Models.Adapters;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
    public class LSIEntityAdapter : ControllerEntityAdapter
    {
        private readonly FolderEntityAdapter inputsFolder;
        private readonly FolderEntityAdapter outputsFolder;
        private readonly List<HardwareEntityAdapter> devices;

        public LSIEntityAdapter(LSI lsi)
            : base(lsi)
        {
            inputsFolder = new FolderEntityAdapter(lsi, FolderType.EmergencyInputs);
            outputsFolder = new FolderEntityAdapter(lsi, FolderType.EmergencyOutputs);
            devices = new List<HardwareEntityAdapter>();
        }

        public List<HardwareEntityAdapter> Devices
        {
            get { return devices; }
        }

        public FolderEntityAdapter InputsFolder
        {
            get { return inputsFolder; }
        }

        public FolderEntityAdapter OutputsFolder
        {
            get { return outputsFolder; }
        }

        /// <summary>
        /// Adds without a duplicate check and without touching ParentID. Callers set the parent
        /// themselves, as the Move methods do.
        /// </summary>
        public void AddDevice(HardwareEntityAdapter device)
        {
            devices.Add(device);
        }

        public void RemoveDevice(HardwareEntityAdapter device)
        {
            devices.Remove(device);
        }

        /// <summary>
        /// Clears all the lists
        /// </summary>
        public void Clear()
        {
            // Empties the folders' device lists but keeps the folder objects themselves.
            devices.Clear();
            inputsFolder.Devices.Clear();
            outputsFolder.Devices.Clear();
        }

        public void Move(HardwareEntityAdapter hardwareEntityAdapter, FolderEntityAdapter destinationFolderEntityAdapter)
        {
            // The device may sit in a folder instead of this list. That folder's list is not
            // touched here, so a caller moving a device out of a folder must remove it from that
            // folder itself.
            if (devices.Contains(hardwareEntityAdapter))
            {
                devices.Remove(hardwareEntityAdapter);
            }

            // Sets ParentID to the folder's ID after the add, so later FindParentFolder lookups
            // resolve to this folder.
            destinationFolderEntityAdapter.Devices.Add(hardwareEntityAdapter);
            hardwareEntityAdapter.ParentID = destinationFolderEntityAdapter.ID;
        }

        public void Move(HardwareEntityAdapter hardwareEntityAdapter, LSIEntityAdapter destinationLSIEntityAdapter)
        {
            //ignore when the source is the same as the destination
            if (destinationLSIEntityAdapter == this && devices.Contains(hardwareEntityAdapter))
            {
                return;
            }

            if (devices.Contains(hardwareEntityAdapter))
            {
                devices.Remove(hardwareEntityAdapter);
            }

            // If the destination is this adapter but the device was not in the list yet, this
            // simply adds it here with this adapter's ID as parent.
            hardwareEntityAdapter.ParentID = destinationLSIEntityAdapter.ID;
            destinationLSIEntityAdapter.AddDevice(hardwareEntityAdapter);
        }

        /// <summary>
        /// Moves everything from one LSI to another
        /// </summary>
        /// <param name="destinationLSIEntityAdapter"></param>
        public void Move(LSIEntityAdapter destinationLSIEntityAdapter)
        {
            // Moving onto itself would only reorder the list while re-adding each device. This
            // guard makes a self-move do nothing at all.
            if (destinationLSIEntityAdapter != this)
            {
                // Walks from the end so that RemoveAt does not shift the indices still to be
                // visited.
                for (int s = devices.Count - 1; s >= 0; s--)
                {
                    HardwareEntityAdapter hardwareEntityAdapter = Devices[s];

                    devices.RemoveAt(s);

                    //change the parent of the device
                    hardwareEntityAdapter.ParentID = destinationLSIEntityAdapter.ID;

                    destinationLSIEntityAdapter.AddDevice(hardwareEntityAdapter);
                }

                //move the emergency inputs and outputs
                inputsFolder.Move(destinationLSIEntityAdapter.inputsFolder);
                outputsFolder.Move(destinationLSIEntityAdapter.outputsFolder);
            }
        }

        /// <summary>
        /// Consumes events
        /// </summary>
        /// <param name="type"></param>
        /// <param name="e"></param>
        public override void ConsumeEvent(EventType type, object e)
        {
            base.ConsumeEvent(type, e);
            inputsFolder.ConsumeEvent(type, e);
            outputsFolder.ConsumeEvent(type, e);
        }
    }
}
