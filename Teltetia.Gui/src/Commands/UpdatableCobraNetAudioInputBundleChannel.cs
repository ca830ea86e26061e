/*
 * Keeps an editable copy of a CobraNet bundle input channel's name, active flag and bundle
 * channel, and commits it to the core channel only when Execute runs. PrepareForEditing copies the
 * core values in and Rebuild writes the local values back. Execute does Rebuild, sends the channel
 * through UpdateCoreCommand, then reloads. The bundle number is read live from the owning
 * background input rather than stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;


namespace Teltetia.Gui.Commands
{
	public class UpdatableCobraNetAudioInputBundleChannel : ICommand, IAudioInputChannel
	{
		private UpdatableCobraNetBackgroundInput mAudiaBackgroundInput;
		private CobraNetAudioInputBundleChannel mInputChannel;

		/// <summary>
		/// True until Execute first commits; the existing-channel constructor clears it.
		/// </summary>
		private bool mIsNew = true;
		private bool mIsDeleted = false;

		#region Properties

		public UpdatableCobraNetBackgroundInput AudiaBackgroundInput
		{
			get { return mAudiaBackgroundInput; }
			set { mAudiaBackgroundInput = value; }
		}

		public CobraNetAudioInputBundleChannel InputChannel
		{
			get { return this.mInputChannel; }
			set { this.mInputChannel = value; }
		}

		#region IAudioInputChannel Members

		/// <summary>
		/// With bundle 3 and name Lobby this yields [X:3] Lobby, where X is the
		/// Resources.IdCobranet text.
		/// </summary>
		public string DisplayName
		{
			get { return string.Format("[{0}:{1}] {2}", Resources.IdCobranet, Bundle, Name); }
		}

		public bool IsNew
		{
			get { return this.mIsNew; }
		}

		public bool IsDeleted
		{
			get { return this.mIsDeleted; }
			set { this.mIsDeleted = value; }
		}

		/// <summary>
		/// Identity-based, since the class doesn't override GetHashCode; a copy made by CreateCopy
		/// gets its own value.
		/// </summary>
		public int HashCode
		{
			get { return GetHashCode(); }
		}

		private string name = string.Empty;
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		private bool active;
		public bool Active
		{
			get { return this.active; }
			set { this.active = value; }
		}

		public ushort Bundle
		{
			get { return this.mAudiaBackgroundInput.Bundle; }
		}

		private byte bundleChannel;
		public byte BundleChannel
		{
			get { return this.bundleChannel; }
			set { this.bundleChannel = value; }
		}

		/// <summary>
		/// The bundle channel number doubles as the unique id.
		/// </summary>
		public byte UniqueChannelId
		{
			get { return this.bundleChannel; }
        }

        public InputChannelType InputChannelType
        {
            get { return InputChannelType.Background; }
        }

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// For a channel not yet in the model. The core channel stays null, so InputChannel must be
		/// set before Execute, whose Rebuild writes into it.
		/// </summary>
		public UpdatableCobraNetAudioInputBundleChannel(UpdatableCobraNetBackgroundInput audia, byte bundleChannel)
		{
			this.mIsNew = true;
			this.mAudiaBackgroundInput = audia;
			this.BundleChannel = bundleChannel;
		}

		/// <summary>
		/// Wraps an existing core channel and loads its values for editing.
		/// </summary>
		public UpdatableCobraNetAudioInputBundleChannel(UpdatableCobraNetBackgroundInput audia, CobraNetAudioInputBundleChannel inputBundleChannel)
		{
			this.mIsNew = false;
			this.mAudiaBackgroundInput = audia;
			this.mInputChannel = inputBundleChannel;

			this.PrepareForEditing();
		}

		#endregion

		#region ICommand Implementation

		private void PrepareForEditing()
		{
			this.name = mInputChannel.Name;
			this.active = mInputChannel.Active;
			this.bundleChannel = mInputChannel.BundleChannel;
		}

		private void Rebuild()
		{
			this.mInputChannel.Name = name;
			this.mInputChannel.Active = this.active;
			this.mInputChannel.BundleChannel = this.bundleChannel;
		}

		#region ICommand Members

		/// <summary>
		/// Does nothing once the channel is marked deleted. The final PrepareForEditing reloads the
		/// local fields from the core channel after the update.
		/// </summary>
		public void Execute()
		{
			if (this.mIsDeleted)
				return;

			this.Rebuild();
			UpdateCoreCommand.Execute(this.mInputChannel, true);
			this.mIsNew = false;
			this.PrepareForEditing();
		}

		#endregion

		/// <summary>
		/// MemberwiseClone keeps the name, active flag, bundle channel and any event subscribers.
		/// The copy gets the given background input and a fresh empty core channel, and is marked
		/// new and not deleted, so its Execute writes those values into the new channel.
		/// </summary>
		public UpdatableCobraNetAudioInputBundleChannel CreateCopy(World targetWorld, UpdatableCobraNetBackgroundInput audia)
		{
			UpdatableCobraNetAudioInputBundleChannel newAudioInputChannel = this.MemberwiseClone() as UpdatableCobraNetAudioInputBundleChannel;
			newAudioInputChannel.mAudiaBackgroundInput = audia;
            newAudioInputChannel.mInputChannel = new CobraNetAudioInputBundleChannel();
			newAudioInputChannel.mIsNew = true;
			newAudioInputChannel.mIsDeleted = false;
			return newAudioInputChannel;
		}
		#endregion

		#region ToString

		public override string ToString()
		{
			return (this.name);
		}
		#endregion

        public string DeviceSource
        {
            get { return string.Empty; }
        }

        public DeviceTypeId DeviceTypeId
        {
            get { return DeviceTypeId.Empty; }
        }

        public InputChannelSourceTypes SourceType
        {
            get { return InputChannelSourceTypes.CobraNet; }
        }

        #region Events

        public event EventHandler<UniverseEntityEventArgs> EntityUpdated;
        public event EventHandler<UniverseEntityEventArgs> EntityDeleted;

        /// <summary>
        /// Both raisers invoke their event only when it has subscribers.
        /// </summary>
        protected virtual void OnEntityUpdated(object sender, UniverseEntityEventArgs e)
        {
            if (EntityUpdated != null)
            {
                EntityUpdated(sender, e);
            }
        }

        protected virtual void OnEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            if (EntityDeleted != null)
            {
                EntityDeleted(sender, e);
            }
        }

        #endregion
    }
}
