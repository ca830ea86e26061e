/*
 * Collects diagnostic samples from one hardware device and shows them as time charts, both on tab
 * pages in the panel and in detached dialogs. It can also record the samples to a CSV file, load
 * such a file back, and send test remote-handle commands to the device. SetMeteringData appends
 * each accepted sample to datasetToTypeMap, which is the single data store every chart reads from.
 * Every fifth sample it moves the shared start/stop window and redraws the charts, while
 * UpdateRecordingFile appends each new row to the open file. A background worker parses a CSV into
 * a fresh dataset that replaces the current one, and scroll, marker and channel changes are
 * broadcast to the main charts and all open dialogs, with handlers detached while the panel
 * updates them itself. Layout, visibility, markers, dialog placement, command history and the data
 * file are saved to and restored from the project's diagnostic settings, and any user change
 * re-enables the Save button.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Resource;
#endregion

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceDiagnosticPanel : UserControl
    {
        /// <summary>
        /// Number of channel slots each channel-based type gets in datasetToTypeMap and in the CSV
        /// columns; it is set through MaxChannelCount. The file loader consumes exactly this many
        /// columns per channel-based type, so it must match the count the file was written with.
        /// </summary>
        private int maxChannelCount;
        /// <summary>
        /// Maps each diagnostic type to the main-panel chart control that LinkControls registered
        /// for it; data check boxes use it to switch a type's visibility.
        /// </summary>
        private Dictionary<DiagnosticType, DiagnosticChartControl> chartsAndTypeMap;
        /// <summary>
        /// Main-panel chart controls in LinkControls order, so charts[0] is the I/O level control;
        /// it is the reference for the scroll state copied to new dialogs and for the saved scroll
        /// position.
        /// </summary>
        private List<DiagnosticChartControl> charts;
        /// <summary>
        /// Types of each chart tab in the order OnSelectedPageChanged assigns them to the data
        /// check boxes; the test-handle tab has no entry.
        /// </summary>
        private Dictionary<XtraTabPage, DiagnosticType[]> tabPageDiagnosticTypeMap;
        /// <summary>
        /// Detached dialogs that are currently open. OnDiagnosticDialogClosing removes entries, and
        /// every broadcast of data, markers, scroll and channels walks this list after the main
        /// charts.
        /// </summary>
        private List<DiagnosticDialog> openDialogs;
        private HardwareDevice device;
        private List<DiagnosticRemoteHandleControl> diagnosticRemoteHandleControlList;
        /// <summary>
        /// Keyed by the "Copy to" menu item that raised the click, so one handler serves all four
        /// items.
        /// </summary>
        private Dictionary<object, DiagnosticRemoteHandleControl> contextMenuToRemoteHandleControlMap;
        /// <summary>
        /// True from sending a test command until its final result has been handled; it keeps
        /// NetworkSecurityVerified from re-enabling the handle controls while an action is still
        /// running.
        /// </summary>
        private bool remoteActionInProgess;
        private bool isOnline;
        /// <summary>
        /// Path of the CSV being recorded or last loaded. It is null until one is set and is saved
        /// as the panel's DataFile.
        /// </summary>
        private string fileName;
        private RecordingMode recordingMode;
        /// <summary>
        /// Inclusive index window into every data list. The main charts and all dialogs receive the
        /// same pair, so they always show the same time span.
        /// </summary>
        private uint chartDateSeriesPointStartIndex;
        private uint chartDateSeriesPointStopIndex;
        /// <summary>
        /// Number of sample rows already written to the CSV. Zero means the header has not been
        /// written yet.
        /// </summary>
        private int recordingDataIndex;
        /// <summary>
        /// Display span in seconds, captured when recording starts. While recording,
        /// SetMeteringData trims the window with this value rather than with the live numeric
        /// control.
        /// </summary>
        private double recordingDisplayTimeSpan;
        /// <summary>
        /// DateTime.MinValue until the first accepted sample arrives; that sample's time then
        /// becomes time zero for every point's argument.
        /// </summary>
        private DateTime recordingStartTime;
        /// <summary>
        /// Per type, holds one list per channel (maxChannelCount lists) or a single list for
        /// chassis-based types. All lists hold the same number of points with the same arguments,
        /// so the first list of the first key serves as the time axis everywhere.
        /// </summary>
        private Dictionary<DiagnosticType, List<List<DataPoint>>> datasetToTypeMap;
        /// <summary>
        /// Open only between entering Recording and Stop, and null otherwise; UpdateRecordingFile
        /// writes nothing while it is null.
        /// </summary>
        private StreamWriter recordWriter;
        /// <summary>
        /// Samples left until the next chart refresh. It is reset to 5 after each refresh, so the
        /// charts redraw every fifth sample while every sample still goes to the file.
        /// </summary>
        private int updateInterval;
        /// <summary>
        /// Boxed into DoWorkEventArgs.Result by the loader. Because it is a value type, the boxed
        /// copy does not see later field changes, so the worker assigns e.Result again at the end.
        /// </summary>
        private struct FileLoadingResult
        {
            public bool Result; 
            public string File;
        }
        /// <summary>
        /// Stop is the initial state. Pausing serves both as the stored state and as a toggle
        /// request passed to UpdateRecordingMode.
        /// </summary>
        private enum RecordingMode
        {
            Recording,
            Stop,
            Pausing
        }

        public DeviceDiagnosticPanel()
        {
            chartsAndTypeMap = new Dictionary<DiagnosticType, DiagnosticChartControl>();
            tabPageDiagnosticTypeMap = new Dictionary<XtraTabPage, DiagnosticType[]>();
            charts = new List<DiagnosticChartControl>();
            openDialogs = new List<DiagnosticDialog>();
            contextMenuToRemoteHandleControlMap = new Dictionary<object, DiagnosticRemoteHandleControl>();
            datasetToTypeMap = new Dictionary<DiagnosticType, List<List<DataPoint>>>();

            InitializeComponent();

            // Each type may be linked to only one control, since chartsAndTypeMap.Add throws on a
            // repeated key. The order of these calls sets the order of charts, which makes the I/O
            // level control charts[0].
            LinkControls(new DiagnosticType[] { DiagnosticType.InputLevel, DiagnosticType.OutputLevel }, inuptOutputLevelDiagnosticChartControl, inputOutputLevelTabPage);
            LinkControls(new DiagnosticType[] { DiagnosticType.D2ProtectChannel, DiagnosticType.D2CompressionLevel, DiagnosticType.TotalChannelDerating, DiagnosticType.ChassisDerating }, d2DiagnosticChartControl, d2TabPage);
            LinkControls(new DiagnosticType[] { DiagnosticType.ChannelTemperature, DiagnosticType.ZynqTemperature, DiagnosticType.FanSpeed }, tempDiagnosticChartControl, thermalTabPage);
            LinkControls(new DiagnosticType[] { DiagnosticType.ChannelPower, DiagnosticType.ChassisPower, DiagnosticType.EnergyReserveChassis, DiagnosticType.EnergyReserveChannel }, powerDiagnosticChartControl, powerTabPage);
            LinkControls(new DiagnosticType[] { DiagnosticType.AbletecLimit, DiagnosticType.AbletecThermal }, abletecDiagnosticChartControl, abletecTabPage);

            // Every channel and data box starts checked. The handlers are attached after Checked
            // is set, so this initial state causes no chart update and does not mark the settings
            // as changed.
            foreach (CheckBox box in diagnosticChartSeriesControl.ChannelCheckBoxList)
            {
                box.Checked = true;
                box.CheckedChanged += OnChannelCheckedChanged;
            }
            foreach (CheckBox box in diagnosticChartSeriesControl.DataCheckBoxList)
            {
                box.Checked = true;
                box.CheckedChanged += OnDataTypeCheckedChanged;
            }

            diagnosticRemoteHandleControlList = new List<DiagnosticRemoteHandleControl>();
            diagnosticRemoteHandleControlList.Add(diagnosticRemoteHandle1Control);
            diagnosticRemoteHandleControlList.Add(diagnosticRemoteHandle2Control);
            diagnosticRemoteHandleControlList.Add(diagnosticRemoteHandle3Control);
            diagnosticRemoteHandleControlList.Add(diagnosticRemoteHandle4Control);
            // Titles are numbered from 1 (index + 1). The controls stay disabled until
            // NetworkSecurityVerified enables them.
            for (int index = 0; index < diagnosticRemoteHandleControlList.Count; index++)
            {
				DiagnosticRemoteHandleControl control = diagnosticRemoteHandleControlList[index];
                control.Title = string.Format(Resources.IdRemoteHandle, index + 1);
                control.Enabled = false;
            }
            contextMenuToRemoteHandleControlMap.Add(copyTo1ToolStripMenuItem, diagnosticRemoteHandle1Control);
            contextMenuToRemoteHandleControlMap.Add(copyTo2ToolStripMenuItem, diagnosticRemoteHandle2Control);
            contextMenuToRemoteHandleControlMap.Add(copyTo3ToolStripMenuItem, diagnosticRemoteHandle3Control);
            contextMenuToRemoteHandleControlMap.Add(copyTo4ToolStripMenuItem, diagnosticRemoteHandle4Control);

            recordingMode = RecordingMode.Stop;
        }       
        /// <summary>
        /// Accepts a sample set only while recording with a file name set; otherwise it does
        /// nothing. The set must contain exactly as many types as the device's data types, or it is
        /// logged and dropped. Each accepted sample adds exactly one point to every list, refreshes
        /// the charts when the countdown runs out, and then writes the new rows to the file.
        /// </summary>
        public void SetMeteringData(DiagnosticMeteringData meteringData)
        {
            if (fileName != null && fileName.Length > 0 && recordingMode == RecordingMode.Recording)
            {
                if (meteringData.DiagnosticTypes.Count == DiagnosticManager.GetDataDiagnosticTypes(device.DeviceType).Count)
                {
                    DateTime meteringTime = DateTime.Now;
                    if (recordingStartTime == DateTime.MinValue)
                    {
                        recordingStartTime = meteringTime;
                    }
                    // Seconds since the first accepted sample. For example, a sample arriving 2500
                    // ms after recordingStartTime gets the argument 2.5.
                    double relativeMeteringTime = meteringTime.Subtract(recordingStartTime).TotalMilliseconds / 1000;
                    updateInterval--;

					foreach (DiagnosticType type in DiagnosticManager.GetDataDiagnosticTypes(this.device.DeviceType))
                    {
                        // Lists are created the first time a type is seen: maxChannelCount lists
                        // for a channel-based type, or one list for a chassis-based type.
                        if (!datasetToTypeMap.ContainsKey(type))
                        {
                            datasetToTypeMap.Add(type, new List<List<DataPoint>>());
                            if (!DiagnosticManager.IsChassisBased(type))
                            {
                                for (int index = 0; index < this.maxChannelCount; index++)
                                {
                                    datasetToTypeMap[type].Add(new List<DataPoint>());
                                }
                            }
                            else
                            {
                                datasetToTypeMap[type].Add(new List<DataPoint>());
                            }
                        }
                        // Missing channels and missing types are padded with zero values at the
                        // same time argument. This keeps the indexes aligned across types, which
                        // the CSV writer and the first-key time lookups rely on. For example, with
                        // maxChannelCount 4 and a type reporting 2 values, channels 2 and 3
                        // receive 0.
                        if (meteringData.DiagnosticTypes.Contains(type))
                        {
                            if (!DiagnosticManager.IsChassisBased(type))
                            {
                                int index = 0;
                                // Values beyond maxChannelCount are ignored.
                                for (; index < meteringData.GetValueFromType(type).Count && index < this.maxChannelCount; index++)
                                {
                                    DataPoint newData = new DataPoint((float)relativeMeteringTime, (float)meteringData.GetValueFromType(type)[index]);
                                    datasetToTypeMap[type][index].Add(newData);
                                }
                                for (; index < this.maxChannelCount; index++)
                                {
                                    DataPoint newData = new DataPoint((float)relativeMeteringTime, 0);
                                    datasetToTypeMap[type][index].Add(newData);
                                }
                            }
                            else
                            {
                                // A chassis-based type uses only its first value, and an empty
                                // value list is stored as 0.
                                if (meteringData.GetValueFromType(type).Count > 0)
                                {
                                    DataPoint newData = new DataPoint((float)relativeMeteringTime, (float)meteringData.GetValueFromType(type)[0]);
                                    datasetToTypeMap[type][0].Add(newData);
                                }
                                else
                                {
                                    DataPoint newData = new DataPoint((float)relativeMeteringTime, 0);
                                    datasetToTypeMap[type][0].Add(newData);
                                }
                            }
                        }
                        else
                        {
                            if (!DiagnosticManager.IsChassisBased(type))
                            {
                                for (int index = 0; index < this.maxChannelCount; index++)
                                {
                                    DataPoint newData = new DataPoint((float)relativeMeteringTime, 0);
                                    datasetToTypeMap[type][index].Add(newData);
                                }
                            }
                            else
                            {
                                DataPoint newData = new DataPoint((float)relativeMeteringTime, 0);
                                datasetToTypeMap[type][0].Add(newData);
                            }
                        }
                    }

                    // When the countdown reaches zero, the start index moves to the first point
                    // younger than recordingDisplayTimeSpan, and the stop index is the last point.
                    // Example: with a span of 20, one point per second from 0 to 25, and now at
                    // 25, the point at 5 is 20 s old (not less), so the scan stops at 6, which is
                    // 19 s old; the window is 6..25. The scan resumes from the previous start
                    // because older points only fall further out of the span.
                    if (updateInterval <= 0)
                    {
                        if (datasetToTypeMap.Keys.Count > 0)
                        {
                            DiagnosticType firstKey = datasetToTypeMap.Keys.First();
                            List<List<DataPoint>> dataSet = datasetToTypeMap[firstKey];
                            if (dataSet.Count > 0)
                            {
                                int newIndex = (int)chartDateSeriesPointStartIndex;
                                for (; newIndex < dataSet[0].Count; newIndex++)
                                {
                                    if (relativeMeteringTime - dataSet[0][newIndex].Argument < recordingDisplayTimeSpan)
                                    {
                                        break;
                                    }
                                }
                                chartDateSeriesPointStartIndex = (uint)newIndex;
                                chartDateSeriesPointStopIndex = (uint)dataSet[0].Count - 1;
                            }
                        }
                        UpdateChartDataPosition();
                        // UpdateRecordingMode sets the countdown to 1 on start, so the very first
                        // sample refreshes the charts at once; later refreshes come every fifth
                        // sample.
                        updateInterval = 5;
                    }

                    // The file is updated on every accepted sample, whether or not the charts were
                    // refreshed.
                    UpdateRecordingFile();
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(typeof(DeviceDiagnosticPanel), Resources.IdDiagnosticMeteringDataNotComplete);
                }
            }            
        }
        /// <summary>
        /// Cancels a running file load, closes every dialog and ends any recording, which flushes
        /// and closes the CSV.
        /// </summary>
        public void Close()
        {
            if (loadingDataFileBackgroundWorker.IsBusy)
            {
                loadingDataFileBackgroundWorker.CancelAsync();
            }

            // Each Close raises FormClosing, and OnDiagnosticDialogClosing removes the dialog from
            // openDialogs. The list therefore shrinks by one per pass, and index 0 always points
            // at the next remaining dialog.
            while (openDialogs.Count > 0)
            {
                openDialogs[0].Close();
            }
            if (recordingMode != RecordingMode.Stop)
            {
                UpdateRecordingMode(RecordingMode.Stop);
            }
        }

        /// <summary>
        /// Update chart position for both charts in DiagnosticChartControl and DiagnosticDialog
        /// </summary>
        private void UpdateChartDataPosition()
        {
            // For each type, the same list reference is passed to every main or dialog chart
            // control that includes that type, together with the shared start/stop window.
            foreach (KeyValuePair<DiagnosticType, List<List<DataPoint>>> kvp in datasetToTypeMap)
            {
                DiagnosticType type = kvp.Key;
                List<List<DataPoint>> lData = datasetToTypeMap[type];
                foreach (DiagnosticChartControl chart in this.charts)
                {
                    if (chart.IsTypeIncluded(type))
                    {
                        chart.ShowData(type, ref lData, chartDateSeriesPointStartIndex, chartDateSeriesPointStopIndex);
                    }
                }
                foreach (DiagnosticDialog dialog in this.openDialogs)
                {
                    if (dialog.ChartControl.IsTypeIncluded(type))
                    {
                        dialog.ChartControl.ShowData(type, ref lData, chartDateSeriesPointStartIndex, chartDateSeriesPointStopIndex);
                    }
                }
            }        
        }
        /// <summary>
        /// Appends every sample row from recordingDataIndex up to the current point count, and
        /// writes the header first when nothing has been written yet. The layout is one time
        /// column, then types in GetDataDiagnosticTypes order, with one column per chassis-based
        /// type and maxChannelCount columns per channel-based type.
        /// </summary>
        private void UpdateRecordingFile()
        {
            if (this.recordWriter != null)
            {
                List<DiagnosticType> types = DiagnosticManager.GetDataDiagnosticTypes(device.DeviceType);                
                if (types.Count > 0)
                {
                    // Header columns: chassis-based types are titled by
                    // GetRecordTitleFromDiagnosticType, and each channel gets its own title from
                    // GetTextFromDiagnosticType. A non-empty unit text u is appended as " [u]".
                    if (recordingDataIndex == 0)
                    {
                        recordWriter.Write("Time");
                        foreach (DiagnosticType type in types)
                        {
                            string unitText = DiagnosticManager.GetUnitText(type);
                            if (DiagnosticManager.IsChassisBased(type))
                            {
                                recordWriter.Write(",");
                                recordWriter.Write(DiagnosticManager.GetRecordTitleFromDiagnosticType(type));
                                if (unitText.Length > 0)
                                {
                                    recordWriter.Write(string.Format(" [{0}]", unitText));
                                }
                            }
                            else
                            {
                                for (int index = 0; index < this.maxChannelCount; index++)
                                {
                                    recordWriter.Write(",");
                                    recordWriter.Write(DiagnosticManager.GetTextFromDiagnosticType(type, index));
                                    if (unitText.Length > 0)
                                    {
                                        recordWriter.Write(string.Format(" [{0}]", unitText));
                                    }
                                }
                            }
                        }
                        recordWriter.Write(recordWriter.NewLine);
                    }
                    // The row count comes from the first type's first list; all lists are equally
                    // long, so this equals the number of samples. If that type has no lists,
                    // dataCount stays at recordingDataIndex and nothing is written.
                    List<List<DataPoint>> dataLists = datasetToTypeMap[types[0]];
                    int dataCount = recordingDataIndex;
                    if (dataLists.Count > 0)
                    {
                        dataCount = dataLists[0].Count;
                    }
                    StringBuilder sb = new StringBuilder();
                    while (recordingDataIndex < dataCount)
                    {
                        sb.Clear();
                        // Only the time of day (H:mm:ss) is written, computed as
                        // recordingStartTime plus the argument in seconds. For example, a start of
                        // 14:05:00 with argument 75.4 gives 14:06:15. The loader rebuilds elapsed
                        // seconds from these values and adds a day when the clock goes backward.
                        DateTime dateTime = recordingStartTime.AddSeconds((double)dataLists[0][recordingDataIndex].Argument);
                        sb.AppendFormat("{0:H:mm:ss}", dateTime);
                        for (int index1 = 0; index1 < types.Count; index1++)
                        {
                            // Values follow the header order, type by type and channel by channel.
                            // The column count matches the header because the lists were sized
                            // with the same maxChannelCount.
                            dataLists = datasetToTypeMap[types[index1]];
                            for (int index2 = 0; index2 < dataLists.Count; index2++)
                            {
                                sb.AppendFormat(",{0}", dataLists[index2][recordingDataIndex].Value);
                            }
                        }
                        recordWriter.WriteLine(sb.ToString());
                        recordingDataIndex++;
                    }
                    // Flushed after each batch, so the file on disk holds every row written so
                    // far.
                    recordWriter.Flush();
                }
            }
        }
        /// <summary>
        /// The Save button's enabled state is the panel's only "settings changed" flag. It is set
        /// after any change to layout, visibility, markers or dialogs, and cleared after saving or
        /// restoring.
        /// </summary>
        private void ConfigChanged(bool change = true)
        {
            this.saveButton.Enabled = change;
        }
        /// <summary>
        /// Registers a main chart control for its types and its tab, and subscribes the panel to
        /// the marker, move, remove and custom-marker events of each of its charts and to the
        /// control's scroll and time lookups. RequireData is not subscribed here; only dialog chart
        /// controls get that handler.
        /// </summary>
        private void LinkControls(DiagnosticType[] diagnosticTypes, DiagnosticChartControl chartControl, XtraTabPage tabPage)
        {
            foreach (DiagnosticType type in diagnosticTypes)
            {
                this.chartsAndTypeMap.Add(type, chartControl);
            }
            chartControl.ChartDiagnosticTypes = diagnosticTypes;
            tabPageDiagnosticTypeMap.Add(tabPage, diagnosticTypes);
            foreach (DiagnosticChart chart in chartControl.Charts)
            {
                chart.MarkerChanged += new EventHandler<DiagramCoordinates>(this.OnChartMarkerChanged);
                chart.MoveToNewView += this.OnChartMoveToNewView;
                chart.CanRemoveFromView += this.OnChartCanRemoveFromView;
                chart.RemoveFromView += this.OnChartRemoveFromView;
                chart.CustomMarkerChanged += this.OnChartCustomMarkerChanged;
            }
            charts.Add(chartControl);
            chartControl.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            chartControl.RequireTimeFromIndex += this.OnChartControlRequireTimeFromIndex;
        }
        /// <summary>
        /// Channel numbers come from each checked box's Tag, which must hold an int; the result
        /// follows the order of the check-box list.
        /// </summary>
        private List<int> GetVisibleChannels(DiagnosticChartSeriesControl control)
        {
            List<int> list = new List<int>();
            foreach (CheckBox box in control.ChannelCheckBoxList)
            {
                if (box.Checked)
                {
                    list.Add((int)box.Tag);
                }
            }
            return list;
        }
        /// <summary>
        /// Builds a timestamped file name under the log folder and starts recording into it. If an
        /// existing non-empty file is there and the user declines to overwrite it, nothing starts.
        /// A file error is shown to the user and leaves the panel stopped.
        /// </summary>
        private void StartRecording()
        {
            // Setting Stop first means SetMeteringData accepts no sample until UpdateRecordingMode
            // switches to Recording with the new file open.
            recordingMode = RecordingMode.Stop;
            // Builds the name as log folder + World_{world id}_{device type string}_0x{device id
            // in hex}_{local timestamp}.csv; for example, device id 255 gives 0xFF. The timestamp
            // has one-second resolution, so two starts within the same second produce the same
            // name and reach the overwrite check below.
            fileName = Path.GetDirectoryName(Teltetia.BusinessLayer.Project.LogPath) + @"\" 
                + string.Format("World_{0}_{1}_0x{2}_{3}.csv", device.World.Id, device.GetDeviceTypeString(), device.Id.ToString("X"), 
                DateTime.Now.ToString("yyyy_MM_dd_T_HH_mm_ss"));
            if (File.Exists(fileName))
            {
                FileInfo info = new FileInfo(fileName);
                // The prompt appears only for a writable, non-empty file. A read-only file skips
                // the prompt, and File.Delete below then throws UnauthorizedAccessException, which
                // is shown to the user.
                if (!info.IsReadOnly && info.Length > 0 && MessageBox.Show(string.Format(Resources.IdFile0ContainsDataOverwriteFile, fileName), Resources.IdWarning, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }                
            }
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                this.SetFileName(fileName);
                this.UpdateRecordingMode(RecordingMode.Recording);
            }
            catch (UnauthorizedAccessException exception) { ShowRecordingFileError(exception); }
            catch (ArgumentException exception) { ShowRecordingFileError(exception); }
            catch (PathTooLongException exception) { ShowRecordingFileError(exception); }
            catch (IOException exception) { ShowRecordingFileError(exception); }
            catch (NotSupportedException exception) { ShowRecordingFileError(exception); }
        }
        private void ShowRecordingFileError(Exception exception)
        {
            MessageBox.Show(exception.Message, Resources.IdWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Returns the largest scroll position: the earliest index whose time is within the display
        /// span of the last point, so scrolling to the end still fills a whole window. Example:
        /// with one point per second from 0 to 30 and a span of 20, the backward walk keeps index
        /// 10 (exactly 20 s behind) and stops at index 9 (21 s behind), giving 10. An empty dataset
        /// gives 0.
        /// </summary>
        private int UpdateScrollbarsRange()
        {
            int newMaxIndex = 0;
            if (datasetToTypeMap.Keys.Count > 0)
            {
                DiagnosticType firstKey = datasetToTypeMap.Keys.First();
                List<List<DataPoint>> dataSet = datasetToTypeMap[firstKey];
                if (dataSet.Count > 0)
                {
                    int endIndex = dataSet[0].Count - 1;
                    newMaxIndex = endIndex;
                    float maxTime = (float)recordingTimeDisplayNumericUpDown.Value;
                    float refTime = dataSet[0][dataSet[0].Count - 1].Argument;

                    for (; endIndex >= 0; endIndex--)
                    {
                        float relativeTime = refTime - dataSet[0][endIndex].Argument;
                        if (maxTime < relativeTime)
                        {
                            break;
                        }
                        newMaxIndex = endIndex;
                    }
                }
            }
            // The handler is detached while the value is set, so this change does not run
            // OnChartControlTimeScrollChanged, which would recompute the window and mark the
            // settings as changed.
            foreach (DiagnosticChartControl chart in charts)
            {
                chart.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                chart.TimeScrollMaxPos = newMaxIndex;
                chart.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            }
            foreach (DiagnosticDialog dialog in openDialogs)
            {
                dialog.ChartControl.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                dialog.ChartControl.TimeScrollMaxPos = newMaxIndex;
                dialog.ChartControl.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            }
            return newMaxIndex;
        }
        /// <summary>
        /// Moves every scroll bar to the new maximum, which is the last full window, and enables or
        /// disables them. Recording passes false so the live view cannot be scrolled away from the
        /// newest data; stopping and loading pass true.
        /// </summary>
        private int UpdateScrollbarsToLastData(bool enabled)
        {
            int newMaxIndex = UpdateScrollbarsRange();
            foreach (DiagnosticChartControl chart in charts)
            {
                chart.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                chart.TimeScrollPos = newMaxIndex;
                chart.TimeScollEnabled = enabled;
                chart.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            }
            foreach (DiagnosticDialog dialog in openDialogs)
            {
                dialog.ChartControl.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                dialog.ChartControl.TimeScrollPos = newMaxIndex;
                dialog.ChartControl.TimeScollEnabled = enabled;
                dialog.ChartControl.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            }
            return newMaxIndex;
        }
        /// <summary>
        /// Recording opens the file and clears all data and charts. Stop closes the file and shows
        /// the last window with scrolling enabled. Pausing toggles between paused and recording
        /// without touching the file.
        /// </summary>
        private void UpdateRecordingMode(RecordingMode mode)
        {
            switch (mode)
            {
                case RecordingMode.Recording:
                    {
                        // Overwrites the file; StartRecording already asked before replacing
                        // existing data. It is opened first, so a file that cannot be written
                        // leaves the button and the charts as they were.
                        this.recordWriter = new StreamWriter(fileName);
                        // Save is disabled during recording; the Stop case enables it again.
                        ConfigChanged(false);
                        recordingButton.ImageIndex = 1;
                        // The charts and the dataset are cleared before any sample is written, so
                        // the CSV and the charts start from the same empty set. recordingStartTime
                        // = MinValue lets the first sample set time zero.
                        CleanAllCharts();
                        UpdateScrollbarsToLastData(false);
                        datasetToTypeMap.Clear();
                        chartDateSeriesPointStartIndex = 0;
                        chartDateSeriesPointStopIndex = 0;
                        recordingDataIndex = 0;
                        recordingDisplayTimeSpan = (double)recordingTimeDisplayNumericUpDown.Value;
                        recordingStartTime = DateTime.MinValue;
                        pauseButton.Enabled = true;
                        recordingMode = mode;
                        updateInterval = 1;
                        pauseButton.ImageIndex = 2;
                        break;
                    }
                case RecordingMode.Stop:
                    {
                        // Only a real stop marks the settings as changed. Calls from Close or
                        // NetworkServiceRestricted while already stopped leave the Save button
                        // alone.
                        if (recordingMode != RecordingMode.Stop)
                        {
                            ConfigChanged(true);
                        }
                        recordingButton.ImageIndex = 0;
                        // After stopping, the scroll bars are re-enabled at the last full window,
                        // and every chart is redrawn for that window (a null sender means none is
                        // skipped).
                        int index = UpdateScrollbarsToLastData(true);
                        this.UpdateChartDataVisibleRange(null, index);
                        if (recordWriter != null)
                        {
                            recordWriter.Flush();
                            recordWriter.Close();
                            recordWriter = null;
                            // Refreshes the creation-time label once the writer has closed the
                            // file.
                            SetFileCrationDateTime();
                        }

                        recordingMode = mode;
                        pauseButton.Enabled = false;
                        pauseButton.ImageIndex = 2;
                        break;
                    }
                case RecordingMode.Pausing:
                    {
                        // While paused, SetMeteringData drops samples but recordingStartTime is
                        // kept, so points after resuming continue on the same time axis with a
                        // gap. The pause button shows image 2 while recording and image 0 while
                        // paused.
                        recordingMode = recordingMode == RecordingMode.Pausing ? RecordingMode.Recording : RecordingMode.Pausing;
                        pauseButton.ImageIndex = this.recordingMode == RecordingMode.Recording ? 2 : 0;
                        break;
                    }
            }
            // The display span and file browsing can only be used in Stop. Every Pausing request
            // disables them, even when it toggles back to recording.
            recordingTimeDisplayNumericUpDown.Enabled = mode == RecordingMode.Stop;
            browseFileButton.Enabled = mode == RecordingMode.Stop;
        }
        private void CleanAllCharts()
        {
            foreach (DiagnosticChartControl control in this.charts)
            {
                foreach (DiagnosticChart chart in control.Charts)
                {
                    chart.Clear();
                }
            }
            foreach (DiagnosticDialog dialog in openDialogs)
            {
                foreach (DiagnosticChart chart in dialog.ChartControl.Charts)
                {
                    chart.Clear();
                }
            }
        }
        /// <summary>
        /// Creates a detached dialog for the given types, wires its events to the panel, and copies
        /// the channel visibility and scroll state from the panel before filling it with the
        /// current window. visibleTypes, when given, is passed to ShowTypes.
        /// </summary>
        private DiagnosticDialog OpenDiagnosticDialog(List<DiagnosticType> types, List<DiagnosticType> visibleTypes = null)
        {
            DiagnosticDialog dialog = new DiagnosticDialog(types);
            dialog.Text = string.Format(Resources.IdDiagnostic0, this.ParentForm.Text);
            this.openDialogs.Add(dialog);
            dialog.MarkerChanged += this.OnChartMarkerChanged;
            dialog.FormClosing += this.OnDiagnosticDialogClosing;
            dialog.Move += this.OnDiagnosticDialogMoved;
            dialog.SizeChanged += this.OnDiagnosticDialogSizeChanged;
            dialog.Show(MainWindowView.MainWindow);
            dialog.MaxChannelCount = this.maxChannelCount;
            dialog.ShowChannels(this.GetVisibleChannels(diagnosticChartSeriesControl));
            if (visibleTypes != null)
            {
                dialog.ShowTypes(visibleTypes);
            }            
            // Scroll state is copied from charts[0], which always exists because the constructor
            // links five controls, so the new dialog opens on the same window as the panel.
            dialog.ChartControl.TimeScrollMaxPos = this.charts[0].TimeScrollMaxPos;
            dialog.ChartControl.TimeScollEnabled = this.charts[0].TimeScollEnabled;
            dialog.ChartControl.TimeScrollPos = this.charts[0].TimeScrollPos;
            dialog.ChannelCheckedChanged += this.OnDialogChannelCheckedChanged;
            dialog.DataChanged += this.OnDataTypeCheckedChanged;
            dialog.ChartControl.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
            dialog.ChartControl.RequireData += this.OnChartControlRequireData;
            dialog.ChartControl.RequireTimeFromIndex += this.OnChartControlRequireTimeFromIndex;
            foreach (DiagnosticChart chart in dialog.ChartControl.Charts)
            {
                chart.MoveToNewView += this.OnChartMoveToNewView;
                chart.CanRemoveFromView += this.OnChartCanRemoveFromView;
                chart.RemoveFromView += this.OnChartRemoveFromView;
                chart.CustomMarkerChanged += this.OnChartCustomMarkerChanged;
            }
            this.UpdateChartDataPosition();
            return dialog;
        }
        /// <summary>
        /// Disables the panel and all dialogs, shows the centred progress panel, and hands the file
        /// to the background worker; OnLoadingDataFileComplete re-enables everything. The window
        /// indexes are reset first because the loaded data replaces the current set.
        /// </summary>
        private void LoadDataFile(string file, bool asynch = true)
        {
            this.chartDateSeriesPointStartIndex = 0;
            this.chartDateSeriesPointStopIndex = 0;
            progressPanel.Description = Resources.IdLoading;
            
			// Centres the progress panel; for example, an 817-pixel-wide panel and a
			// 267-pixel-wide progress panel give left = 408 - 133 = 275.
			int left = this.Width / 2 - this.progressPanel.Width / 2;
			int top = this.Height / 2 - this.progressPanel.Height / 2;
            this.progressPanel.Location = new System.Drawing.Point(left, top);
            this.progressPanel.Visible = true;
            this.Enabled = false;
            foreach (DiagnosticDialog dialog in openDialogs)
            {
                dialog.Enabled = false;
            }
            loadingDataFileBackgroundWorker.RunWorkerAsync(file);
            if (!asynch)
            {
                // In synchronous mode, messages are pumped until OnLoadingDataFileComplete sets
                // Enabled back to true. DoEvents lets that completion handler run on this thread,
                // so ReadSettings continues only once the data is in place.
                while (this.Enabled == false)
                {
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Shows the window that starts at index and spans the display time, and moves every other
        /// scroll bar to index; the sender's own bar is left as it is. Example: with one point per
        /// second from 0 to 30 and a span of 20, index 5 ends at 25, because 25 - 5 reaches 20.
        /// Index 15 never reaches 20, so the window ends at the last point, 30. With no data, every
        /// chart except the sender is cleared.
        /// </summary>
        private void UpdateChartDataVisibleRange(DiagnosticChartControl sender, int index)
        {
            if (datasetToTypeMap.Keys.Count > 0)
            {
                DiagnosticType firstKey = datasetToTypeMap.Keys.First();
                List<List<DataPoint>> dataSet = datasetToTypeMap[firstKey];
                if (dataSet.Count > 0)
                {
                    int startIndex = index;
                    int endIndex = dataSet[0].Count - 1;
                    float maxSec = (float)recordingTimeDisplayNumericUpDown.Value;
                    float refSec = dataSet[0][index].Argument;
                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        float relativeSec = dataSet[0][i].Argument - refSec;
                        if (maxSec <= relativeSec)
                        {
                            startIndex = i; 
                            break;
                        }
                        startIndex = i;
                    }
                    this.chartDateSeriesPointStartIndex = (uint)index;
                    this.chartDateSeriesPointStopIndex = (uint)startIndex;
                    UpdateChartDataPosition();
                    foreach (DiagnosticChartControl chart in this.charts)
                    {
                        if (chart != sender)
                        {
                            chart.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                            // The maximum is raised to index when it is smaller, so the position
                            // is always within range, for example when a saved scroll position is
                            // applied.
                            if (chart.TimeScrollMaxPos < index)
                            {
                                chart.TimeScrollMaxPos = index;
                            }
                            chart.TimeScrollPos = index;
                            chart.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
                        }
                    }
                    foreach (DiagnosticDialog dialog in this.openDialogs)
                    {
                        if (dialog.ChartControl != sender)
                        {
                            dialog.ChartControl.TimeScrollChanged -= this.OnChartControlTimeScrollChanged;
                            if (dialog.ChartControl.TimeScrollMaxPos < index)
                            {
                                dialog.ChartControl.TimeScrollMaxPos = index;
                            }
                            dialog.ChartControl.TimeScrollPos = index;
                            dialog.ChartControl.TimeScrollChanged += this.OnChartControlTimeScrollChanged;
                        }
                    }
                }
            }
            else
            {
                foreach (DiagnosticChartControl chart in this.charts)
                {
                    if (chart != sender)
                    {
                        for (int i = 0; i < chart.Charts.Count; i++)
                        {
                            chart.Charts[i].Clear();
                        }
                    }
                }
                foreach (DiagnosticDialog dialog in this.openDialogs)
                {
                    if (dialog.ChartControl != sender)
                    {
                        for (int i = 0; i < dialog.ChartControl.Charts.Count; i++)
                        {
                            dialog.ChartControl.Charts[i].Clear();
                        }
                    }
                }
            }
        }

        #region Event
        /// <summary>
        /// Opens a new dialog containing only this chart's type and marks the settings as changed.
        /// </summary>
        private void OnChartMoveToNewView(object sender, EventArgs e)
        {
            DiagnosticChart chart = sender as DiagnosticChart;
            if (chart != null)
            {
                List<DiagnosticType> types = new List<DiagnosticType>();
                types.Add(chart.DiagnosticChartType);

                OpenDiagnosticDialog(types);
            }
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Removal is allowed only from a dialog with more than one chart type. Main-panel charts,
        /// whose ParentForm is not a DiagnosticDialog, and single-chart dialogs refuse.
        /// </summary>
        private void OnChartCanRemoveFromView(object sender, CanRemoveFromViewArg e)
        {
            DiagnosticChart chart = sender as DiagnosticChart;
            if (chart != null)
            {
                DiagnosticDialog dialog = chart.ParentForm as DiagnosticDialog;
                if (dialog == null || dialog.ChartControl.ChartDiagnosticTypes.Length <= 1)
                {
                    e.Allowed = false;
                }
                else
                {
                    e.Allowed = true;
                }
            }
        }
        private void OnChartRemoveFromView(object sender, EventArgs e)
        {
            DiagnosticChart chart = sender as DiagnosticChart;          
            if (chart != null)
            {
                DiagnosticDialog dialog = chart.ParentForm as DiagnosticDialog;
                dialog.RemoveChart(chart.DiagnosticChartType);
            }                
        }
        private void OnChartCustomMarkerChanged(object sender, EventArgs e)
        {
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Unsubscribes the panel and drops the dialog from openDialogs; Close depends on this
        /// removal to end its loop.
        /// </summary>
        private void OnDiagnosticDialogClosing(object sender, FormClosingEventArgs e)
        {
            DiagnosticDialog dialog = sender as DiagnosticDialog;
            if (dialog != null)
            {
                dialog.MarkerChanged -= this.OnChartMarkerChanged;
                dialog.ChannelCheckedChanged -= this.OnDialogChannelCheckedChanged;
                openDialogs.Remove(dialog);
            }
            this.ConfigChanged(true);
        }
        private void OnDiagnosticDialogSizeChanged(object sender, EventArgs e)
        {
            this.ConfigChanged(true);
        }
        private void OnDiagnosticDialogMoved(object sender, EventArgs e)
        {
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Broadcasts the marker position to every chart in the panel and in all dialogs, including
        /// the one that raised it.
        /// </summary>
        private void OnChartMarkerChanged(object sender, DiagramCoordinates e)
        {
            foreach (DiagnosticChartControl control in charts)
            {
                foreach (DiagnosticChart chart in control.Charts)
                {
                    chart.SetMarker(e);
                }
            }
            foreach (DiagnosticDialog dialog in openDialogs)
            {
                foreach (DiagnosticChart chart in dialog.ChartControl.Charts)
                {
                    chart.SetMarker(e);
                }
            }
        }
        /// <summary>
        /// e is the new scroll position. The sender is passed on so its own scroll bar is not
        /// reset.
        /// </summary>
        private void OnChartControlTimeScrollChanged(object sender, int e)
        {
            UpdateChartDataVisibleRange(sender as DiagnosticChartControl, e);
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Converts a scroll index into seconds using the time axis. An index beyond the data
        /// leaves e.Seconds unchanged.
        /// </summary>
        private void OnChartControlRequireTimeFromIndex(object sender, RequireTimeFromIndexEventArg e)
        {
            if (datasetToTypeMap.Keys.Count > 0)
            {
                DiagnosticType firstKey = datasetToTypeMap.Keys.First();
                List<List<DataPoint>> dataSet = datasetToTypeMap[firstKey];
                if (dataSet.Count > 0 && dataSet[0].Count > e.Index)
                {
                    e.Seconds = dataSet[0][e.Index].Argument;
                }
            }
        }
        /// <summary>
        /// Reassigns the data check boxes to the selected tab: box i shows type i, its Tag carries
        /// the type, and its Checked state mirrors that type's visibility. Boxes beyond the tab's
        /// type count are hidden, so the test-handle tab hides them all. The handler is detached
        /// while Checked is synced so the sync does not change chart visibility or mark the
        /// settings as changed.
        /// </summary>
        private void OnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            DiagnosticType[] types = new DiagnosticType[0];
            XtraTabPage selectedTab = xtraTabControl.SelectedTabPage;
            if (selectedTab != null)
            {
                if (this.tabPageDiagnosticTypeMap.ContainsKey(selectedTab))
                {
                    types = this.tabPageDiagnosticTypeMap[selectedTab];
                }
            }
            for (int index = 0; index < diagnosticChartSeriesControl.DataCheckBoxList.Count; index++)
            {
                if (index < types.Length)
                {                    
                    diagnosticChartSeriesControl.DataCheckBoxList[index].Visible = true;
                    diagnosticChartSeriesControl.DataCheckBoxList[index].CheckedChanged -= this.OnDataTypeCheckedChanged;
                    DiagnosticChartControl chartControl = chartsAndTypeMap[types[index]];
                    diagnosticChartSeriesControl.DataCheckBoxList[index].Checked = chartControl.IsTypeVisible(types[index]);
                    diagnosticChartSeriesControl.DataCheckBoxList[index].CheckedChanged += this.OnDataTypeCheckedChanged;
                    diagnosticChartSeriesControl.DataCheckBoxList[index].Text = DiagnosticManager.GetRecordTitleFromDiagnosticType(types[index]);
                    diagnosticChartSeriesControl.DataCheckBoxList[index].Tag = types[index];
                }
                else
                {
                    diagnosticChartSeriesControl.DataCheckBoxList[index].Visible = false;
                }
            }
        }
        /// <summary>
        /// The Tag is set by OnSelectedPageChanged. A box without a Tag only marks the settings as
        /// changed.
        /// </summary>
        private void OnDataTypeCheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            if (box != null && box.Tag != null)
            {
                DiagnosticType diagnosticType = (DiagnosticType)box.Tag;
                chartsAndTypeMap[diagnosticType].ShowData(diagnosticType, box.Checked);
            }
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Pushes the panel's channel selection to the main charts and all dialogs. Each dialog's
        /// handler is detached meanwhile so its ShowChannels does not echo back into
        /// OnDialogChannelCheckedChanged.
        /// </summary>
        private void OnChannelCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                DiagnosticChartSeriesControl control = diagnosticChartSeriesControl;
                if (control != null)
                {
                    List<int> visibleChannels = this.GetVisibleChannels(control);
                    foreach (DiagnosticChartControl chartControl in charts)
                    {
                        chartControl.ShowChannels(visibleChannels);
                    }
                    foreach (DiagnosticDialog dialog in this.openDialogs)
                    {
                        dialog.ChannelCheckedChanged -= this.OnDialogChannelCheckedChanged;
                        dialog.ShowChannels(visibleChannels);
                        dialog.ChannelCheckedChanged += this.OnDialogChannelCheckedChanged;
                    }
                }
            }
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Applies a dialog's channel choice to the main charts, the panel's channel boxes and
        /// every other dialog. The panel boxes' handlers are detached during the sync so
        /// OnChannelCheckedChanged does not broadcast again, and the originating dialog is skipped.
        /// </summary>
        private void OnDialogChannelCheckedChanged(object sender, EventArgs e)
        {
            DiagnosticDialog dialog = sender as DiagnosticDialog;
            if (dialog != null)
            {
                DiagnosticChartSeriesControl control = dialog.ChartSeriesControl;
                if (control != null)
                {
                    List<int> visibleChannels = this.GetVisibleChannels(control);

                    foreach (CheckBox box in this.diagnosticChartSeriesControl.ChannelCheckBoxList)
                    {
                        box.CheckedChanged -= this.OnChannelCheckedChanged;
                    }
                    foreach (DiagnosticChartControl chartControl in charts)
                    {
                        chartControl.ShowChannels(visibleChannels);
                    }
                    foreach (CheckBox box in this.diagnosticChartSeriesControl.ChannelCheckBoxList)
                    {
                        box.Checked = visibleChannels.Contains((int)box.Tag);
                        box.CheckedChanged += this.OnChannelCheckedChanged;
                    }
                    foreach (DiagnosticDialog dlg in this.openDialogs)
                    {
                        if (dlg != dialog)
                        {
                            dlg.ChannelCheckedChanged -= this.OnDialogChannelCheckedChanged;
                            dlg.ShowChannels(visibleChannels);
                            dlg.ChannelCheckedChanged += this.OnDialogChannelCheckedChanged;
                        }
                    }
                }
            }
            this.ConfigChanged(true);
        }
        private void OnDialogDataCheckedChanged(object sender, EventArgs e)
        {
            this.ConfigChanged(true);
        }
        /// <summary>
        /// Hands the stored lists to a dialog chart control for types that have data; otherwise
        /// e.Data is left untouched.
        /// </summary>
        private void OnChartControlRequireData(object sender, RequireDataEventArg e)
        {
            if (datasetToTypeMap.ContainsKey(e.DataType))
            {
                e.Data = datasetToTypeMap[e.DataType];
            }
        }
        /// <summary>
        /// Order matters: the data boxes are first set up for the initial tab, then the settings
        /// are restored, which may load a file synchronously, and finally the flag is cleared so
        /// the restore does not leave Save enabled.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            this.progressPanel.Visible = false;
            OnSelectedPageChanged(this.xtraTabControl, null);
            ReadSettings();
            ConfigChanged(false);
        }
        /// <summary>
        /// The command is sent only while network security is verified; otherwise the click is
        /// ignored. All four handle controls stay disabled until the final result has been handled.
        /// </summary>
        private void OnTestRemoteHandleClicked(object sender, DiagnosticRemoteHandleEventArg e)
        {
            if (Teltetia.Network.Services.NetworkService.IsSecurityVerified)
            {
				RemoteAction action
					= new RemoteAction(device.World.Id,
										   device.GetDeviceTypeId(),
										   e.Handle,
										   e.Value,
										   false);
                action.ProgressChanged += this.OnTestRemoteHandleProgressChanged;
                foreach (DiagnosticRemoteHandleControl control in diagnosticRemoteHandleControlList)
                {
                    control.Enabled = false;
                }
                remoteActionInProgess = true;
                action.ExecuteAsync();
                ConfigChanged(true);
            }
        }
        /// <summary>
        /// Only finished statuses are handled. Progress can arrive off the UI thread, so the call
        /// is re-posted through BeginInvoke with the same arguments and handled on the UI thread.
        /// </summary>
        private void OnTestRemoteHandleProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressChangedHandler(OnTestRemoteHandleProgressChanged),
								new object[] { sender, status, percentComplete, text });
                }
                else
                {
                    RemoteAction action = sender as RemoteAction;
                    bool successful = NetworkAction.WasActionSuccessful(status);
                    // On failure the user may retry; while the network is security-verified the
                    // retry is sent as a new action with the last argument set to true, and the
                    // controls stay disabled until it finishes. Success, or a failure that is not
                    // retried, re-enables the controls when the panel is online and records the
                    // command in the history.
                    if (!NetworkAction.WasActionSuccessful(status) &&
                       MessageBox.Show(string.Format(Resources.IdTheDeviceDidntRespondToTheRequest, this.device.GetDeviceTypeString()),
                                       Resources.IdUnableToSendRequest,
                                       MessageBoxButtons.RetryCancel,
                                       MessageBoxIcon.Error) == DialogResult.Retry &&
                       Teltetia.Network.Services.NetworkService.IsSecurityVerified)
                    {
                        RemoteAction newAction = new RemoteAction(action.World,
																	  action.Device,
																	  action.RemoteId,
																	  action.Value, 
																	  true);
                        newAction.ProgressChanged += this.OnTestRemoteHandleProgressChanged;
                        newAction.ExecuteAsync();
                    }
                    else
                    {
                        foreach (DiagnosticRemoteHandleControl control in diagnosticRemoteHandleControlList)
                        {
                            control.Enabled = isOnline;
                        }
                        remoteActionInProgess = false;
                        // The history stores DiagnosticRemoteHandleCommand entries, which
                        // SaveSettings persists and the context menu can copy into a handle
                        // control.
                        testHandlesHistoryListBox.Items.Add(new DiagnosticRemoteHandleCommand(action.RemoteId, action.Value, successful));
                    }
                }
            }
        }
        /// <summary>
        /// Copies the handle id and value of the selected history entry into the handle control
        /// mapped from the clicked menu item. Without a selection nothing happens.
        /// </summary>
        private void OnContextMenuRemoteHistoryClicked(object sender, EventArgs e)
        {
            if (testHandlesHistoryListBox.SelectedItem != null)
            {
                DiagnosticRemoteHandleCommand command = testHandlesHistoryListBox.SelectedItem as DiagnosticRemoteHandleCommand;
                if (command != null && contextMenuToRemoteHandleControlMap.ContainsKey(sender))
                {
                    DiagnosticRemoteHandleControl control = contextMenuToRemoteHandleControlMap[sender];
                    if (control != null)
                    {
                        control.HandleId = command.Handle;
                        control.Value = command.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick a recording of this device only. CheckFileExists is off, so a new
        /// name may be typed; that file is created empty, and having no header line it is reported
        /// by the loader as not loaded. File-system exceptions here are ignored without a message.
        /// </summary>
        private void OnBrowseFileClick(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Path.GetDirectoryName(Teltetia.BusinessLayer.Project.LogPath);
            string file = string.Format("World_{0}_{1}_0x{2}_*.csv", device.World.Id, device.GetDeviceTypeString(), device.Id.ToString("X"));
            // The filter has the form "(pattern) | pattern": a label followed by the same wildcard
            // pattern.
            dlg.Filter = string.Format("({0}) | {0}", file);
            dlg.CheckFileExists = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (!File.Exists(dlg.FileName))
                    {
                        File.Create(dlg.FileName).Dispose();
                    }
                    LoadDataFile(dlg.FileName, true);
                }
                catch (UnauthorizedAccessException) { }
                catch (ArgumentException) { }
                catch (PathTooLongException) { }
                catch (IOException) { }
                catch (NotSupportedException) { }
            }
        }

        /// <summary>
        /// Opens Explorer with the file selected, using the /Select argument; nothing happens when
        /// the file does not exist.
        /// </summary>
        private void OnFileLabelClick(object sender, EventArgs e)
        {
            if (File.Exists(fileName))
            {
                string argument = string.Format("/Select, \"{0}\"", fileName);
                Process.Start(new ProcessStartInfo("Explorer.exe", argument));
            }
        }
        /// <summary>
        /// Image index 0 on the record button (the record image) means stopped, so a click starts
        /// recording; any other image stops it. The pause button always sends a toggle request.
        /// </summary>
        private void OnRecordButtonsClicked(object sender, EventArgs e)
        {
            if (sender == this.recordingButton)
            {
                if (recordingButton.ImageIndex == 0)
                {
                    StartRecording();
                }
                else
                {
                    UpdateRecordingMode(RecordingMode.Stop);
                }
            }
            else if (sender == this.pauseButton)
            {
                UpdateRecordingMode(RecordingMode.Pausing);
            }
        }
        /// <summary>
        /// Writes the panel state into the project's settings, persists them, and clears the
        /// changed flag.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            SaveSettings();
            Teltetia.BusinessLayer.Project.SaveDiagnosticSettings();
            this.ConfigChanged(false);
        }
        /// <summary>
        /// Recomputes the maximum scroll position and redraws from charts[0]'s current position.
        /// charts[0] is passed as the sender so its own scroll bar stays put. The control is
        /// disabled while recording, so user edits arrive only when stopped.
        /// </summary>
        private void OnDisplayTimeChanged(object sender, EventArgs e)
        {
            if (charts.Count > 0)
            {
                UpdateScrollbarsRange();
                UpdateChartDataVisibleRange(charts[0], charts[0].TimeScrollPos);
            }
            this.ConfigChanged(true);
        }
        #endregion

        #region BackgroundWorkers
        /// <summary>
        /// Ignores a cancelled load. On success it sets the file name, resets the scroll bars, and
        /// shows the window from index 0; Save is enabled only when the loaded file differs from
        /// the stored DataFile, so restoring the saved file does not count as a change. Re-enabling
        /// the panel ends LoadDataFile's wait loop.
        /// </summary>
        private void OnLoadingDataFileComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            FileLoadingResult result = (FileLoadingResult)e.Result;
            if (result.Result)
            {
                SetFileName(result.File);
                UpdateScrollbarsToLastData(true);
                UpdateChartDataVisibleRange(null, 0);
                DiagnosticPanelItem panel = Teltetia.BusinessLayer.Project.DiagnosticSettings.GetDiagnosticPanel(device.DeviceType, device.Id, device.World.Id, false);
                bool change = false;
                if (panel != null)
                {
                    change = panel.DataFile != result.File;
                }
                this.ConfigChanged(change);
            }
            else
            {
                MessageBox.Show(string.Format(Resources.IdCouldntLoadFile0, result.File), Resources.IdWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            this.Enabled = true;
            foreach (DiagnosticDialog dialog in this.openDialogs)
            {
                dialog.Enabled = true;
            }
            this.progressPanel.Visible = false;
        }
        private void OnLoadingFileProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressPanel.Description = string.Format("{0}% done...", e.ProgressPercentage);
        }
        /// <summary>
        /// Runs on the worker thread. It parses a header row plus time-and-value rows into a new
        /// dataset and swaps it in only after the loop ends. Result stays false for a missing file,
        /// an empty file, or a caught exception.
        /// </summary>
        private void OnLoadingDataFileFromBackgroundWorker(object sender, DoWorkEventArgs e)
        {
            string file = e.Argument as string;
            FileLoadingResult result;
            result.File = file;
            result.Result = false;
            e.Result = result;
            e.Cancel = false;
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null && File.Exists(file))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(file))
                    {
                        // Progress counts characters plus two per line against the stream length
                        // in bytes. For example, 2,500 characters read from a 10,000-byte file
                        // give 25%, and progress is reported only when the whole percentage
                        // changes.
                        long totalLength = reader.BaseStream.Length;
                        string line = reader.ReadLine();
                        if (line != null)
                        {
                            long currentLength = line.Length + 2;
                            string[] headers = line.Split(',');
                            List<DiagnosticType> diagnosticTypes = new List<DiagnosticType>();
                            // Column 0 (the time) is skipped. Each header maps to a type, and
                            // repeats are dropped in first-seen order; that order then decides how
                            // the columns of each row are consumed.
                            for (int index = 1; index < headers.Length; index++)
                            {
                                DiagnosticType type = DiagnosticManager.GetDiagnosticTypeFromRecordTitle(headers[index]);
                                if (!diagnosticTypes.Contains(type))
                                {
                                    diagnosticTypes.Add(type);
                                }
                            }

                            Dictionary<DiagnosticType, List<List<DataPoint>>> newDatasetToTypeMap = new Dictionary<DiagnosticType, List<List<DataPoint>>>();
                            foreach (DiagnosticType type in diagnosticTypes)
                            {
                                newDatasetToTypeMap.Add(type, new List<List<DataPoint>>());
                                if (DiagnosticManager.IsChassisBased(type))
                                {                                    
                                    newDatasetToTypeMap[type].Add(new List<DataPoint>());
                                }
                                else
                                {
                                    for (int index = 0; index < this.maxChannelCount; index++)
                                    {
                                        newDatasetToTypeMap[type].Add(new List<DataPoint>());
                                    }
                                }                               
                            }
                            List<float> readData = new List<float>();
                            int pos = 0;
                            DateTime refTime = DateTime.MinValue;
                            int dayOfPercentage = 0;
                            int lastPercentage = 0;
                            int days = 0;
                            while (reader.Peek() >= 0)
                            {
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                                line = reader.ReadLine();
                                currentLength += line.Length + 2;
                                pos = 1;
                                readData.Clear();
                                if (line.Length > 0)
                                {
                                    dayOfPercentage = (int)((double)currentLength / totalLength * 100);
                                    if (dayOfPercentage != lastPercentage)
                                    {
                                        worker.ReportProgress(dayOfPercentage);
                                        lastPercentage = dayOfPercentage;
                                    }
                                    string[] dts = line.Split(',');
                                    double value = 0;
                                    for (int index = 0; index < dts.Length; index++)
                                    {
                                        if (index == 0)
                                        {
                                            // The first row's time becomes the reference (0 s),
                                            // and later rows get the seconds elapsed since it.
                                            // Example: with a reference of 23:59:58, a row at
                                            // 00:00:01 parses as earlier, so days becomes 1, the
                                            // row is shifted by a day, and it gets 3 s.
                                            if (refTime == DateTime.MinValue)
                                            {
                                                DateTime.TryParse(dts[0], out refTime);
                                                value = 0;
                                            }
                                            else
                                            {
                                                DateTime tempTime;
                                                DateTime.TryParse(dts[0], out tempTime);
                                                tempTime = tempTime.AddDays(days);
                                                if (tempTime < refTime)
                                                {
                                                    days++;
                                                    tempTime = tempTime.AddDays(days);
                                                }
                                                value = tempTime.Subtract(refTime).TotalSeconds;
                                            }
                                        }
                                        else
                                        {
                                            // A value that does not parse is stored as 0, because
                                            // TryParse sets it to 0 on failure.
                                            double.TryParse(dts[index], out value);
                                        }
                                        readData.Add((float)value);
                                    }
                                    // Columns are consumed left to right: one per chassis-based
                                    // type and maxChannelCount per channel-based type, starting at
                                    // pos 1 after the time. Example: with 4 channels and types
                                    // [channel A, chassis B], columns 1 to 4 fill A's channels 0
                                    // to 3 and column 5 fills B. A row with too few columns throws
                                    // ArgumentOutOfRangeException, which the ArgumentException
                                    // catch turns into a failed load.
                                    foreach (DiagnosticType type in diagnosticTypes)
                                    {
                                        if (DiagnosticManager.IsChassisBased(type))
                                        {                                            
                                            newDatasetToTypeMap[type][0].Add(new DataPoint(readData[0], readData[pos]));
                                            pos++;
                                        }
                                        else
                                        {
                                            for (int index = 0; index < this.maxChannelCount; index++)
                                            {
                                                newDatasetToTypeMap[type][index].Add(new DataPoint(readData[0], readData[pos]));
                                                pos++;
                                            }
                                        }
                                    }
                                }
                            }
                            // The new dataset replaces the old one only here, so an exception
                            // while reading leaves the previous data in place.
                            this.datasetToTypeMap.Clear();
                            this.datasetToTypeMap = newDatasetToTypeMap;
                            result.Result = true;
                        }
                    }
                }
                catch (ArgumentException) { }
                catch (IOException) { }
            }
            e.Result = result;
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Boxes at or beyond the new count are unchecked and hidden; for example, a count of 2
        /// with 4 boxes hides boxes 2 and 3. The charts receive the maximum and the visible
        /// channels on every set, even when the value is unchanged. Existing data lists keep the
        /// size they were created with.
        /// </summary>
        public int MaxChannelCount
        {
            set
            {
                if (maxChannelCount != value)
                {
                    maxChannelCount = value;
                    for (int index = 0; index < diagnosticChartSeriesControl.ChannelCheckBoxList.Count; index++)
                    {
                        if (index >= maxChannelCount)
                        {
                            this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].Checked = false;
                        }
                        this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].Visible = index < maxChannelCount;
                    }
                }
                List<int> visibleChannels = this.GetVisibleChannels(this.diagnosticChartSeriesControl);
                foreach (DiagnosticChartControl chartControl in charts)
                {
                    chartControl.MaximumChannels = value;
                    chartControl.ShowChannels(visibleChannels);
                }
            }
        }
        public HardwareDevice Device
        {
            // Must be set before the panel loads or receives samples, because ReadSettings,
            // SetMeteringData and recording read it.
            set { this.device = value; }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Fills the project's settings entry for this device after clearing it: visible channels,
        /// chart types, visibility and custom markers of each main control by index, then each open
        /// dialog's bounds and charts, then display time, command history, data file and
        /// charts[0]'s scroll position. Persisting to disk is left to the caller, such as
        /// OnSaveButtonClick. Nothing is saved for a device type without diagnostic support.
        /// </summary>
        public void SaveSettings()
        {
            if (this.device != null && DiagnosticManager.SupportsDiagnostic(this.device.DeviceType))
            {
                DiagnosticPanelItem item = Teltetia.BusinessLayer.Project.DiagnosticSettings.GetDiagnosticPanel(this.device.DeviceType, this.device.Id, this.device.World.Id, true);
                if (item != null)
                {
                    item.Clear();
                    item.VisibleChannels = this.GetVisibleChannels(this.diagnosticChartSeriesControl);
                    for (int index1 = 0; index1 < this.charts.Count; index1++)
                    {
                        DiagnosticChartControl control = this.charts[index1];
                        DiagnosticControlItem subitem = item.GetDiagnosticControl(index1, true);
                        for (int index2 = 0; index2 < control.Charts.Count; index2++)
                        {
                            DiagnosticChart chart = control.Charts[index2];
                            DiagnosticChartItem chartItem = subitem.GetDiagnosticChart(index2, true);
                            chartItem.DiagnosticType = chart.DiagnosticChartType;
                            chartItem.Visible = control.IsTypeVisible(chart.DiagnosticChartType);
                            chartItem.CustomMarkerIndex = chart.CustomMarkerPositionIndex;
                        }
                    }

                    for (int index1 = 0; index1 < this.openDialogs.Count; index1++)
                    {
                        DiagnosticDialogItem dialogItem = item.GetDiagnosticDialog(index1, true);
                        dialogItem.LocationX = this.openDialogs[index1].Location.X;
                        dialogItem.LocationY = this.openDialogs[index1].Location.Y;
                        dialogItem.Width = this.openDialogs[index1].Width;
                        dialogItem.Height = this.openDialogs[index1].Height;
                        DiagnosticControlItem subitem = dialogItem.DiagnosticControltem;
                        for (int index2 = 0; index2 < this.openDialogs[index1].ChartControl.Charts.Count; index2++)
                        {
                            DiagnosticChart chart = this.openDialogs[index1].ChartControl.Charts[index2];
                            DiagnosticChartItem chartItem = subitem.GetDiagnosticChart(index2, true);
                            chartItem.DiagnosticType = chart.DiagnosticChartType;
                            chartItem.Visible = this.openDialogs[index1].ChartControl.IsTypeVisible(chart.DiagnosticChartType);
                            chartItem.CustomMarkerIndex = chart.CustomMarkerPositionIndex;
                        }
                    }

                    // The display time is written only when the decimal's text parses as a uint;
                    // the control sets no decimal places and ranges from 20 to 600.
                    uint returnValue = 20;
                    if (uint.TryParse(this.recordingTimeDisplayNumericUpDown.Value.ToString(), out returnValue))
                    {
                        item.DisplayTime = returnValue;
                    }

                    foreach (object command in testHandlesHistoryListBox.Items)
                    {
                        item.DiagnosticRemoteHandleCommandList.Add(command as DiagnosticRemoteHandleCommand);
                    }

                    item.DataFile = this.fileName;
                    if (this.charts.Count > 0)
                    {
                        item.ScrollPosition = this.charts[0].TimeScrollPos;
                    }
                }
            }
        }
        /// <summary>
        /// Restores in a fixed order: channels, chart visibility, reopened dialogs, display time
        /// and history, and then the data file, loaded synchronously so the saved scroll position
        /// and custom markers apply to loaded data. Nothing happens without a device, without
        /// diagnostic support, or without a stored entry.
        /// </summary>
        public void ReadSettings()
        {
            if (this.device != null && DiagnosticManager.SupportsDiagnostic(this.device.DeviceType))
            {
                DiagnosticPanelItem item = Teltetia.BusinessLayer.Project.DiagnosticSettings.GetDiagnosticPanel(this.device.DeviceType, this.device.Id, this.device.World.Id, false);
                if (item != null)
                {
                    for (int index = 0; index < this.diagnosticChartSeriesControl.ChannelCheckBoxList.Count; index++)
                    {
                        this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].CheckedChanged -= this.OnChannelCheckedChanged;
                        this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].Checked = item.VisibleChannels.Contains((int)this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].Tag);
                        this.diagnosticChartSeriesControl.ChannelCheckBoxList[index].CheckedChanged += this.OnChannelCheckedChanged;
                    }
                    foreach (DiagnosticChartControl chartControl in charts)
                    {
                        chartControl.ShowChannels(item.VisibleChannels);
                    }

                    // The current tab's types locate the data box to sync for each restored chart;
                    // index i matches the assignment made in OnSelectedPageChanged.
                    List<DiagnosticType> currentVisibleTypes = new List<DiagnosticType>();
                    XtraTabPage selectedTab = this.xtraTabControl.SelectedTabPage;
                    if (selectedTab != null)
                    {
                        currentVisibleTypes.AddRange(this.tabPageDiagnosticTypeMap[selectedTab]);
                    }
                    for (int index1 = 0; index1 < this.charts.Count; index1++)
                    {
                        DiagnosticChartControl control = this.charts[index1];
                        DiagnosticControlItem subitem = item.GetDiagnosticControl(index1, false);
                        if (subitem != null)
                        {
                            for (int index2 = 0; index2 < control.Charts.Count; index2++)
                            {
                                DiagnosticChartItem chartItems = subitem.GetDiagnosticChart(index2, false);
                                if (chartItems != null)
                                {
                                    control.ShowData(chartItems.DiagnosticType, chartItems.Visible);
                                    int index = currentVisibleTypes.IndexOf(chartItems.DiagnosticType);
                                    if (index >= 0)
                                    {
                                        this.diagnosticChartSeriesControl.DataCheckBoxList[index].CheckedChanged -= this.OnDataTypeCheckedChanged;
                                        this.diagnosticChartSeriesControl.DataCheckBoxList[index].Checked = chartItems.Visible;
                                        this.diagnosticChartSeriesControl.DataCheckBoxList[index].CheckedChanged += this.OnDataTypeCheckedChanged;
                                    }
                                }
                            }
                        }
                    }

                    // The boundary spans from the origin to the furthest right and bottom
                    // working-area edge of any screen; two 1920x1040 screens side by side give
                    // 3840x1040. A saved dialog keeps its bounds only when they are non-empty and
                    // overlap this area, otherwise it stays where Show placed it.
                    Rectangle visibleBoundary = new Rectangle(0, 0, 0, 0);
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        int maxX = screen.WorkingArea.X + screen.WorkingArea.Width;
                        int maxY = screen.WorkingArea.Y + screen.WorkingArea.Height;
                        if (maxX > visibleBoundary.Width)
                        {
                            visibleBoundary.Width = maxX;
                        }
                        if (maxY > visibleBoundary.Height)
                        {
                            visibleBoundary.Height = maxY;
                        }
                    }
                    for (int index1 = 0; index1 < item.DiagnosticDialogList.Count; index1++)
                    {
                        DiagnosticDialogItem dialogItem = item.GetDiagnosticDialog(index1, false);
                        if (dialogItem != null)
                        {
                            List<DiagnosticType> types = new List<DiagnosticType>();
                            List<DiagnosticType> visibleTypes = new List<DiagnosticType>();
                            for (int index2 = 0; index2 < dialogItem.DiagnosticControltem.DiagnosticChartList.Count; index2++)
                            {
                                // Chart entries of type None are skipped, so they add no chart to
                                // the reopened dialog.
                                if (dialogItem.DiagnosticControltem.DiagnosticChartList[index2].DiagnosticType != DiagnosticType.None)
                                {
                                    types.Add(dialogItem.DiagnosticControltem.DiagnosticChartList[index2].DiagnosticType);
                                    if (dialogItem.DiagnosticControltem.DiagnosticChartList[index2].Visible)
                                    {
                                        visibleTypes.Add(dialogItem.DiagnosticControltem.DiagnosticChartList[index2].DiagnosticType);
                                    }
                                }
                            }
                            DiagnosticDialog dialog = OpenDiagnosticDialog(types, visibleTypes);
                            Rectangle boundary = new Rectangle(dialogItem.LocationX, dialogItem.LocationY, dialogItem.Width, dialogItem.Height);
                            if (boundary.Width > 0 && boundary.Height > 0)
                            {
                                if (boundary.IntersectsWith(visibleBoundary) || visibleBoundary.Contains(boundary))
                                {
                                    dialog.Bounds = boundary;
                                }
                            }
                        }
                    }

                    // The display time is applied only when it lies within the control's range,
                    // which the designer sets to 20..600 seconds.
                    if (item.DisplayTime >= recordingTimeDisplayNumericUpDown.Minimum && item.DisplayTime <= recordingTimeDisplayNumericUpDown.Maximum)
                    {
                        recordingTimeDisplayNumericUpDown.Value = (decimal)item.DisplayTime;
                    }
                    testHandlesHistoryListBox.Items.Clear();
                    testHandlesHistoryListBox.Items.AddRange(item.DiagnosticRemoteHandleCommandList.ToArray());

                    // Loaded synchronously: the scroll position and markers set below need the
                    // loaded data.
                    LoadDataFile(item.DataFile, false);

                    if (this.charts.Count > 0)
                    {
                        // The saved position is applied only when it does not exceed the maximum
                        // computed for the loaded data.
                        if (item.ScrollPosition <= this.charts[0].TimeScrollMaxPos)
                        {
                            this.UpdateChartDataVisibleRange(null, item.ScrollPosition);
                        }
                    } 
                    for (int index1 = 0; index1 < this.charts.Count; index1++)
                    {
                        DiagnosticChartControl control = this.charts[index1];
                        DiagnosticControlItem subitem = item.GetDiagnosticControl(index1, false);
                        if (subitem != null)
                        {
                            for (int index2 = 0; index2 < control.Charts.Count; index2++)
                            {
                                DiagnosticChart chart = control.Charts[index2];
                                DiagnosticChartItem chartItem = subitem.GetDiagnosticChart(index2, false);
                                if (chartItem != null)
                                {
                                    chart.CustomMarkerPositionIndex = chartItem.CustomMarkerIndex;
                                }
                            }
                        }
                    }

                    for (int index1 = 0; index1 < this.openDialogs.Count; index1++)
                    {
                        DiagnosticChartControl control = this.openDialogs[index1].ChartControl;
                        DiagnosticDialogItem dialogItem = item.GetDiagnosticDialog(index1, false);
                        DiagnosticControlItem subitem = dialogItem.DiagnosticControltem;
                        if (subitem != null)
                        {
                            for (int index2 = 0; index2 < control.Charts.Count; index2++)
                            {
                                DiagnosticChart chart = control.Charts[index2];
                                DiagnosticChartItem chartItem = subitem.GetDiagnosticChart(index2, false);
                                if (chartItem != null)
                                {
                                    chart.CustomMarkerPositionIndex = chartItem.CustomMarkerIndex;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// fileName is assigned before the label is updated, so an ArgumentException from the path
        /// helpers still leaves the new name stored.
        /// </summary>
        private void SetFileName(string file)
        {
            try
            {
                this.fileName = file;
                this.fileNameLabel.Text = Path.GetFileName(this.fileName);
                this.toolTip.SetToolTip(this.fileNameLabel, Resources.IdClickOnFileNameToOpenWindowsExplorer);
                this.SetFileCrationDateTime();
            }
            catch (ArgumentException) { }
        }
        /// <summary>
        /// Shows the file's creation time. StartRecording calls SetFileName after deleting and
        /// before creating the file, so a name without a file shows the current time, which is the
        /// start of the new recording. An empty name clears the label, and null leaves it
        /// unchanged.
        /// </summary>
        private void SetFileCrationDateTime()
        {
            if (fileName != null)
            {
                if (File.Exists(fileName))
                {
                    FileInfo info = new FileInfo(fileName);
                    creationDateTimeLabel.Text = info.CreationTime.ToString("d/MM/yyyy h:mm:ss tt");
                }
                else if (fileName.Length > 0)
                {
                    creationDateTimeLabel.Text = DateTime.Now.ToString("d/MM/yyyy h:mm:ss tt");
                }
                else
                {
                    creationDateTimeLabel.Text = "";
                }
            }
        }

        /// <summary>
        /// Re-enables the handle controls unless an action is running, and marks the panel online;
        /// the online flag decides whether the controls are re-enabled when a command finishes.
        /// </summary>
        public void NetworkSecurityVerified()
        {
            foreach (DiagnosticRemoteHandleControl control in diagnosticRemoteHandleControlList)
            {
                control.Enabled = !remoteActionInProgess;
            }
            isOnline = true;
            recordingButton.Enabled = true;
        }
        /// <summary>
        /// Disables the handle controls and the record button and stops any recording, which closes
        /// the CSV.
        /// </summary>
        public void NetworkServiceRestricted()
        {
            foreach (DiagnosticRemoteHandleControl control in diagnosticRemoteHandleControlList)
            {
                control.Enabled = false;
            }
            isOnline = false;
            this.recordingButton.Enabled = false;
            UpdateRecordingMode(RecordingMode.Stop);
        }
    }
}
