/*
 * An owner-drawn, drop-down-list combo box that lists the audio files of one type, taken from
 * AudioFileService, beneath a text placeholder that LoadCombobox inserts at index 0. The
 * constructor loads the list outside design mode and subscribes to the service's added, deleted
 * and renamed events. Each event handler hops to the UI thread with BeginInvoke and then rebuilds
 * the whole list, keeping the earlier selection when it is still present. OnDrawItem paints the
 * placeholder red while HighlightUnselected is set, and owners call ReleaseEventHandlers to drop
 * the static subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;

using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
	public class AudioFileComboBox : ComboBox
	{
		private const int NoneSelected = -1;

		#region Variable declarations

		private bool mHighlightUnselected = true;
		/// <summary>
		/// Holds the last value read or assigned; the getter overwrites it from SelectedItem on
		/// every read.
		/// </summary>
		private AudioFileStatus mSelectedAudioFile;
		private AudioFileTypes mAudioFileType = AudioFileTypes.RecordedAnnouncements;

		private Color mTextColor;
		/// <summary>
		/// One brush serves every draw; OnDrawItem only changes its Color for each item.
		/// </summary>
		private SolidBrush mTextBrush = new SolidBrush(Color.Empty);

		#endregion Variable declarations

		#region Constructor

		public AudioFileComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;

			InitializeComponent();

			if (!DesignMode)
			{
				LoadCombobox();

				if (mSelectedAudioFile != null)
				{
					SelectedItem = mSelectedAudioFile;
				}
			}

			AttachEventHandlers();
		}

		#endregion Constructor

		#region Public properties

		public bool HighlightUnselected
		{
			get { return mHighlightUnselected; }
			set { mHighlightUnselected = value; }
		}

		public bool MaxAudioLengthExceeded
		{
			// Selecting the placeholder makes SelectedAudioFile null, so this is false; a selected
			// 12-second file gives true.
			get { return (SelectedAudioFile != null) && (SelectedAudioFile.LengthInSeconds > 10f); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AudioFileStatus SelectedAudioFile
		{
			get
			{
				// The placeholder at index 0 is a string, not an AudioFileStatus, so selecting it
				// reads as null.
				if (SelectedItem is AudioFileStatus)
					mSelectedAudioFile = SelectedItem as AudioFileStatus;
				else
					mSelectedAudioFile = null;

				return mSelectedAudioFile;
			}
			// Assigning null selects the placeholder, provided the list is not empty.
			set
			{
				mSelectedAudioFile = value;

				if (mSelectedAudioFile != null)
				{
					try
					{
						// If this throws ArgumentOutOfRangeException, the cache is cleared and the
						// selection falls back to index 0.
						SelectedItem = mSelectedAudioFile;
					}
					catch (ArgumentOutOfRangeException)
					{
						// Item not in range, probably from design time
						mSelectedAudioFile = null;

						if (Items.Count > 0)
						{
							this.SelectedIndex = 0;
						}
					}
				}
				else if (Items.Count > 0)
					this.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Only LoadCombobox reads this. The constructor's load therefore uses the default type,
		/// and a later change has no effect until a service event reloads the list.
		/// </summary>
		public AudioFileTypes AudioFileTypeToShow
		{
			get { return mAudioFileType; }
			set { mAudioFileType = value; }
		}

		/// <summary>
		/// Hidden from designer serialization, so the loaded entries are not written into form
		/// code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ObjectCollection Items
		{
			get { return base.Items; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Main loader whose sole purpose is to attach event handlers. Is called by the constructor. Usually called by the program itself.
		/// </summary>
		public void AttachEventHandlers()
		{
		    AudioFileService.AudioFileAdded += new AudioFileEventHandler(AudioFileService_AudioFileAdded);
			AudioFileService.AudioFileDeleted += new AudioFileEventHandler(AudioFileService_AudioFileDeleted);
			AudioFileService.AudioFileRenamed += new AudioFileChangedEventHandler(AudioFileService_AudioFileRenamed);
		}

		/// <summary>
		/// Releases all event handlers consistently. Is used by parent controls.
		/// </summary>
		public void ReleaseEventHandlers()
		{
            // Removal works with fresh delegate instances because delegates compare equal by
            // target and method.
            AudioFileService.AudioFileAdded -= new AudioFileEventHandler(AudioFileService_AudioFileAdded);
			AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(AudioFileService_AudioFileDeleted);
			AudioFileService.AudioFileRenamed -= new AudioFileChangedEventHandler(AudioFileService_AudioFileRenamed);
		}

		#endregion Public methods

		#region Private methods

		private void LoadCombobox()
		{
            // The selection is captured before Clear so it can be restored after the rebuild.
            object previousSelected = SelectedItem;

            // Clear the list, regardless of anything.
            Items.Clear();

            string native;

            foreach (AudioFileStatus currentAudio in AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypeToShow))
            {
                Items.Add(currentAudio);
            }

            // With files present the "no file selected" text is used. With none, the "no file
            // available" text is used instead, so the list then holds only that one string.
            native = Resources.IdNoWaveFileSelected;

            if (Items.Count == 0)
            {
                native = Resources.IdNoWaveFileAvailable;
            }

            // Inserting after the files are added puts the placeholder first: three files give
            // four items, with the files at indices 1 to 3.
            Items.Insert(0, native);

			// The earlier item is restored only if IndexOf still finds it; otherwise index 0 is
			// chosen, which always exists after the insert.
			if ((previousSelected != null) && (Items.IndexOf(previousSelected) >= 0))
				SelectedItem = previousSelected;
			else if (Items.Count > 0)
				SelectedIndex = 0;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// e.Index is -1 when the empty edit area is drawn, so nothing is painted then.
			if ((e.Index >= 0) && (e.Index < Items.Count))
			{
				e.DrawBackground();

				// The placeholder stays red even when highlighted, because this test comes before
				// the selection-state check.
				if ((e.Index == 0) && HighlightUnselected)
				{
					mTextColor = Color.Red;
				}
				else if ((e.State & DrawItemState.Selected) == DrawItemState.None)
				{
					mTextColor = SystemColors.WindowText;
				}
				else
				{
					mTextColor = SystemColors.HighlightText;
				}

				mTextBrush.Color = mTextColor;
				e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				e.Graphics.DrawString(Items[e.Index].ToString(), Font, mTextBrush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));

				e.DrawFocusRectangle();

				base.OnDrawItem(e);
			}
		}

		/// <summary>
		/// BeginInvoke queues this same handler on the UI thread and returns at once. The file
		/// argument is unused, since the whole list is reloaded.
		/// </summary>
		private void AudioFileService_AudioFileAdded(AudioFileStatus audioFile)
		{
            if (InvokeRequired)
            {
                BeginInvoke(new AudioFileEventHandler(AudioFileService_AudioFileAdded), new object[] { audioFile });
                return;
            }

			LoadCombobox();
		}

		private void AudioFileService_AudioFileDeleted(AudioFileStatus audioFile)
		{
            if (InvokeRequired)
            {
                BeginInvoke(new AudioFileEventHandler(AudioFileService_AudioFileDeleted), new object[] { audioFile });
                return;
            }

			LoadCombobox();
		}

		private void AudioFileService_AudioFileRenamed(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile)
		{
            if (InvokeRequired)
            {
                BeginInvoke(new AudioFileChangedEventHandler(AudioFileService_AudioFileRenamed), new object[] { previousAudioFile, newAudioFile });
                return;
            }

			LoadCombobox();
		}

		#endregion Private methods

		#region Rest of the class
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here before the base ComboBox cleanup.
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion Rest of the class
	}
}
