/*
 * Lays out the log viewer form and exposes each control to LogViewerController, which is created
 * once the layout exists. A tool strip sits on top, with a filter panel below it holding the mode
 * and time window radio groups and a date range row. A grid fills the rest, and a status strip
 * with a marquee bar sits at the bottom. FilterMode and TimeWindow turn radio group indices
 * straight into enum values, so item order must match enum order.
 */
namespace Teltetia.Gui.Logging
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraWaitForm;
    using Teltetia.Core;
    using Teltetia.Framework.Logging;
    using Teltetia.Gui.Services;

    /// <summary>
    /// The log viewer window: a grid of log entries, the arrival/event date mode, the time window
    /// and date range of the entries shown, and the tool strip commands. Its LogViewerController,
    /// made here, fills it and acts on it.
    /// </summary>
    public class LogViewer : BaseWindowView
    {
        private LogViewerController controller;

        public LogViewer()
        {
            InitializeComponent();
            // This runs only after InitializeComponent, so every control property is already set
            // when the controller receives the form.
            controller = new LogViewerController(this);
        }

        /// <summary>
        /// The setters are private, so only InitializeComponent assigns these controls, while the
        /// controller can read them.
        /// </summary>
        public GridControl GridControl { get; private set; }
        public GridView GridView { get; private set; }
        public GridColumn ArrivalTimeColumn { get; private set; }
        public GridColumn SeverityColumn { get; private set; }
        public ToolStripButton RequestDeviceLogsToolStripButton { get; private set; }
        public ToolStripButton ShowLiveUpdatesToolStripButton { get; private set; }
        public ToolStripButton ExportToolStripButton { get; private set; }
        public ToolStripButton ClearAllLocalLogsToolStripButton { get; private set; }
        public ToolStripButton CancelToolStripButton { get; private set; }
        public RadioGroup TimeWindowRadioGroup { get; private set; }
        public RadioGroup ModeRadioGroup { get; private set; }
        public Panel DateRangePanel { get; private set; }
        public DateTimePicker StartDateTimePicker { get; private set; }
        public DateTimePicker EndDateTimePicker { get; private set; }
        public Button ApplyFilterButton { get; private set; }
        public ProgressPanel ProgressPanel { get; private set; }
        public ToolStripProgressBar ProgressBar { get; private set; }
        public ToolStripStatusLabel ProgressLabel { get; private set; }
        public SaveFileDialog SaveFileDialog { get; private set; }

        /// <summary>
        /// Whether entries are selected by the time they arrived or the time of the event (the
        /// mode radio group's index).
        /// </summary>
        public FilterMode FilterMode
        {
            // CreateRadioGroup selects index 0, so this starts at the enum's zero value.
            get { return (FilterMode)ModeRadioGroup.SelectedIndex; }
        }

        public TimeWindow TimeWindow
        {
            get { return (TimeWindow)TimeWindowRadioGroup.SelectedIndex; }
        }

        /// <summary>
        /// Makes every column read-only. visibleIndex, not the order added, fixes where the column
        /// shows.
        /// </summary>
        private static GridColumn CreateColumn(string caption, string fieldName, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            return column;
        }

        private static ToolStripButton CreateButton(string text)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            return button;
        }

        private static RadioGroup CreateRadioGroup(params string[] descriptions)
        {
            RadioGroup radioGroup = new RadioGroup();
            foreach (string description in descriptions)
            {
                radioGroup.Properties.Items.Add(new RadioGroupItem(null, description));
            }
            // One column per item puts all the choices in a single row.
            radioGroup.Properties.Columns = descriptions.Length;
            radioGroup.SelectedIndex = 0;
            return radioGroup;
        }

        /// <summary>
        /// Docking lays out later-added controls first. The status strip and tool strip therefore
        /// claim their edges before the filter panel docks under the tool strip, and the grid fills
        /// what is left. BringToFront puts the hidden progress panel above the grid.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStrip toolStrip = new ToolStrip();
            RequestDeviceLogsToolStripButton = CreateButton("IdRequestDeviceLogs");
            ShowLiveUpdatesToolStripButton = CreateButton("IdShowLiveUpdates");
            ExportToolStripButton = CreateButton("IdExport");
            ClearAllLocalLogsToolStripButton = CreateButton("IdClearAllLocalLogs");
            CancelToolStripButton = CreateButton("IdCancel");
            toolStrip.Items.AddRange(new ToolStripItem[] { RequestDeviceLogsToolStripButton, ShowLiveUpdatesToolStripButton, ExportToolStripButton, ClearAllLocalLogsToolStripButton, CancelToolStripButton });

            // The items follow the order of FilterMode and TimeWindow.
            ModeRadioGroup = CreateRadioGroup("IdArrivalDate", "IdEventDate");
            ModeRadioGroup.SetBounds(8, 4, 260, 24);
            TimeWindowRadioGroup = CreateRadioGroup("IdToday", "IdThisWeek", "IdLastWeek", "IdCustom");
            TimeWindowRadioGroup.SetBounds(276, 4, 420, 24);

            DateRangePanel = new Panel();
            DateRangePanel.SetBounds(8, 32, 690, 28);
            Label fromLabel = new Label();
            fromLabel.Text = "IdStartDate";
            fromLabel.SetBounds(0, 4, 80, 20);
            StartDateTimePicker = new DateTimePicker();
            StartDateTimePicker.SetBounds(84, 0, 200, 20);
            Label toLabel = new Label();
            toLabel.Text = "IdEndDate";
            toLabel.SetBounds(296, 4, 80, 20);
            EndDateTimePicker = new DateTimePicker();
            EndDateTimePicker.SetBounds(380, 0, 200, 20);
            ApplyFilterButton = new Button();
            ApplyFilterButton.Text = "IdApply";
            ApplyFilterButton.SetBounds(592, 0, 90, 23);
            DateRangePanel.Controls.AddRange(new Control[] { fromLabel, StartDateTimePicker, toLabel, EndDateTimePicker, ApplyFilterButton });

            Panel filterPanel = new Panel();
            filterPanel.Dock = DockStyle.Top;
            filterPanel.Height = 64;
            filterPanel.Controls.AddRange(new Control[] { ModeRadioGroup, TimeWindowRadioGroup, DateRangePanel });

            GridControl = new GridControl();
            GridView = new GridView();
            ArrivalTimeColumn = CreateColumn("IdArrivalTime", LogDataTable.ArrivalTimeColumnName, 0);
            SeverityColumn = CreateColumn("IdSeverity", LogDataTable.SeverityColumnName, 3);
            GridView.Columns.AddRange(new GridColumn[]
            {
                ArrivalTimeColumn,
                CreateColumn("IdEventDate", LogDataTable.EventTimeColumnName, 1),
                CreateColumn("IdDevice", LogDataTable.DeviceColumnName, 2),
                SeverityColumn,
                CreateColumn("IdCategory", LogDataTable.CategoryColumnName, 4),
                CreateColumn("IdMessage", LogDataTable.MessageColumnName, 5)
            });
            GridView.GridControl = GridControl;
            GridControl.MainView = GridView;
            GridControl.ViewCollection.Add(GridView);
            GridControl.Dock = DockStyle.Fill;

            ProgressPanel = new ProgressPanel();
            ProgressPanel.Visible = false;

            StatusStrip statusStrip = new StatusStrip();
            ProgressBar = new ToolStripProgressBar();
            ProgressBar.Style = ProgressBarStyle.Marquee;
            ProgressLabel = new ToolStripStatusLabel();
            statusStrip.Items.AddRange(new ToolStripItem[] { ProgressBar, ProgressLabel });

            SaveFileDialog = new SaveFileDialog();
            SaveFileDialog.Filter = "XML (*.xml)|*.xml|Text (*.txt)|*.txt";

            SuspendLayout();
            Controls.Add(ProgressPanel);
            Controls.Add(GridControl);
            Controls.Add(filterPanel);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            ProgressPanel.BringToFront();
            ClientSize = new Size(900, 600);
            Text = "IdLogViewer";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
