/*
 * Shows the progress of live-control block transfers to or from a device, as a grid with one row
 * per block type plus a progress bar. A caller sets TransmissionMode, which picks the banner text
 * and gradient colours. It then reports the expected blocks through AddRequestedBlocks and each
 * reply through AddTransmittedBlock. Both go through LocateBlockRecord, which finds or creates the
 * record for a type and its grid row, so the record list and the grid rows keep the same order.
 * ResetStateOfControl empties both and returns the bar to zero for a new run.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Base;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    public partial class TransmitLiveControlPanel : UserControl
    {
        /// <summary>
        /// Picks the banner text, the gradient colours and the label given to each new record.
        /// </summary>
        public enum TransmissionModes
        {
            RequestingFromDevice,
            SendingToDevice
        }

        /// <summary>
        /// Records created while in one mode keep that mode's "requested" or "transmitted" label,
        /// so set the mode before adding blocks.
        /// </summary>
        private TransmissionModes _transmissionMode = TransmissionModes.RequestingFromDevice;
        /// <summary>
        /// Column indexes used on each row's cells: Image is 0 and Desc is 1, matching the order of
        /// the values passed to Rows.Add in LocateBlockRecord.
        /// </summary>
        enum ColumnId : int { Image, Desc }
        /// <summary>
        /// Per-block-type counters and the grid row that shows them.
        /// </summary>
        private class TransmittedBlockRecord
        {
            public ConfigBlockTypes BlockType;
            /// <summary>
            /// Expected count for this type; only AddRequestedBlocks raises it.
            /// </summary>
            public int NumBlocks;
            /// <summary>
            /// Reply counters raised by AddTransmittedBlock; their sum across all records, set
            /// against the NumBlocks totals, drives the progress bar.
            /// </summary>
            public int TransmittedOk;
            public int TransmissionBad;
            public string BlockDescription;
            /// <summary>
            /// The grid row this record writes to, set once when LocateBlockRecord adds the row.
            /// </summary>
            public DataGridViewRow ControlRow;
            public string DisplayString;

            /// <summary>
            /// Rewrites only the description cell; the image cell filled when the row was added is
            /// left as it is.
            /// </summary>
            public void RefreshRecordInGrid()
            {
                // Sample text: "Requested: 4    Good: 3    Bad: 1    (Ducker)", built from
                // resource strings.
                ControlRow.Cells[(int)ColumnId.Desc].Value = string.Format(DisplayString + ": {0}    " + Resource.Resources.IdGood + ": {1}    " + Resource.Resources.IdBad + ": {2}    ({3})",
                NumBlocks, TransmittedOk, TransmissionBad, BlockDescription);
            }
        }

        /// <summary>
        /// Records in creation order; each holds the row it added, so this list and the grid rows
        /// share one order until ResetStateOfControl clears both.
        /// </summary>
        private List<TransmittedBlockRecord> _transmittedBlockList = new List<TransmittedBlockRecord>();

        public TransmitLiveControlPanel()
        {
            // Must come before ResetStateOfControl, which touches progressBar, dataGridView,
            // descriptionLabel and gradientPanel.
            InitializeComponent();
            // Clears records and grid, and applies the default mode's label and colours.
            ResetStateOfControl();
        }

        public TransmissionModes TransmissionMode
        {
            get { return _transmissionMode; }
            // Every set reapplies the label and colours, even when the value has not changed.
            set
            {
                _transmissionMode = value;
                UpdateStateOfGUIForTransmissionMode();
            }
        }

        private void UpdateStateOfGUIForTransmissionMode()
        {
            // A mode outside the two cases leaves the label and colours as they were.
            switch (TransmissionMode)
            {
                case TransmissionModes.RequestingFromDevice:
                    descriptionLabel.Text = Resource.Resources.IdRequestingLiveControlParametersFromDevice;
                    gradientPanel.StartColor = System.Drawing.Color.LightCyan;
                    gradientPanel.EndColor = System.Drawing.Color.LightSteelBlue;
                    break;

                case TransmissionModes.SendingToDevice:
                    descriptionLabel.Text = Resource.Resources.IdSendingLiveControlParametersForDevice;
                    gradientPanel.StartColor = System.Drawing.Color.Honeydew;
                    gradientPanel.EndColor = System.Drawing.Color.DarkSeaGreen;
                    break;
            }
        }

        /// <summary>
        /// Adds each block to its type's expected count. A null list is ignored; block types with
        /// no record are skipped.
        /// </summary>
        public void AddRequestedBlocks(List<ConfigBlockLiveControl> blockList)
        {
            // Nothing is counted or redrawn and the grid size stays the same.
            if (blockList == null) return;

            foreach (ConfigBlockLiveControl blk in blockList)
            {
                // May create a new record and row with NumBlocks 0, which the increment below then
                // raises to 1.
                TransmittedBlockRecord record = LocateBlockRecord(blk.GUID.BlockId.BlockType);
                if (record != null)
                {
                    // Sending the same block twice counts it twice; no identity check is made.
                    record.NumBlocks++;
                }
            }

            // Grid height starts at 3 px plus 32 px per row, e.g. 3 rows give 99 px.
            int newGridHeight = 3;

            // Every record is redrawn, not only the ones counted in this call, and their row
            // heights are summed.
            foreach (TransmittedBlockRecord rec in _transmittedBlockList)
            {
                rec.RefreshRecordInGrid();
                // Each row is 32 px as set in LocateBlockRecord, so the sum grows by 32 per
                // record.
                newGridHeight += rec.ControlRow.Height;
            }

            // Resize grid
            if (dataGridView.Rows.Count > 0)
            {
                // The grid is shown only once at least one record row exists.
                dataGridView.Height = newGridHeight;
                dataGridView.Visible = true;
            }
        }

        /// <summary>
        /// Returns the record for a block type and creates its row on first use; returns null for
        /// types not listed below, so those are never counted.
        /// </summary>
        private TransmittedBlockRecord LocateBlockRecord(ConfigBlockTypes blkType)
        {
            // Linear search; the list holds at most one record per block type, because a new one
            // is made only after this loop finds none.
            foreach (TransmittedBlockRecord rec in _transmittedBlockList)
            {
                if (rec.BlockType == blkType) return rec;
            }
            string displayString = string.Empty;
            // The label depends on the mode at the moment the record is created.
            if (TransmissionMode == TransmissionModes.RequestingFromDevice)
            {
                displayString = Teltetia.Resource.Resources.IdRequested;
            }
            else
            {
                displayString = Teltetia.Resource.Resources.IdTransmitted;
            }
            TransmittedBlockRecord blkRec = new TransmittedBlockRecord();
            blkRec.DisplayString = displayString;

            Image blkImage = null;
            string blockDesc = string.Empty;
            // Several block types can share one image and description. For example, the three
            // compressor/limiter types all show compressor24.bmp with IdCompressorLimiter, yet
            // each type still gets its own record and row.
            switch (blkType)
            {
                case ConfigBlockTypes.BLOCK_ANC:
                    blkImage = ImageService.GetBitmap24x24("amblevel24.bmp");
                    blockDesc = Resource.Resources.IdANC;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA:
                    blkImage = ImageService.GetBitmap24x24("compressor24.bmp");
                    blockDesc = Resource.Resources.IdCompressorLimiter;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_CROSSOVER:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER:
                    blkImage = ImageService.GetBitmap24x24("xover24.bmp");
                    blockDesc = Resource.Resources.IdCrossOver;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_DELAY:
                    blkImage = ImageService.GetBitmap24x24("delay24.bmp");
                    blockDesc = Resource.Resources.IdDelay;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_DUCKER:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER:
                    blkImage = ImageService.GetBitmap24x24("ducker24.bmp");
                    blockDesc = Resource.Resources.IdDucker;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_VA_GAIN:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdOutputLimiter;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdLevelTrim;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdOutputLevel;
                    break;     

                case ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ:
                case ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS:
                    blkImage = ImageService.GetBitmap24x24("eq24.bmp");
                    blockDesc = Resource.Resources.IdEqFilters;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ:
                case ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ:
                    blkImage = ImageService.GetBitmap24x24("spkreq24.bmp");
                    blockDesc = Resource.Resources.IdSpeakerEq;
                    break;

                case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdMicPreGain;
                    break;

                case ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdPhantomPower;
                    break;

                case ConfigBlockTypes.BLOCK_OUTPUT_SENSITIVITY:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdOutputSensitivity;
                    break;

                case ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdPreambleLevel;
                    break;


                case ConfigBlockTypes.BLOCK_DSP_AGC:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdAGC;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_VOX:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdVox;
                    break;

                case ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdVoicePromptLevel;
                    break;
                
                case ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdVoIPVoiceFeatures;
                    break;

                case ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdVoIPTones;
                    break;

                case ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdVoIPCallFeatures;
                    break;

                case ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdPOTSLineControl;
                    break;

                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdImpedanceMonitoring;
                    break;

                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdImpedanceMonitoringBands;
                    break;

                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdImpedanceMonitoringSchedule;
                    break;

                case ConfigBlockTypes.BLOCK_EOL:
                    blkImage = ImageService.GetBitmap24x24("general24.bmp");
                    blockDesc = Resource.Resources.IdElds;
                    break;               

                default:
                    // Returning here, before any row is added, leaves the grid and the list
                    // unchanged for types not listed.
                    return null;
            }

            // Counters start at zero; the callers raise them after this returns.
            blkRec.BlockType = blkType;
            blkRec.NumBlocks = 0;
            blkRec.TransmissionBad = 0;
            blkRec.TransmittedOk = 0;
            blkRec.BlockDescription = blockDesc;

            // The image goes in the first column and the text is filled by RefreshRecordInGrid.
            int idx = dataGridView.Rows.Add(blkImage, string.Empty);

            // Make our own copy
            blkRec.ControlRow = dataGridView.Rows[idx];
            // Fixed row height; AddRequestedBlocks sums these heights to size the grid.
            blkRec.ControlRow.Height = 32;

            // Add to list
            _transmittedBlockList.Add(blkRec);

            // The caller increments the returned record, so the row text is correct only after the
            // caller's RefreshRecordInGrid.
            return blkRec;
        }

        /// <summary>
        /// Counts one reply for the block's type and updates the progress bar.
        /// </summary>
        public void AddTransmittedBlock(ConfigBlockLiveControl liveControlBlock, bool receiveOk)
        {
            // A reply for a type not yet requested creates a record with NumBlocks 0. The grid is
            // made visible only in AddRequestedBlocks, so that row may stay hidden.
            TransmittedBlockRecord record = LocateBlockRecord(liveControlBlock.GUID.BlockId.BlockType);
            if (record != null)
            {
                // Each reply counts once, either as good or bad, and never as both.
                if (receiveOk)
                {
                    record.TransmittedOk++;
                }
                else
                {
                    record.TransmissionBad++;
                }
                // Only this record's row is redrawn here; the others keep their text.
                record.RefreshRecordInGrid();

                // Update progress
                int totalBlocks = 0;
                int totalDone = 0;
                // Totals are summed over all records on each reply rather than kept in fields, so
                // they always match the current counters.
                foreach (TransmittedBlockRecord rec in _transmittedBlockList)
                {
                    totalBlocks += rec.NumBlocks;
                    totalDone += rec.TransmissionBad + rec.TransmittedOk;
                }

                // Percent of all expected blocks answered, e.g. 3 of 12 gives 25. With no
                // requested blocks the division gives infinity or NaN, and the range check stops
                // that value from reaching the bar.
                int progress = (int)(100f * totalDone / totalBlocks);
                // If replies outnumber the expected blocks, for example 13 of 12, the result is
                // 108. With a Maximum of 100 the check fails and the bar keeps its previous value.
                if ((progress >= progressBar.Minimum) && (progress <= progressBar.Maximum))
                {
                    progressBar.Value = progress;
                }
            }
        }

        /// <summary>
        /// Clears the records before the rows so no record keeps a removed row.
        /// </summary>
        public void ResetStateOfControl()
        {
            // Records are dropped first, so the NumBlocks and reply totals restart from zero for
            // the next run.
            _transmittedBlockList.Clear();
            progressBar.Value = 0;
            dataGridView.Rows.Clear();
            // Stays hidden until AddRequestedBlocks finds at least one row.
            dataGridView.Visible = false;
            // Reapplies the current mode's label and colours; the mode itself is kept and is not
            // reset to RequestingFromDevice.
            UpdateStateOfGUIForTransmissionMode();
        }
    }
}
