/*
 * Runs a line characterisation in up to two phases and turns the result into monitoring bands.
 * Pressing Start clears earlier results and raises Start for pink noise, after which the owner
 * reports progress through SetProgress and keeps DataSource current. When a phase reaches 100, the
 * impedances in DataSource are copied into that phase's list; the pink noise curve is also
 * smoothed, and a tone generator phase follows only when StimulusSource is ToneGenerator. Once the
 * last phase is captured, Stop is raised, the bands are computed from the pink noise curve, and OK
 * becomes available. Stopping with the button or closing the form raises Stop and returns to Idle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Auto characterisation of a line: plays pink noise on the channel (then the tone generator,
    /// when that is the channel's stimulus) until the device reports that the impedance curve has
    /// converged, keeps each measured curve, and works out the monitoring bands from it. The owner
    /// drives the stimulus through Start, Stop and LevelChanged and reports the progress through
    /// SetProgress; the measured curve is read from DataSource as the owner keeps it up to date.
    /// </summary>
    public class ImpedanceMeasurementDialog : Form
    {
        /// <summary>
        /// States move from Idle to PerformPinkNoise, then optionally to PerformToneGenerator, then
        /// to Completed; stopping a running test goes back to Idle. Only the two Perform states
        /// count as running for SetProgress, the level spinner, the button and closing.
        /// </summary>
        public enum Status
        {
            Idle,
            PerformPinkNoise,
            PerformToneGenerator,
            Completed
        }

        /// <summary>
        /// Tolerance handed to the band search in Execute.
        /// </summary>
        private const float BandTolerance = 5f;
        /// <summary>
        /// Any progress value at or above this ends the current phase, so 100 and 120 both complete
        /// it.
        /// </summary>
        private const int ProgressComplete = 100;

        private readonly NetworkedAmplifierProcessor amplifier;
        /// <summary>
        /// Number of bands the device has: the Start event gets this many tone levels, and
        /// BandResult is padded to this length.
        /// </summary>
        private readonly int bandCount;
        /// <summary>
        /// Upper limit on how many found bands are kept in BandResult.
        /// </summary>
        private readonly int actualBandCount;
        private readonly int channel;

        private Status testStatus = Status.Idle;
        /// <summary>
        /// Defaults to pink noise, so unless the owner sets ToneGenerator the test ends after the
        /// pink noise phase.
        /// </summary>
        private ImpedanceMonitoringStimulusSource stimulusSource = ImpedanceMonitoringStimulusSource.PinkNoiseGenerator;
        private ImpedanceMonitoringBackgroundEffect backgroundEffect;
        private ImpedanceMonitoringSpeakerTypes speakerType;
        private bool lowImpedance;
        /// <summary>
        /// Never null, because the setter replaces null with an empty list; capture and band
        /// calculation iterate it without a check.
        /// </summary>
        private List<ImpedanceChartDataPoint> dataSource = new List<ImpedanceChartDataPoint>();
        /// <summary>
        /// Raw impedances captured at the end of the pink noise phase, in DataSource order; index i
        /// is paired with DataSource[i].Frequency in CalculateBands.
        /// </summary>
        private readonly List<float> pinkNoiseData = new List<float>();
        private readonly List<float> smoothPinkNoiseData = new List<float>();
        private readonly List<float> toneGeneratorData = new List<float>();
        private readonly List<ImpedanceMonitoringBandData> bandResult = new List<ImpedanceMonitoringBandData>();

        private NumericUpDown levelSpinEdit;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button startStopButton;
        private Button okButton;
        private Button cancelButton;

        public event EventHandler<LevelEventArgs> LevelChanged;
        public event EventHandler<StimulusSourceEventArgs> Start;
        public event EventHandler Stop;

        public ImpedanceMeasurementDialog(NetworkedAmplifierProcessor amplifier, int bandCount, int actualBandCount, int channel)
        {
            this.amplifier = amplifier;
            this.bandCount = bandCount;
            this.actualBandCount = actualBandCount;
            this.channel = channel;
            InitializeComponent();
            UpdateControls();
        }

        #region Properties

        public Status TestStatus
        {
            get { return testStatus; }
        }

        public float PinNoiseLevel
        {
            get { return (float)levelSpinEdit.Value; }
            // Clamps to the spinner range set in InitializeComponent (-100 to 0), so 5 becomes 0
            // and -130 becomes -100. A changed value runs OnLevelValueChanged, which forwards it
            // only while a phase runs.
            set { levelSpinEdit.Value = Math.Max(levelSpinEdit.Minimum, Math.Min(levelSpinEdit.Maximum, (decimal)value)); }
        }

        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            get { return stimulusSource; }
            set { stimulusSource = value; }
        }

        public ImpedanceMonitoringBackgroundEffect BackgroundEffect
        {
            get { return backgroundEffect; }
            set { backgroundEffect = value; }
        }

        public ImpedanceMonitoringSpeakerTypes SpeakerType
        {
            get { return speakerType; }
            set { speakerType = value; }
        }

        public bool LowImpedance
        {
            get { return lowImpedance; }
            set { lowImpedance = value; }
        }

        /// <summary>
        /// The live impedance curve of the channel, one point per measured frequency.
        /// </summary>
        public List<ImpedanceChartDataPoint> DataSource
        {
            get { return dataSource; }
            set { dataSource = value ?? new List<ImpedanceChartDataPoint>(); }
        }

        public List<float> PinkNoiseData
        {
            get { return pinkNoiseData; }
        }

        public List<float> SmoothPinkNoiseData
        {
            get { return smoothPinkNoiseData; }
        }

        public List<float> ToneGeneratorData
        {
            get { return toneGeneratorData; }
        }

        /// <summary>
        /// The bands found on the measured curve, enabled, ordered by frequency.
        /// </summary>
        public List<ImpedanceMonitoringBandData> BandResult
        {
            get { return bandResult; }
        }

        #endregion

        #region Measurement

        /// <summary>
        /// Progress of the running phase in percent; a complete phase keeps its curve and moves on.
        /// </summary>
        public void SetProgress(int progress)
        {
            // Progress that arrives while idle or after completion is ignored, so a late report
            // cannot capture or calculate again.
            if (testStatus != Status.PerformPinkNoise && testStatus != Status.PerformToneGenerator)
            {
                return;
            }

            // The bar is clamped to its range, while the completion check below uses the unclamped
            // value.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, progress));
            if (progress < ProgressComplete)
            {
                return;
            }

            if (testStatus == Status.PerformPinkNoise)
            {
                // Snapshots whatever curve the owner has put in DataSource at the moment the phase
                // completes.
                CaptureCurve(pinkNoiseData);
                smoothPinkNoiseData.Clear();
                smoothPinkNoiseData.AddRange(ImpedanceMonitoringAlgorithm.SmoothDataPoints(pinkNoiseData));

                // No Stop is raised between the phases; StartPhase raises Start again with the
                // tone generator as its source.
                if (stimulusSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
                {
                    StartPhase(Status.PerformToneGenerator, ImpedanceMonitoringStimulusSource.ToneGenerator);
                    return;
                }
            }
            else
            {
                CaptureCurve(toneGeneratorData);
            }

            // The stimulus is stopped before the bands are computed, and the status becomes
            // Completed only afterwards, which is what enables OK in UpdateControls.
            StopTest();
            CalculateBands();
            testStatus = Status.Completed;
            UpdateControls();
        }

        private void CaptureCurve(List<float> curve)
        {
            // Clearing first means a repeated capture replaces the list rather than appending to
            // it.
            curve.Clear();
            foreach (ImpedanceChartDataPoint point in dataSource)
            {
                curve.Add(point.Impedance);
            }
        }

        private void StartPhase(Status status, ImpedanceMonitoringStimulusSource source)
        {
            testStatus = status;
            // Progress restarts at zero for each phase.
            progressBar.Value = 0;
            UpdateControls();

            if (Start != null)
            {
                // Each of the bandCount bands gets the current spinner level, so bandCount 4 at
                // -20 gives [-20, -20, -20, -20]; the band list passed with them is empty.
                List<float> toneLevels = new List<float>();
                for (int i = 0; i < bandCount; i++)
                {
                    toneLevels.Add(PinNoiseLevel);
                }
                Start(this, new StimulusSourceEventArgs(source, backgroundEffect, new List<ImpedanceMonitoringBandData>(),
                    PinNoiseLevel, toneLevels, false, ImpedanceMonitoringAveragingLength.Byte2, false));
            }
        }

        private void StopTest()
        {
            if (Stop != null)
            {
                Stop(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs the band search on the pink noise curve and gives each band found its nominal
        /// impedance and tolerance (at most actualBandCount of them), one entry for each band of the device.
        /// </summary>
        private void CalculateBands()
        {
            // Cleared so a rerun does not add to the previous result.
            bandResult.Clear();

            ImpedanceMonitoringAlgorithm algorithm = new ImpedanceMonitoringAlgorithm(amplifier, bandCount, channel, false);
            // Pairs are taken up to the shorter of DataSource and the pink noise curve, with
            // frequencies read from DataSource as it is now, not as it was at capture. Where the
            // smoothed list is shorter, the raw value stands in for the smoothed one.
            for (int i = 0; i < dataSource.Count && i < pinkNoiseData.Count; i++)
            {
                algorithm.AddData(pinkNoiseData[i], smoothPinkNoiseData.Count > i ? smoothPinkNoiseData[i] : pinkNoiseData[i], dataSource[i].Frequency);
            }
            algorithm.Execute(BandTolerance, stimulusSource);
            algorithm.Filter(speakerType);

            // Bands are kept in the order algorithm.BandsResult gives them, and the loop stops
            // once actualBandCount entries are kept.
            foreach (DataPointDetails band in algorithm.BandsResult)
            {
                if (bandResult.Count >= actualBandCount)
                {
                    break;
                }
                float nominalImpedance;
                float tolerance;
                algorithm.CalculateNominalAndTolerance(lowImpedance, band, out nominalImpedance, out tolerance);

                ImpedanceMonitoringBandData bandData = new ImpedanceMonitoringBandData();
                bandData.Enabled = true;
                bandData.CentreFrequency = (uint)band.CentreFrequency;
                bandData.BandWidth = (uint)band.BandWidth;
                bandData.NominalImpedance = nominalImpedance;
                // Tolerance is clamped into the byte range before the cast, so 300 becomes 255 and
                // -2 becomes 0.
                bandData.Tolerance = (byte)Math.Max(0f, Math.Min(255f, tolerance));
                bandResult.Add(bandData);
            }

            // One entry for each band of the device: those not found stay disabled.
            while (bandResult.Count < bandCount)
            {
                // With bandCount 8 and three bands kept, five default entries are added; nothing
                // is added when the list already holds bandCount or more.
                bandResult.Add(new ImpedanceMonitoringBandData());
            }
        }

        #endregion

        #region Event Handlers

        private void OnStartStopButtonClick(object sender, EventArgs e)
        {
            // A click while running stops the stimulus and drops back to Idle; the captured lists
            // stay until the next start clears them.
            if (testStatus == Status.PerformPinkNoise || testStatus == Status.PerformToneGenerator)
            {
                StopTest();
                testStatus = Status.Idle;
                UpdateControls();
            }
            else
            {
                // Any other state, Completed included, starts over: all results are cleared before
                // pink noise begins, so OK stays disabled until a new run completes.
                pinkNoiseData.Clear();
                smoothPinkNoiseData.Clear();
                toneGeneratorData.Clear();
                bandResult.Clear();
                StartPhase(Status.PerformPinkNoise, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator);
            }
        }

        private void OnLevelValueChanged(object sender, EventArgs e)
        {
            // Level changes are forwarded only during a phase and only to a listener; the source
            // tells the owner which generator the new level is for.
            if ((testStatus == Status.PerformPinkNoise || testStatus == Status.PerformToneGenerator) && LevelChanged != null)
            {
                ImpedanceMonitoringStimulusSource source = (testStatus == Status.PerformPinkNoise) ? ImpedanceMonitoringStimulusSource.PinkNoiseGenerator : ImpedanceMonitoringStimulusSource.ToneGenerator;
                LevelChanged(this, new LevelEventArgs(source, backgroundEffect, PinNoiseLevel));
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Whatever way the dialog closes, a running phase makes the owner stop the stimulus;
            // the status is reset, but the controls are not updated.
            if (testStatus == Status.PerformPinkNoise || testStatus == Status.PerformToneGenerator)
            {
                StopTest();
                testStatus = Status.Idle;
            }
            base.OnFormClosing(e);
        }

        private void UpdateControls()
        {
            bool running = testStatus == Status.PerformPinkNoise || testStatus == Status.PerformToneGenerator;
            startStopButton.Text = running ? Resources.IdStop : Resources.IdStart;
            // OK, whose DialogResult is OK, can be pressed only after a completed run.
            okButton.Enabled = testStatus == Status.Completed;
            switch (testStatus)
            {
                case Status.PerformPinkNoise:
                    statusLabel.Text = Resources.IdPinkNoiseTestInProgress;
                    break;
                case Status.PerformToneGenerator:
                    statusLabel.Text = Resources.IdToneGeneratorTestInProgress;
                    break;
                // Idle and Completed both show no status text.
                default:
                    statusLabel.Text = String.Empty;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Builds a two-column table holding the level spinner (-100 to 0 in steps of 0.5, starting
        /// at -20), the progress bar, the status label and Start/Stop, plus a right-to-left row
        /// with Cancel and OK. ValueChanged is subscribed only after the starting value is set.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel layoutPanel = new TableLayoutPanel();
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            Label levelLabel = new Label();
            Label progressLabel = new Label();
            this.levelSpinEdit = new NumericUpDown();
            this.progressBar = new ProgressBar();
            this.statusLabel = new Label();
            this.startStopButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();

            levelLabel.AutoSize = true;
            levelLabel.Anchor = AnchorStyles.Left;
            levelLabel.Text = Resources.IdPinkNoiseLevel;
            this.levelSpinEdit.DecimalPlaces = 1;
            this.levelSpinEdit.Minimum = -100;
            this.levelSpinEdit.Maximum = 0;
            this.levelSpinEdit.Increment = 0.5m;
            this.levelSpinEdit.Value = -20;
            this.levelSpinEdit.ValueChanged += OnLevelValueChanged;
            progressLabel.AutoSize = true;
            progressLabel.Anchor = AnchorStyles.Left;
            progressLabel.Text = Resources.IdProgress;
            this.progressBar.Dock = DockStyle.Fill;
            this.statusLabel.AutoSize = true;
            this.startStopButton.AutoSize = true;
            this.startStopButton.Click += OnStartStopButtonClick;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Text = Resources.IdOK;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Text = Resources.IdCancel;

            layoutPanel.ColumnCount = 2;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Padding = new Padding(8);
            layoutPanel.Controls.Add(levelLabel, 0, 0);
            layoutPanel.Controls.Add(this.levelSpinEdit, 1, 0);
            layoutPanel.Controls.Add(progressLabel, 0, 1);
            layoutPanel.Controls.Add(this.progressBar, 1, 1);
            layoutPanel.Controls.Add(this.statusLabel, 1, 2);
            layoutPanel.Controls.Add(this.startStopButton, 1, 3);

            buttonPanel.Controls.Add(this.cancelButton);
            buttonPanel.Controls.Add(this.okButton);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Height = 36;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(420, 190);
            this.Controls.Add(layoutPanel);
            this.Controls.Add(buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.IdAutoCharacteriseLine;
            layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
