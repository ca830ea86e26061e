/*
 * A WinForms user control that lays out a play button, a stop button, hidden seek-to-start and
 * seek-to-end buttons, a track bar and a time label. All playback behaviour is handled by an
 * AudioFilePlayerController created in the constructor. The control exposes its child controls
 * through read-only properties so the controller can set their images and tooltips and attach
 * handlers. Assigning a different AudioFileStatus raises PropertyChanged, and the controller
 * reacts to that by stopping playback and resetting the track bar and label.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.AudioFiles;
using Teltetia.Gui.AudioFiles;

namespace Teltetia.Gui.Controls
{
    public class AudioFilePlayerControl : UserControl, INotifyPropertyChanged
    {
        #region Components
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TrackBarControl trackBarControl;
        private DevExpress.XtraEditors.LabelControl playBackTimeLabel;
        private DevExpress.XtraEditors.SimpleButton playButton;
        private DevExpress.XtraEditors.SimpleButton stopButton;
        private DevExpress.XtraEditors.SimpleButton seekStartButton;
        private DevExpress.XtraEditors.SimpleButton seekEndButton;
        private System.Windows.Forms.Panel trackBarPanel;
        #endregion
        private AudioFilePlayerController controller;
        private AudioFileStatus audioFileStatus;

        public AudioFilePlayerControl()
        {
            InitializeComponent();
            // The controller must be created after InitializeComponent, because its constructor
            // reads the child controls through the properties below and subscribes to their
            // events; before InitializeComponent they are still null.
            controller = new AudioFilePlayerController(this);
        }

        #region Public Properties
        public WaveFilePlayer Player
        {
            get { return controller.WaveFilePlayer; }
        }

        public AudioFileStatus AudioFileStatus
        {
            get { return audioFileStatus;}
            set
            {
                // Assigning an equal value raises no event, so the controller does not stop
                // playback or reset the track bar.
                if (audioFileStatus != value)
                {
                    audioFileStatus = value;
                    OnPropertyChanged("AudioFileStatus");
                }
            }
        }

        public DevExpress.XtraEditors.SimpleButton PlayButton
        {
            get { return playButton; }
        }

        public DevExpress.XtraEditors.SimpleButton StopButton
        {
            get { return stopButton; }
        }

        public DevExpress.XtraEditors.SimpleButton SeekEndButton
        {
            get { return seekEndButton; }
        }

        public DevExpress.XtraEditors.SimpleButton SeekStartButton
        {
            get { return seekStartButton; }
        }

        public DevExpress.XtraEditors.TrackBarControl TrackBar
        {
            get { return trackBarControl; }
        }

        public DevExpress.XtraEditors.LabelControl TimeLabel
        {
            get { return playBackTimeLabel; }
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Runs the handlers only when at least one is attached; the controller subscribes in its
        /// constructor.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Docking follows the Controls.Add order in reverse: the last-added playButton takes the
        /// leftmost slot, then stop, seek-start and seek-end. The time label docks to the right
        /// edge, and the track-bar panel fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
			this.trackBarControl = new DevExpress.XtraEditors.TrackBarControl();
			this.playBackTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.playButton = new DevExpress.XtraEditors.SimpleButton();
			this.stopButton = new DevExpress.XtraEditors.SimpleButton();
			this.seekStartButton = new DevExpress.XtraEditors.SimpleButton();
			this.seekEndButton = new DevExpress.XtraEditors.SimpleButton();
			this.trackBarPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).BeginInit();
			this.trackBarPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// trackBarControl
			// 
			this.trackBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBarControl.EditValue = null;
			this.trackBarControl.Location = new System.Drawing.Point(6, 6);
			this.trackBarControl.Name = "trackBarControl";
			this.trackBarControl.Properties.AllowFocused = false;
			this.trackBarControl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.trackBarControl.Properties.Appearance.Options.UseBackColor = true;
			this.trackBarControl.Properties.LabelAppearance.Options.UseTextOptions = true;
			this.trackBarControl.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.trackBarControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.trackBarControl.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarControl.Size = new System.Drawing.Size(146, 16);
			this.trackBarControl.TabIndex = 11;
			this.trackBarControl.TabStop = false;
			// 
			// playBackTimeLabel
			// 
			this.playBackTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.playBackTimeLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.playBackTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.playBackTimeLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.playBackTimeLabel.Location = new System.Drawing.Point(274, 2);
			this.playBackTimeLabel.Name = "playBackTimeLabel";
			this.playBackTimeLabel.Size = new System.Drawing.Size(125, 22);
			this.playBackTimeLabel.TabIndex = 10;
			this.playBackTimeLabel.Text = "00:00:000 / 00:00:000";
			// 
			// playButton
			// 
			this.playButton.AllowFocus = false;
			this.playButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.playButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.playButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.playButton.Location = new System.Drawing.Point(2, 2);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(30, 22);
			this.playButton.TabIndex = 12;
			this.playButton.TabStop = false;
			this.playButton.Text = "Play";
			// 
			// stopButton
			// 
			this.stopButton.AllowFocus = false;
			this.stopButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.stopButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.stopButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.stopButton.Location = new System.Drawing.Point(32, 2);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(30, 22);
			this.stopButton.TabIndex = 13;
			this.stopButton.TabStop = false;
			this.stopButton.Text = "Stop";
			// 
			// seekStartButton
			// 
			this.seekStartButton.AllowFocus = false;
			this.seekStartButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.seekStartButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.seekStartButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.seekStartButton.Location = new System.Drawing.Point(62, 2);
			this.seekStartButton.Name = "seekStartButton";
			this.seekStartButton.Size = new System.Drawing.Size(30, 22);
			this.seekStartButton.TabIndex = 14;
			this.seekStartButton.TabStop = false;
			this.seekStartButton.Text = "Start";
			this.seekStartButton.Visible = false;
			// 
			// seekEndButton
			// 
			this.seekEndButton.AllowFocus = false;
			this.seekEndButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.seekEndButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.seekEndButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.seekEndButton.Location = new System.Drawing.Point(92, 2);
			this.seekEndButton.Name = "seekEndButton";
			this.seekEndButton.Size = new System.Drawing.Size(30, 22);
			this.seekEndButton.TabIndex = 15;
			this.seekEndButton.TabStop = false;
			this.seekEndButton.Text = "End";
			this.seekEndButton.Visible = false;
			// 
			// trackBarPanel
			// 
			this.trackBarPanel.Controls.Add(this.trackBarControl);
			this.trackBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBarPanel.Location = new System.Drawing.Point(122, 2);
			this.trackBarPanel.Name = "trackBarPanel";
			this.trackBarPanel.Padding = new System.Windows.Forms.Padding(6, 6, 0, 0);
			this.trackBarPanel.Size = new System.Drawing.Size(152, 22);
			this.trackBarPanel.TabIndex = 16;
			// 
			// AudioFilePlayerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.trackBarPanel);
			this.Controls.Add(this.playBackTimeLabel);
			this.Controls.Add(this.seekEndButton);
			this.Controls.Add(this.seekStartButton);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.playButton);
			this.Name = "AudioFilePlayerControl";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(401, 26);
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).EndInit();
			this.trackBarPanel.ResumeLayout(false);
			this.trackBarPanel.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
