/*
 * Hosts a diagnostic chart area beside a series panel of channel and data-type checkboxes, and
 * keeps the two in step. The constructor hands the chart types to the chart control and subscribes
 * to chart markers, checkbox changes and chart drag-and-drop. It also labels one data checkbox per
 * type. Checkbox changes are pushed to the chart control and re-raised as ChannelCheckedChanged or
 * DataChanged, and marker changes are re-raised as MarkerChanged with the dialog as sender.
 * Dropping a chart from another form adds its type, while dropping within this form reorders
 * charts. After any add, move or RemoveChart, ReorderDataCheckbox relabels the checkboxes to the
 * new ordering.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using DevExpress.XtraCharts;

namespace Teltetia.Gui.Dialogs
{
    public partial class DiagnosticDialog : Form
    {
        /// <summary>
        /// Number of channel checkboxes shown; it starts at 0 and changes only through
        /// MaxChannelCount.
        /// </summary>
        private int maxChannelCount;

        public DiagnosticDialog(List<DiagnosticType> chartTypes)
        {
            InitializeComponent();

            // chartTypes must not be null. Its order also decides which data checkbox, by index,
            // stands for which type.
            this.diagnosticChartControl.ChartDiagnosticTypes = chartTypes.ToArray();

            //listeners
            foreach (var chart in this.diagnosticChartControl.Charts)
            {
                chart.MarkerChanged += new EventHandler<DiagramCoordinates>(OnChartMarkerChanged);
            }
            foreach (var checkBox in this.diagnosticChartSeriesControl.ChannelCheckBoxList)
            {
                checkBox.CheckedChanged += new EventHandler(OnChannelCheckedChanged);
            }
            foreach (var checkBox in this.diagnosticChartSeriesControl.DataCheckBoxList)
            {
                checkBox.CheckedChanged += new EventHandler(OnDataTypeCheckedChanged);
            }

            // Checkboxes past the end of chartTypes are hidden, and if chartTypes is longer than
            // the checkbox list, the extra types get no checkbox. For example, three types and
            // five checkboxes give indices 0 to 2 shown and labelled, and 3 and 4 hidden.
            for (int i = 0; i < this.diagnosticChartSeriesControl.DataCheckBoxList.Count; ++i)
            {
                if (i < chartTypes.Count)
                {
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].Visible = true;
                    // The handler is detached while the initial Checked value is copied from the
                    // chart control. This keeps the setup from calling ShowData back on the chart
                    // or raising DataChanged.
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].CheckedChanged -= OnDataTypeCheckedChanged;
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].Checked = this.diagnosticChartControl.IsTypeVisible(chartTypes[i]);
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].CheckedChanged += OnDataTypeCheckedChanged;
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].Text = DiagnosticManager.GetRecordTitleFromDiagnosticType(chartTypes[i]);
                    // The Tag carries the type that OnDataTypeCheckedChanged, ShowTypes and
                    // ReorderDataCheckbox read back.
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].Tag = chartTypes[i];
                }
                else
                {
                    this.diagnosticChartSeriesControl.DataCheckBoxList[i].Visible = false;
                }
            }

            foreach (DiagnosticChart chart in this.diagnosticChartControl.Charts)
            {
                chart.DragAndDropAction += new EventHandler<DragAndDropEventArg>(this.OnChartDragAndDropAction);
            }
        }

        /// <summary>
        /// Each checkbox whose state actually changes fires OnChannelCheckedChanged, so the chart's
        /// channel set is rebuilt and ChannelCheckedChanged is raised once per change. Every
        /// channel checkbox's Tag must hold a boxed int.
        /// </summary>
        public void ShowChannels(List<int> visibleChannels)
        {
            foreach (var checkBox in this.diagnosticChartSeriesControl.ChannelCheckBoxList)
            {
                checkBox.Checked = visibleChannels.Contains((int)checkBox.Tag);
            }
        }

        /// <summary>
        /// As with ShowChannels, every change goes through OnDataTypeCheckedChanged. Each data
        /// checkbox's Tag must be a DiagnosticType for the cast.
        /// </summary>
        public void ShowTypes(List<DiagnosticType> visibleTypes)
        {
            foreach (var checkBox in this.diagnosticChartSeriesControl.DataCheckBoxList)
            {
                checkBox.Checked = visibleTypes.Contains((DiagnosticType)checkBox.Tag);
            }
        }

        /// <summary>
        /// Update checkbox list based on new order.
        /// </summary>
        /// <param name="typeOrdering">New charts ordering</param>
        /// <param name="newAddedType">A new added chart </param>
        private void ReorderDataCheckbox(List<DiagnosticType> typeOrdering, DiagnosticType newAddedType = DiagnosticType.None)
        {
            // Checked types are gathered before any Tag is overwritten, because the loop below
            // reassigns Tags by index. The newly added type is counted as checked so its chart
            // shows.
            List<DiagnosticType> checkedTypes = new List<DiagnosticType>();

            if (newAddedType != DiagnosticType.None)
            {
                checkedTypes.Add(newAddedType);
            }

            foreach (var dataCheckbox in this.diagnosticChartSeriesControl.DataCheckBoxList)
            {
                if (dataCheckbox.Checked && dataCheckbox.Tag != null)
                {
                    DiagnosticType ct = (DiagnosticType)dataCheckbox.Tag;
                    checkedTypes.Add(ct);
                }
            }

            //update ui
            for (int i = 0; i < typeOrdering.Count; ++i)
            {
                // Tag is set before Checked so that the CheckedChanged handler, still attached,
                // calls ShowData for the new type. Example: boxes [A checked, B unchecked] with
                // ordering [B, A] give box 0 = B unchecked and box 1 = A checked, each flip firing
                // ShowData once. typeOrdering must not be longer than the checkbox list, and None
                // entries are hidden.
                this.diagnosticChartSeriesControl.DataCheckBoxList[i].Tag = typeOrdering[i];
                this.diagnosticChartSeriesControl.DataCheckBoxList[i].Text = DiagnosticManager.GetRecordTitleFromDiagnosticType(typeOrdering[i]);
                this.diagnosticChartSeriesControl.DataCheckBoxList[i].Checked = checkedTypes.Contains(typeOrdering[i]);
                this.diagnosticChartSeriesControl.DataCheckBoxList[i].Visible = typeOrdering[i] != DiagnosticType.None;
            }
        }

        /// <summary>
        /// Write-only. Checkboxes at or past the new count are first unchecked, which updates the
        /// chart through OnChannelCheckedChanged, and then hidden; the rest are shown. For example,
        /// 4 with eight checkboxes shows 0 to 3 and clears and hides 4 to 7. The chart control's
        /// MaximumChannels is set on every call, even when the value is unchanged.
        /// </summary>
        public int MaxChannelCount
        {
            set
            {
                if (this.maxChannelCount != value)
                {
                    this.maxChannelCount = value;

                    for (int i = 0; i < this.diagnosticChartSeriesControl.ChannelCheckBoxList.Count; ++i)
                    {
                        if (i >= this.maxChannelCount)
                        {
                            this.diagnosticChartSeriesControl.ChannelCheckBoxList[i].Checked = false;
                        }
                        this.diagnosticChartSeriesControl.ChannelCheckBoxList[i].Visible = i < this.maxChannelCount;
                    }
                }
                this.diagnosticChartControl.MaximumChannels = this.maxChannelCount;
            }
        }

        /// <summary>
        /// Exposes the inner chart control to callers that need direct access.
        /// </summary>
        public DiagnosticChartControl ChartControl
        {
            get
            {
                return this.diagnosticChartControl;
            }
        }

        public DiagnosticChartSeriesControl ChartSeriesControl
        {
            get
            {
                return this.diagnosticChartSeriesControl;
            }
        }

        #region drag&drop

        /// <summary>
        /// Charts raise their own drag events, which are fed into the same handlers the form and
        /// chart control use. The chart is passed as sender so it is taken as the drop target;
        /// actions other than Enter, Over and Drop are ignored.
        /// </summary>
        void OnChartDragAndDropAction(object sender, DragAndDropEventArg e)
        {
            if (sender is DiagnosticChart)
            {
                switch (e.Action)
                {
                    case DragAndDropEventArg.DragAndDropAction.Enter:
                        this.OnDragEnter(sender, e.Argument); break;
                    case DragAndDropEventArg.DragAndDropAction.Over:
                        this.OnDragOver(sender, e.Argument); break;
                        
                    case DragAndDropEventArg.DragAndDropAction.Drop:
                        this.OnDragDrop(sender, e.Argument); break;
                }
            }
        }

        #endregion

        public event EventHandler<DiagramCoordinates> MarkerChanged;

        #region Listeners

        /// <summary>
        /// Re-raised with the dialog as sender, so subscribers see one source whichever chart moved
        /// its marker.
        /// </summary>
        void OnChartMarkerChanged(object sender, DiagramCoordinates e)
        {
            if (this.MarkerChanged != null)
            {
                this.MarkerChanged(this, e);
            }
        }

        void OnChannelCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                // The full set of checked channels is rebuilt each time rather than applying just
                // the one change.
                List<int> visibleChannels = new List<int>();
                foreach (CheckBox channelCheckbox in this.diagnosticChartSeriesControl.ChannelCheckBoxList)
                {
                    if (channelCheckbox.Checked)
                    {
                        visibleChannels.Add((int)channelCheckbox.Tag);
                    }
                }

                this.diagnosticChartControl.ShowChannels(visibleChannels);
            }
            // Raised even when the sender is not a CheckBox, passing the original event args on.
            if (this.ChannelCheckedChanged != null)
            {
                this.ChannelCheckedChanged(this, e);
            }
        }

        void OnDataTypeCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // Checkboxes without a Tag are ignored and raise no DataChanged.
            if (checkBox != null && checkBox.Tag != null)
            {
                DiagnosticType type = (DiagnosticType)checkBox.Tag;
                this.diagnosticChartControl.ShowData(type, checkBox.Checked);

                if (this.DataChanged != null)
                {
                    this.DataChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ChannelCheckedChanged;

        public event EventHandler DataChanged;

        #endregion

        #region Drag and Drop

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // GetData returns null when the drag carries no DiagnosticChart, which ends in
            // DragDropEffects.None.
            DiagnosticChart sourceChart = (DiagnosticChart)e.Data.GetData(typeof(DiagnosticChart));

            if (sourceChart != null)
            {
                DiagnosticChart destChart = sender as DiagnosticChart;
                if (destChart != null)
                {
                    // A chart from another form is added only if its type is not already shown and
                    // fewer than four types are included. For example, with four types shown, any
                    // cross-form drop is refused, and a refused cross-form drop falls through to
                    // None.
                    if (sourceChart.ParentForm != destChart.ParentForm)
                    {
                        // Source set to Move 
                        if (!this.diagnosticChartControl.IsTypeIncluded(sourceChart.DiagnosticChartType) &&
                            this.diagnosticChartControl.IncludedTypeCount() < 4)
                        {
                            e.Effect = DragDropEffects.All;

                            //add a new chart
                            var typeOrdering = this.diagnosticChartControl.AddChart(
                                sourceChart.DiagnosticChartType,
                                destChart.DiagnosticChartType);

                            // The dropped type is passed as newly added so its checkbox comes out
                            // checked.
                            this.ReorderDataCheckbox(typeOrdering, sourceChart.DiagnosticChartType);

                            if (this.DataChanged != null)
                            {
                                this.DataChanged(this, EventArgs.Empty);
                            }
                            return;
                        }
                    }
                    else if (sourceChart.DiagnosticChartType != destChart.DiagnosticChartType)
                    {
                        // Source set to Move 
                        e.Effect = DragDropEffects.All;

                        //move chart
                        var typeOrdering = this.diagnosticChartControl.MoveChart(
                            sourceChart.DiagnosticChartType,
                            destChart.DiagnosticChartType);

                        // The new ordering from MoveChart relabels the checkboxes. No type is
                        // added, so checked states carry over by type.
                        this.ReorderDataCheckbox(typeOrdering, DiagnosticType.None);

                        if (this.DataChanged != null)
                        {
                            this.DataChanged(this, EventArgs.Empty);
                        }
                        return;
                    }
                }
            }

            // Reached for a missing source, a sender that is not a chart, a refused cross-form
            // drop, or a chart dropped onto its own type.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Public counterpart of a drop: removes the type's chart, relabels the checkboxes to the
        /// returned ordering and raises DataChanged.
        /// </summary>
        public void RemoveChart(DiagnosticType chartType)
        {
            var typeOrdering = this.diagnosticChartControl.RemoveChart(chartType);

            this.ReorderDataCheckbox(typeOrdering, DiagnosticType.None);

            if (this.DataChanged != null)
            {
                this.DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Uses the same acceptance test as OnDragDrop without changing anything, so the cursor
        /// shows whether a drop would succeed. The two must stay in step.
        /// </summary>
        void OnDragEnter(object sender, DragEventArgs e)
        {
            DiagnosticChart sourceChart = (DiagnosticChart)e.Data.GetData(typeof(DiagnosticChart));

            if (sourceChart != null)
            {
                DiagnosticChart destChart = sender as DiagnosticChart;
                if (destChart != null)
                {
                    Console.WriteLine("Dialog OnDragEnter source: {0} destination: {1}", sourceChart.DiagnosticChartType, destChart.DiagnosticChartType);

                    if (sourceChart.ParentForm != destChart.ParentForm)
                    {
                        // Source set to Move 
                        if (!this.diagnosticChartControl.IsTypeIncluded(sourceChart.DiagnosticChartType) &&
                            this.diagnosticChartControl.IncludedTypeCount() < 4)
                        {
                            // Set the cursor to a Move Cursor
                            e.Effect = DragDropEffects.All;
                            return;
                        }
                    }
                    else if (sourceChart.DiagnosticChartType != destChart.DiagnosticChartType)
                    {
                        e.Effect = DragDropEffects.All;
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Repeats the OnDragEnter test each time the drag moves over a target, keeping the shown
        /// effect in line with what OnDragDrop would do.
        /// </summary>
        void OnDragOver(object sender, DragEventArgs e)
        {
            DiagnosticChart sourceChart = (DiagnosticChart)e.Data.GetData(typeof(DiagnosticChart));

            if (sourceChart != null)
            {
                DiagnosticChart destChart = sender as DiagnosticChart;
                if (destChart != null)
                {
                    Console.WriteLine("Dialog OnDragOver source: {0} destination: {1}", sourceChart.DiagnosticChartType, destChart.DiagnosticChartType);

                    if (sourceChart.ParentForm != destChart.ParentForm)
                    {
                        // Source set to Move 
                        if (!this.diagnosticChartControl.IsTypeIncluded(sourceChart.DiagnosticChartType) &&
                            this.diagnosticChartControl.IncludedTypeCount() < 4)
                        {
                            // Set the cursor to a Move Cursor
                            e.Effect = DragDropEffects.All;
                            return;
                        }
                    }
                    else if (sourceChart.DiagnosticChartType != destChart.DiagnosticChartType)
                    {
                        e.Effect = DragDropEffects.All;
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        #endregion
    }
}
