/*
 * Base class for copiers that duplicate a whole hardware device. It holds one current source
 * device and a device manager that creates new target devices. Every Copy path sets Id, Name and
 * Description and then calls the subclass's CopyData for the device-specific parts. The list
 * overload reassigns the current source for each item, so the source that later calls see depends
 * on the last list copied.
 */
using System;
using System.Collections.Generic;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public abstract class CopyHardwareDevice<T> : ICopyHardwareDevice where T : HardwareDevice
    {
        #region Variables

        private IDeviceManager<T> deviceManager;
        private T source;

        #endregion


        #region Construction

        /// <summary>
        /// The source can be null here only if no Copy path is used before the list overload sets
        /// it; every other path reads it directly.
        /// </summary>
        protected CopyHardwareDevice(T source, IDeviceManager<T> deviceManager)
        {
            this.source = source;
            this.deviceManager = deviceManager;
        }

        #endregion


        #region Methods

        protected abstract void CopyData(T target);

        protected virtual List<PasteSpecialItem> GetPasteSpecialItems()
        {
            return new List<PasteSpecialItem>();
        }


        public void Copy(IList<T> sourceList, IList<T> targetList)
        {
            // The target list is cleared first. An empty source list therefore leaves it empty,
            // and existing entries are never merged.
            targetList.Clear();

            for (Int32 n = 0; n < sourceList.Count; n++)
            {
                // This replaces the stored source, so once the loop ends, Source,
                // PasteSpecialItems and any later Copy() work from the last list item.
                this.source = sourceList[n];
                T target = deviceManager.Create();

                Copy(target);

                targetList.Add(target);
            }
        }

        public HardwareDevice Copy()
        {
            T target = deviceManager.Create();

            Copy(target);

            return target;
        }

        public void Copy(T target)
        {
            // The copy takes the source's Id, so the source and the copy share the same
            // identifier.
            target.Id = this.source.Id;
            target.Name = this.source.Name;
            target.Description = this.source.Description;

            CopyData(target);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Rebuilt on every read from the current source, so each read returns freshly copied
        /// items.
        /// </summary>
        public List<PasteSpecialItem> PasteSpecialItems { get { return GetPasteSpecialItems(); } }

        public IDeviceManager<T> DeviceManager { get { return deviceManager; } }

        public T Source { get { return source; } }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
