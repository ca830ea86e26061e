/*
 * Shows the result of an automatic impedance monitoring characterisation: a frequency diagram with
 * the measured curves, plus one result control per band laid out in equal-width columns beneath
 * it. The caller builds the dialog with the band count, sets the optional SpeakerType and
 * Stimulus, and calls SetDataSource and then SetBandDetails before showing it. On Load the diagram
 * is refreshed, a frequency range is marked invalid depending on speaker type and device type, and
 * the scaling is updated. SetBandDetails checks every enabled band against the low-impedance limit
 * and shows the OK button only when the results can be accepted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Resource;


namespace Teltetia.Gui.Dialogs
{
    public partial class AcceptingImpedanceMonitoringBandValuesDialog : BaseWindowView
    {
        private List<ImpedanceBandResultControl> bands;
        private bool lowImpedance;
        private ImpedanceMonitoringSpeakerTypes speakerType;
        private DeviceType deviceType;
        private List<DevExpress.XtraCharts.Series> hiddenSeries;

        public AcceptingImpedanceMonitoringBandValuesDialog(bool lowImpedance, int bandCount)
        {
            InitializeComponent();

            // The diagram and the result controls are sized from the same count, so band index i
            // refers to the same band in both.
            this.impedanceFrequencyDiagram.BandCount = bandCount;
            this.InitBandResultControls(bandCount);
            
            this.lowImpedance = lowImpedance;
            // Horn is the default, so if SpeakerType is never set, OnLoad takes the branch that
            // marks a range only on VA8600.
            this.speakerType = ImpedanceMonitoringSpeakerTypes.Horn;

            // Set the ImpedanceFrequencyDiagram in replay mode
            this.impedanceFrequencyDiagram.BlockBandMoving = true;

            #region set crosshair label

            // set chrosshair text to include curve tybe
            Series series = this.impedanceFrequencyDiagram.GetSeries(ImpedanceFrequencyDiagram.Curve.Impedance);
            string pattern = series.CrosshairLabelPattern;
            series.CrosshairLabelPattern = Resources.IdImpedance + " " + pattern;

            // Only the pink-noise series goes into hiddenSeries; the smooth and tone-generator
            // series keep the visibility set by the designer and by Stimulus.
            series = this.impedanceFrequencyDiagram.GetSeries(ImpedanceFrequencyDiagram.Curve.PinkNoiseTestImpedance);

            // hide test curves
            this.hiddenSeries = new  List<Series>();
            this.hiddenSeries.Add(series);

            pattern = series.CrosshairLabelPattern;
            series.CrosshairLabelPattern = Resources.IdPinkNoise + " " + pattern;

            series = this.impedanceFrequencyDiagram.GetSeries(ImpedanceFrequencyDiagram.Curve.PinkNoiseTestSmoothImpedance);
            pattern = series.CrosshairLabelPattern;
            series.CrosshairLabelPattern = Resources.IdSmoothPinkNoise + " " + pattern;

            series = this.impedanceFrequencyDiagram.GetSeries(ImpedanceFrequencyDiagram.Curve.ToneGeneratorTestImpedance);

            pattern = series.CrosshairLabelPattern;
            series.CrosshairLabelPattern = Resources.IdToneGenerator + " " + pattern;

            foreach (var hs in  this.hiddenSeries)
            {
                hs.Visible = false;
            }


            #endregion
        }
        public ImpedanceMonitoringSpeakerTypes SpeakerType
        {
            set { this.speakerType = value; }
        }

        /// <summary>
        /// Only ToneGenerator changes anything; any other value leaves the curve as it is, so once
        /// enabled it cannot be switched off through this setter.
        /// </summary>
        public ImpedanceMonitoringStimulusSource Stimulus
        {
            set
            {
                if (value == ImpedanceMonitoringStimulusSource.ToneGenerator)
                {
                    this.impedanceFrequencyDiagram.ToneGeneratorTestImpedanceImpedanceEnable = true;
                }
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.impedanceFrequencyDiagram.RefreshData();
            // This reads deviceType, which only SetDataSource assigns, so SetDataSource must run
            // before the form loads for the device-specific ranges to apply.
            this.UpdateIgnoreFrequencyRange(this.speakerType);
            this.impedanceFrequencyDiagram.UpdateScaling(true);
        }
        /// <summary>
        /// KeyPreview is on, so Ctrl+Shift+F12 reaches the form even while a child control has
        /// focus; it reveals the hidden test curves and nothing hides them again.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && (e.KeyCode == Keys.F12))
            {
                foreach (var s in this.hiddenSeries)
                {
                    s.Visible = true;
                }
            }
        }

        /// <summary>
        /// Points are written by index into the entries created by InitDataSource, so data.Count
        /// must not exceed the number of entries that call creates.
        /// </summary>
        public void SetDataSource(List<ImpedanceChartDataPoint> data, DeviceType deviceType)
        {
            this.deviceType = deviceType;

            this.impedanceFrequencyDiagram.InitDataSource(deviceType);

            for (int i = 0; i < data.Count; i++)
            {
                this.impedanceFrequencyDiagram.DataSource[i].SetDataPoint(data[i]);
            }
        }
        /// <summary>
        /// UpdateDataSource pulls the values shown in the band control into its DataSource before
        /// it is returned; an index outside 0..bands.Count-1 gives null.
        /// </summary>
        public ImpedanceMonitoringBandData GetBandDetails(int index)
        {
            if (bands.Count > index && index >= 0)
            {
                bands[index].UpdateDataSource();

                return bands[index].DataSource;
            }

            return null;
        }
        public void SetBandDetails(List<ImpedanceMonitoringBandData> bandDatas)
        {
            // With fewer entries than bands the method leaves everything unchanged; extra entries
            // beyond the band count are ignored.
            if (bands.Count > bandDatas.Count)
            {
                return;
            }

            bool bandsImpedanceHit = false;
            bool allBandsDisabled = true;

            // Both flags are computed over all bands before any control is updated, so one
            // over-limit band affects the others too: with lowImpedance set and band 3 of 3
            // enabled at 120 ohm, bands 1 and 2 are also marked invalid.
            for (int i = 0; i < bands.Count; i++)
            {
                if (bandDatas[i].Enabled)
                {
                    allBandsDisabled = false;
                    if (this.lowImpedance && bandDatas[i].NominalImpedance > 100f)
                    {
                        bandsImpedanceHit = true;
                    }
                }
            }


                // Update values on all bands
            for (int i = 0; i < bands.Count; i++)
            {
                this.bands[i].DataSource = bandDatas[i];
                // A disabled band is never valid, whatever the impedance check gives.
                this.bands[i].IsValid = bandDatas[i].Enabled && !bandsImpedanceHit;

                this.bands[i].UpdateControls();


                if (this.lowImpedance && bandDatas[i].Enabled && bandDatas[i].NominalImpedance > 100f)
                {
                    bandsImpedanceHit = true;
                }

                this.impedanceFrequencyDiagram.SetBandParameters(
                    i,
                    bandDatas[i].Enabled,
                    (float)bandDatas[i].CentreFrequency,
                    (float)bandDatas[i].BandWidth,
                    String.Format(Resources.IdMonitoringBandN, i + 1));
            }

            // For example, with every band disabled OK is hidden, but the title stays unchanged
            // because only the impedance check turns it red.
            this.dialogButtons.ButtonOk.Visible = !allBandsDisabled && !bandsImpedanceHit;

            if (bandsImpedanceHit)
            {
                #region show error if impedance was to high in at least one of the bands (sub systems)
            
                this.titleLabel.Text = Resources.IdAutoCharacterisationResultImpedanceMissmatchTitle;
                this.titleLabel.ForeColor = Color.Red;
                
                #endregion
            }

        }
        #region help methods

        private void InitBandResultControls(int bandCount)
        {
            #region init BandResultControls

            this.bands = new List<ImpedanceBandResultControl>();
            this.tableLayoutPanel.ColumnCount = bandCount;

            for (int i = 0; i < bandCount; i++)
            {
                // reset all column styles in designer due to vertical scrolling 
                this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / bandCount));

                ImpedanceBandResultControl bandControl = new ImpedanceBandResultControl();
                bandControl.BandNumber = (i + 1);

                bandControl.Dock = System.Windows.Forms.DockStyle.Fill;
                bandControl.Location = new System.Drawing.Point(3, 3);
                bandControl.Name = "impedanceBandResultControl" + i.ToString();
                bandControl.TabIndex = i;

                this.tableLayoutPanel.Controls.Add(bandControl, i, 0);
                this.bands.Add(bandControl);
            }
 
            #endregion
        }
        /// <summary>
        /// OneWayPortedEnclosure marks the range from the device's start frequency up to 3000 Hz
        /// for any device; the other listed types mark 1000 to 2000 Hz only on VA8600, and all
        /// other types mark nothing.
        /// </summary>
        private void UpdateIgnoreFrequencyRange(ImpedanceMonitoringSpeakerTypes speakerType)
        {
            switch (speakerType)
            {  
            	case ImpedanceMonitoringSpeakerTypes.OneWayPortedEnclosure :
                    this.impedanceFrequencyDiagram.SetInvalidFrequencyRange(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceType), 3000f, true);
                    break;
                case ImpedanceMonitoringSpeakerTypes.OneWayOpenBaffle:
                case ImpedanceMonitoringSpeakerTypes.TwoWayPortedEnclosure:
                case ImpedanceMonitoringSpeakerTypes.Horn:
                case ImpedanceMonitoringSpeakerTypes.TwoWayOpenBaffle:
                    if (deviceType == DeviceType.VA8600)
                    {
                        this.impedanceFrequencyDiagram.SetInvalidFrequencyRange(1000f, 2000f, false);
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
