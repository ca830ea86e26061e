using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Commands
{
    using Commands = global::Teltetia.BusinessLayer.Commands;

    /// <summary>
    /// This is a containment class used to update the UI with Zone changes without writing the changes into the core
    /// data model.  The changes are only written to the core data model when the Execute method on this class is
    /// called.
    /// </summary>
    [System.Serializable]
    public class UpdatableZone : IUpdatableZone, ICommand
    {
        private List<IAudioInputChannel> backgroundChannels = new List<IAudioInputChannel>();

        private Zone zone;
        private bool isNew;
        private bool isDeleted;
        /// <summary>
        /// Holds the zone's previous id after a save that changed it. Nothing in this class reads
        /// it.
        /// </summary>
        private int oldId;
        private World world;
        protected string name = string.Empty;
        private byte id;
        private string description = string.Empty;
        private double defaultLevel;
        private int volumeRangeMin;
        private int volumeRangeMax = 100;
        private bool allowPageInhibit;
        private bool pagingInhibited;
        private bool backgroundMuted;
        private double backgroundLevel;
        private double pagingLevel;
        private bool localInput;
        private string localInputName = string.Empty;
        private UpdatableZoneCategory zoneCategory;
        private byte pageInhibitPriorityThreshold;

        /// <summary>
        /// This event is fired when the updatable zone is being deleted.
        /// </summary>
        public static event EventHandler Deleted;

        /// <summary>
        /// Gets or sets the array of background channels.
        /// </summary>
        public List<IAudioInputChannel> BackgroundChannels
        {
            get { return this.backgroundChannels; }
            set { this.backgroundChannels = value; }
        }

        /// <summary>
        /// Gets the zone.
        /// </summary>
        public Zone Zone
        {
            get { return this.zone; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew
        {
            get { return this.isNew; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        /// <summary>
        /// Gets the hash code for this updatable zone object.
        /// </summary>
        public int HashCode
        {
            get { return this.GetHashCode(); }
        }

        /// <summary>
        /// Gets the display name which include its ID number and the name.
        /// </summary>
        public string DisplayName
        {
            // The id is zero-padded to three digits. For example, id 7 named Lobby shows as "007 -
            // Lobby".
            get { return string.Format("{0} - {1}", this.Id.ToString("000"), this.Name); }
        }

        /// <summary>
        /// Gets or sets the zone name.
        /// </summary>
        /// <value>Zone name.</value>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the world that this zone belongs to.
        /// </summary>
        /// <value>World.</value>
        public World World
        {
            get { return this.world; }
            set { this.world = value; }
        }

        /// <summary>
        /// Gets or sets the Zone ID.
        /// </summary>
        /// <value>Zone ID.</value>
        public virtual byte Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the zone description.
        /// </summary>
        /// <value>Zone description.</value>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the default level in dB.
        /// </summary>
        public double DefaultLevel
        {
            get { return this.defaultLevel; }
            set { this.defaultLevel = value; }
        }

        /// <summary>
        /// Gets or sets volume range minimum.
        /// </summary>
        public int VolumeRangeMin
        {
            get { return this.volumeRangeMin; }
            set { this.volumeRangeMin = value; }
        }

        /// <summary>
        /// Gets or sets volume range maximum.
        /// </summary>
        public int VolumeRangeMax
        {
            get { return volumeRangeMax; }
            set { volumeRangeMax = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this zone can have paging inhibited.
        /// </summary>
        public bool AllowPagingInhibit
        {
            get { return this.allowPageInhibit; }
            set { this.allowPageInhibit = value; }
        }

        /// <summary>
        /// Gets or sets the zone category.
        /// </summary>
        public UpdatableZoneCategory ZoneCategory
        {
            get { return this.zoneCategory; }
            set { this.zoneCategory = value; }
        }

        /// <summary>
        /// Gets or sets the background level.
        /// </summary>
        /// <value>Background level.</value>
        public double BackgroundLevel
        {
            get { return backgroundLevel; }
            set { backgroundLevel = value; }
        }

        /// <summary>
        /// Gets or sets the paging level.
        /// </summary>
        /// <value>Paging level.</value>
        public double PagingLevel
        {
            get { return pagingLevel; }
            set { pagingLevel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is paging inhibited.
        /// </summary>
        /// <value><c>true</c> if this instance is paging inhibited; otherwise, <c>false</c>.</value>
        public bool PagingInhibited
        {
            get { return pagingInhibited; }
            set { pagingInhibited = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has background muted.
        /// </summary>
        /// <value><c>true</c> if this instance is has background muted; otherwise, <c>false</c>.</value>
        public bool BackgroundMuted
        {
            get { return backgroundMuted; }
            set { backgroundMuted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has local input enabled.
        /// </summary>
        /// <value><c>true</c> if this instance has local input enabled; otherwise, <c>false</c>.</value>
        public bool LocalInput
        {
            get { return localInput; }
            set { localInput = value; }
        }

        /// <summary>
        /// Gets or sets the name of the local input.
        /// </summary>
        public string LocalInputName
        {
            get { return localInputName; }
            set { localInputName = value; }
        }

        /// <summary>
        /// Gets or sets the page inhibit priority threshold.
        /// </summary>
        public byte PageInhibitPriorityThreshold
        {
            get { return pageInhibitPriorityThreshold; }
            set { pageInhibitPriorityThreshold = value; }
        }

        #region IUpdatableCategory Members

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>Category.</value>
        public IUpdatableCategory Category
        {
            get { return zoneCategory; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZone"/> class.
        /// </summary>
        public UpdatableZone()
        {
            this.isNew = true;
            this.zone = new Zone();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZone"/> class.
        /// </summary>
        /// <param name="zone">Zone.</param>
        /// <param name="category">Zone category.</param>
        /// <param name="isNewZone">Indicator if this is a new zone.</param>
        public UpdatableZone(Zone zone, UpdatableZoneCategory category, bool isNewZone)
        {
            this.isNew = isNewZone;
            this.zone = zone;
            this.zoneCategory = category;

            if (!isNewZone)
                this.PrepareForEditing();
        }

        /// <summary>
        /// Prepares this updatable zone object for editing.
        /// </summary>
        private void PrepareForEditing()
        {
            this.name = zone.Name;
            this.world = zone.World;
            this.id = zone.Id;
            this.description = zone.Description;
            this.defaultLevel = zone.DefaultLevel;
            this.volumeRangeMin = zone.VolumeRangeMin;
            this.volumeRangeMax = zone.VolumeRangeMax;
            this.allowPageInhibit = zone.AllowPagingInhibit;
            this.pagingInhibited = zone.PagingInhibited;
            this.backgroundMuted = zone.BackgroundMuted;
            this.backgroundLevel = zone.BackgroundLevel;
            this.pagingLevel = zone.PagingLevel;
            this.localInput = zone.LocalInput;
            this.localInputName = zone.LocalInputName;
            this.pageInhibitPriorityThreshold = zone.PageInhibitPriorityThreshold;

            this.backgroundChannels.Clear();
            foreach (ZoneBackgroundSourceEntity item in this.zone.BackgroundChannels)
            {
                // CobraNet bundle channels are matched against the bundle wrappers held by an open
                // world property dialog. If no such dialog is open, the core bundle channel is
                // kept in the editable list as it is.
                if (item.AudioInputChannel.SourceType == global::Teltetia.Devices.InputChannelSourceTypes.CobraNet)
                {
                    // This background source is a CobraNetBundle channel, and must be matched
                    // in the UpdatableCobraNetBackgroundIput collections in the WorldPropertyDialog
                    if (DialogController.OpenViews.ContainsKey(world))
                    {
                        global::Teltetia.Gui.Dialogs.WorldPropertyDialog view = DialogController.OpenViews[world]
                            as global::Teltetia.Gui.Dialogs.WorldPropertyDialog;

                        if (view != null)
                        {
                            foreach (UpdatableCobraNetBackgroundInput updatableCobraNetBackgroundInput
                                in view.AudiaBackgroundInputs)
                            {
                                // Add each populated channel number
                                for (byte n = 1; n <= 8; n++)
                                {
                                    if (updatableCobraNetBackgroundInput.InputChannels[n].InputChannel == item.AudioInputChannel)
                                        backgroundChannels.Add(updatableCobraNetBackgroundInput.InputChannels[n]);
                                }
                            }
                        }
                    }
                    else
                    {
                        this.backgroundChannels.Add(item.AudioInputChannel);
                    }
                }
                else
                {
                    // Otherwise it is simply a voice channel or recorder channel, so we can just add it
                    this.backgroundChannels.Add(item.AudioInputChannel);
                }
            }
        }

        /// <summary>
        /// Prepares this updatable zone object to be saved.
        /// </summary>
        private void PrepareForSaving()
        {
            this.zone.Name = this.name;
            zone.World = this.world;

            if (zone.Id != this.id)
            {
                this.oldId = zone.Id;
            }

            zone.Id = this.id;
            zone.Description = this.description;
            zone.DefaultLevel = this.defaultLevel;
            zone.VolumeRangeMin = this.volumeRangeMin;
            zone.VolumeRangeMax = this.VolumeRangeMax;
            zone.AllowPagingInhibit = this.allowPageInhibit;
            zone.PagingInhibited = this.pagingInhibited;
            zone.BackgroundMuted = this.backgroundMuted;
            zone.BackgroundLevel = this.backgroundLevel;
            zone.PagingLevel = this.pagingLevel;
            zone.LocalInput = this.localInput;
            zone.LocalInputName = this.localInputName;
            zone.PageInhibitPriorityThreshold = this.pageInhibitPriorityThreshold;
            zone.Category = this.zoneCategory.ZoneCategory;
        }

        /// <summary>
        /// Rebuilds the child collections. Will handle the applying and removing of
        /// background channels to the zone entity.
        /// </summary>
        private void RebuildChildCollections()
        {
            for (int n = 0; n < zone.BackgroundChannels.Count; )
            {
                // ensure that every background channel has an equal in the UI model
                IAudioInputChannel coreModelChannelVoice = zone.BackgroundChannels[n].AudioInputChannel;
                IAudioInputChannel uiModelChannel = null;

                foreach (IAudioInputChannel item in this.backgroundChannels)
                {
                    if (item is UpdatableCobraNetAudioInputBundleChannel)
                    {
                        // A bundle wrapper matches by the core channel it wraps, not by itself; a
                        // core bundle channel matches by itself below.
                        if ((item as UpdatableCobraNetAudioInputBundleChannel).InputChannel != coreModelChannelVoice)
                            continue;

                        uiModelChannel = item;
                        break;
                    }
                    else if (item == coreModelChannelVoice)
                    {
                        uiModelChannel = item;
                        break;
                    }
                }

                if (uiModelChannel != null)
                {
                    // that exists, so no need to delete it from core model
                    this.backgroundChannels.Remove(uiModelChannel);
                    n++;
                    continue;
                }

                if (uiModelChannel == null)
                {
                    // it is missing from the UI model, so we should remove it
                    global::Teltetia.BusinessLayer.Commands.DeleteZoneBackgroundSourceCommand.Execute(this.world, this.zone,
                        zone.BackgroundChannels[n]);
                }
            }

            foreach (IAudioInputChannel item in this.backgroundChannels)
            {
                // Under the latest design, we need to add all items in this collection to the zone
                IAudioInputChannel uiModelChannel = item;

                UpdatableCobraNetAudioInputBundleChannel bundleChannel = uiModelChannel
                    as UpdatableCobraNetAudioInputBundleChannel;

                // Bundle wrappers are unwrapped so that the zone stores the underlying core
                // channel.
                if (bundleChannel != null)
                {
                    uiModelChannel = bundleChannel.InputChannel;
                }

                ZoneBackgroundSourceEntity newEntity = ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity(
                    uiModelChannel);

                global::Teltetia.BusinessLayer.Commands.AddZoneBackgroundSourceCommand.Execute(this.world,
                        this.zone, newEntity);
            }
        }

        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {
            if (this.IsDeleted)
            {
                // only delete if it is not a new element
                if (!this.IsNew)
                {
                    global::Teltetia.BusinessLayer.Commands.DeleteZoneCommand command =
                        new global::Teltetia.BusinessLayer.Commands.DeleteZoneCommand(this.world, this.zone);
                    command.Execute();
                }
            }
            else
            {
                this.PrepareForSaving();

                if (isNew)
                {
                    global::Teltetia.BusinessLayer.Commands.AddZoneCommand command =
                        new global::Teltetia.BusinessLayer.Commands.AddZoneCommand(this.world, this.zone);
                    command.Execute();

                    this.isNew = false;
                }
                else
                {
                    global::Teltetia.BusinessLayer.Commands.UpdateZoneCommand.Execute(this.zone);
                }

                this.RebuildChildCollections();
                this.PrepareForEditing();
            }
        }

        /// <summary>
        /// Create a copy of this zone with the new world that we specified in the targetWorld parameter.
        /// </summary>
        /// <param name="targetWorld">Target world.</param>
        /// <returns>Copy of this updatable zone.</returns>
        public UpdatableZone CreateCopy(World targetWorld)
        {
            UpdatableZone updatableZone = this.MemberwiseClone() as UpdatableZone;
            updatableZone.id = 0;
            updatableZone.world = targetWorld;

            updatableZone.zone = new Zone();
            updatableZone.backgroundChannels = new List<IAudioInputChannel>(this.backgroundChannels.ToArray());

            updatableZone.isNew = true;
            updatableZone.isDeleted = false;
            return updatableZone;
        }

        /// <summary>
        /// Raises the <see cref="E:Deleted" /> event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">The <see cref="Teltetia.Gui.Commands.UpdatableZoneEventArgs"/> instance containing the event data.</param>
        public static void OnDeleted(object sender, UpdatableZoneEventArgs e)
        {
            if (Deleted != null)
                Deleted(sender, e);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing
        /// algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return string.Format("{0}:{1}", this.world, this.id).GetHashCode();

        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.name;
        }
    }
}
