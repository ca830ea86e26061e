namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DeviceDiagnosticPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Teltetia.Gui.Controls.DevicePanels.DeviceDiagnosticPanel));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.saveButton = new System.Windows.Forms.Button();
			this.recordingGroupBox = new System.Windows.Forms.GroupBox();
			this.creationDateTimeLabel = new System.Windows.Forms.Label();
			this.pauseButton = new System.Windows.Forms.Button();
			this.recordingImageList = new System.Windows.Forms.ImageList(this.components);
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.secondLabel = new System.Windows.Forms.Label();
			this.recordingTimeDisplayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.recordingDisplayTimeLabel = new System.Windows.Forms.Label();
			this.browseFileButton = new System.Windows.Forms.Button();
			this.recordingButton = new System.Windows.Forms.Button();
			this.diagnosticChartSeriesControl = new Teltetia.Gui.Controls.DiagnosticChartSeriesControl();
			this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.inputOutputLevelTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.inuptOutputLevelDiagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
			this.d2TabPage = new DevExpress.XtraTab.XtraTabPage();
			this.d2DiagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
			this.thermalTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.tempDiagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
			this.powerTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.powerDiagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
			this.abletecTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.abletecDiagnosticChartControl = new Teltetia.Gui.Controls.DiagnosticChartControl();
			this.testHandleTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.diagnosticRemoteHandle4Control = new Teltetia.Gui.Controls.DiagnosticRemoteHandleControl();
			this.diagnosticRemoteHandle3Control = new Teltetia.Gui.Controls.DiagnosticRemoteHandleControl();
			this.diagnosticRemoteHandle2Control = new Teltetia.Gui.Controls.DiagnosticRemoteHandleControl();
			this.diagnosticRemoteHandle1Control = new Teltetia.Gui.Controls.DiagnosticRemoteHandleControl();
			this.testHandleHistoryGroupBox = new System.Windows.Forms.GroupBox();
			this.testHandlesHistoryListBox = new System.Windows.Forms.ListBox();
			this.remoteHandleHistoryContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyTo1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyTo2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyTo3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyTo4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.loadingDataFileBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.recordingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordingTimeDisplayNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
			this.xtraTabControl.SuspendLayout();
			this.inputOutputLevelTabPage.SuspendLayout();
			this.d2TabPage.SuspendLayout();
			this.thermalTabPage.SuspendLayout();
			this.powerTabPage.SuspendLayout();
			this.abletecTabPage.SuspendLayout();
			this.testHandleTabPage.SuspendLayout();
			this.testHandleHistoryGroupBox.SuspendLayout();
			this.remoteHandleHistoryContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.saveButton);
			this.splitContainer1.Panel1.Controls.Add(this.recordingGroupBox);
			this.splitContainer1.Panel1.Controls.Add(this.diagnosticChartSeriesControl);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.xtraTabControl);
			this.splitContainer1.Size = new System.Drawing.Size(817, 574);
			this.splitContainer1.SplitterDistance = 180;
			this.splitContainer1.TabIndex = 0;
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(96, 546);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 12;
			this.saveButton.Text = "IdSave";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.OnSaveButtonClick);
			// 
			// recordingGroupBox
			// 
			this.recordingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.recordingGroupBox.Controls.Add(this.creationDateTimeLabel);
			this.recordingGroupBox.Controls.Add(this.pauseButton);
			this.recordingGroupBox.Controls.Add(this.fileNameLabel);
			this.recordingGroupBox.Controls.Add(this.secondLabel);
			this.recordingGroupBox.Controls.Add(this.recordingTimeDisplayNumericUpDown);
			this.recordingGroupBox.Controls.Add(this.recordingDisplayTimeLabel);
			this.recordingGroupBox.Controls.Add(this.browseFileButton);
			this.recordingGroupBox.Controls.Add(this.recordingButton);
			this.recordingGroupBox.Location = new System.Drawing.Point(0, 340);
			this.recordingGroupBox.Name = "recordingGroupBox";
			this.recordingGroupBox.Size = new System.Drawing.Size(177, 133);
			this.recordingGroupBox.TabIndex = 11;
			this.recordingGroupBox.TabStop = false;
			this.recordingGroupBox.Text = "Analyse";
			// 
			// creationDateTimeLabel
			// 
			this.creationDateTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.creationDateTimeLabel.Location = new System.Drawing.Point(9, 16);
			this.creationDateTimeLabel.Name = "creationDateTimeLabel";
			this.creationDateTimeLabel.Size = new System.Drawing.Size(162, 19);
			this.creationDateTimeLabel.TabIndex = 9;
			// 
			// pauseButton
			// 
			this.pauseButton.ImageIndex = 2;
			this.pauseButton.ImageList = this.recordingImageList;
			this.pauseButton.Location = new System.Drawing.Point(85, 85);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size(40, 40);
			this.pauseButton.TabIndex = 8;
			this.pauseButton.UseVisualStyleBackColor = true;
			this.pauseButton.Click += new System.EventHandler(this.OnRecordButtonsClicked);
			// 
			// recordingImageList
			// 
			this.recordingImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("recordingImageList.ImageStream")));
			this.recordingImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.recordingImageList.Images.SetKeyName(0, "record.ico");
			this.recordingImageList.Images.SetKeyName(1, "stopRecord.ico");
			this.recordingImageList.Images.SetKeyName(2, "pause.ico");
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.fileNameLabel.Location = new System.Drawing.Point(9, 37);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(162, 20);
			this.fileNameLabel.TabIndex = 7;
			this.fileNameLabel.Click += new System.EventHandler(this.OnFileLabelClick);
			// 
			// secondLabel
			// 
			this.secondLabel.AutoSize = true;
			this.secondLabel.Location = new System.Drawing.Point(137, 64);
			this.secondLabel.Name = "secondLabel";
			this.secondLabel.Size = new System.Drawing.Size(12, 13);
			this.secondLabel.TabIndex = 6;
			this.secondLabel.Text = "s";
			// 
			// recordingTimeDisplayNumericUpDown
			// 
			this.recordingTimeDisplayNumericUpDown.Location = new System.Drawing.Point(76, 60);
			this.recordingTimeDisplayNumericUpDown.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.recordingTimeDisplayNumericUpDown.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.recordingTimeDisplayNumericUpDown.Name = "recordingTimeDisplayNumericUpDown";
			this.recordingTimeDisplayNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.recordingTimeDisplayNumericUpDown.TabIndex = 5;
			this.recordingTimeDisplayNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.recordingTimeDisplayNumericUpDown.ValueChanged += new System.EventHandler(this.OnDisplayTimeChanged);
			// 
			// recordingDisplayTimeLabel
			// 
			this.recordingDisplayTimeLabel.AutoSize = true;
			this.recordingDisplayTimeLabel.Location = new System.Drawing.Point(9, 64);
			this.recordingDisplayTimeLabel.Name = "recordingDisplayTimeLabel";
			this.recordingDisplayTimeLabel.Size = new System.Drawing.Size(64, 13);
			this.recordingDisplayTimeLabel.TabIndex = 4;
			this.recordingDisplayTimeLabel.Text = "display time:";
			// 
			// browseFileButton
			// 
			this.browseFileButton.Location = new System.Drawing.Point(9, 98);
			this.browseFileButton.Name = "browseFileButton";
			this.browseFileButton.Size = new System.Drawing.Size(70, 27);
			this.browseFileButton.TabIndex = 2;
			this.browseFileButton.Text = "IdBrowse";
			this.browseFileButton.UseVisualStyleBackColor = true;
			this.browseFileButton.Click += new System.EventHandler(this.OnBrowseFileClick);
			// 
			// recordingButton
			// 
			this.recordingButton.ImageIndex = 0;
			this.recordingButton.ImageList = this.recordingImageList;
			this.recordingButton.Location = new System.Drawing.Point(131, 85);
			this.recordingButton.Name = "recordingButton";
			this.recordingButton.Size = new System.Drawing.Size(40, 40);
			this.recordingButton.TabIndex = 0;
			this.recordingButton.UseVisualStyleBackColor = true;
			this.recordingButton.Click += new System.EventHandler(this.OnRecordButtonsClicked);
			// 
			// diagnosticChartSeriesControl
			// 
			this.diagnosticChartSeriesControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.diagnosticChartSeriesControl.Location = new System.Drawing.Point(0, 0);
			this.diagnosticChartSeriesControl.Name = "diagnosticChartSeriesControl";
			this.diagnosticChartSeriesControl.Size = new System.Drawing.Size(177, 334);
			this.diagnosticChartSeriesControl.TabIndex = 10;
			// 
			// xtraTabControl
			// 
			this.xtraTabControl.Appearance.BackColor = System.Drawing.Color.White;
			this.xtraTabControl.Appearance.Options.UseBackColor = true;
			this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
			this.xtraTabControl.Name = "xtraTabControl";
			this.xtraTabControl.SelectedTabPage = this.inputOutputLevelTabPage;
			this.xtraTabControl.Size = new System.Drawing.Size(633, 574);
			this.xtraTabControl.TabIndex = 0;
			this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.inputOutputLevelTabPage,
            this.d2TabPage,
            this.thermalTabPage,
            this.powerTabPage,
            this.abletecTabPage,
            this.testHandleTabPage});
			this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnSelectedPageChanged);
			// 
			// inputOutputLevelTabPage
			// 
			this.inputOutputLevelTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.White;
			this.inputOutputLevelTabPage.Appearance.PageClient.Options.UseBackColor = true;
			this.inputOutputLevelTabPage.Controls.Add(this.inuptOutputLevelDiagnosticChartControl);
			this.inputOutputLevelTabPage.Name = "inputOutputLevelTabPage";
			this.inputOutputLevelTabPage.Size = new System.Drawing.Size(627, 546);
			this.inputOutputLevelTabPage.Text = "I/O Levels";
			// 
			// inuptOutputLevelDiagnosticChartControl
			// 
			this.inuptOutputLevelDiagnosticChartControl.AllowDrop = true;
			this.inuptOutputLevelDiagnosticChartControl.ChartDiagnosticTypes = new Teltetia.Devices.DiagnosticType[0];
			this.inuptOutputLevelDiagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inuptOutputLevelDiagnosticChartControl.Location = new System.Drawing.Point(0, 0);
			this.inuptOutputLevelDiagnosticChartControl.Name = "inuptOutputLevelDiagnosticChartControl";
			this.inuptOutputLevelDiagnosticChartControl.Size = new System.Drawing.Size(627, 546);
			this.inuptOutputLevelDiagnosticChartControl.TabIndex = 0;
			this.inuptOutputLevelDiagnosticChartControl.TimeScollEnabled = true;
			this.inuptOutputLevelDiagnosticChartControl.TimeScrollMaxPos = 0;
			this.inuptOutputLevelDiagnosticChartControl.TimeScrollPos = 0;
			// 
			// d2TabPage
			// 
			this.d2TabPage.Controls.Add(this.d2DiagnosticChartControl);
			this.d2TabPage.Name = "d2TabPage";
			this.d2TabPage.Size = new System.Drawing.Size(627, 546);
			this.d2TabPage.Text = "Protection";
			// 
			// d2DiagnosticChartControl
			// 
			this.d2DiagnosticChartControl.AllowDrop = true;
			this.d2DiagnosticChartControl.ChartDiagnosticTypes = new Teltetia.Devices.DiagnosticType[0];
			this.d2DiagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.d2DiagnosticChartControl.Location = new System.Drawing.Point(0, 0);
			this.d2DiagnosticChartControl.Name = "d2DiagnosticChartControl";
			this.d2DiagnosticChartControl.Size = new System.Drawing.Size(627, 546);
			this.d2DiagnosticChartControl.TabIndex = 1;
			this.d2DiagnosticChartControl.TimeScollEnabled = true;
			this.d2DiagnosticChartControl.TimeScrollMaxPos = 0;
			this.d2DiagnosticChartControl.TimeScrollPos = 0;
			// 
			// thermalTabPage
			// 
			this.thermalTabPage.Controls.Add(this.tempDiagnosticChartControl);
			this.thermalTabPage.Name = "thermalTabPage";
			this.thermalTabPage.Size = new System.Drawing.Size(627, 546);
			this.thermalTabPage.Text = "Thermal";
			// 
			// tempDiagnosticChartControl
			// 
			this.tempDiagnosticChartControl.AllowDrop = true;
			this.tempDiagnosticChartControl.ChartDiagnosticTypes = new Teltetia.Devices.DiagnosticType[0];
			this.tempDiagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tempDiagnosticChartControl.Location = new System.Drawing.Point(0, 0);
			this.tempDiagnosticChartControl.Name = "tempDiagnosticChartControl";
			this.tempDiagnosticChartControl.Size = new System.Drawing.Size(627, 546);
			this.tempDiagnosticChartControl.TabIndex = 1;
			this.tempDiagnosticChartControl.TimeScollEnabled = true;
			this.tempDiagnosticChartControl.TimeScrollMaxPos = 0;
			this.tempDiagnosticChartControl.TimeScrollPos = 0;
			// 
			// powerTabPage
			// 
			this.powerTabPage.Controls.Add(this.powerDiagnosticChartControl);
			this.powerTabPage.Name = "powerTabPage";
			this.powerTabPage.Size = new System.Drawing.Size(627, 546);
			this.powerTabPage.Text = "Power";
			// 
			// powerDiagnosticChartControl
			// 
			this.powerDiagnosticChartControl.AllowDrop = true;
			this.powerDiagnosticChartControl.ChartDiagnosticTypes = new Teltetia.Devices.DiagnosticType[0];
			this.powerDiagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.powerDiagnosticChartControl.Location = new System.Drawing.Point(0, 0);
			this.powerDiagnosticChartControl.Name = "powerDiagnosticChartControl";
			this.powerDiagnosticChartControl.Size = new System.Drawing.Size(627, 546);
			this.powerDiagnosticChartControl.TabIndex = 2;
			this.powerDiagnosticChartControl.TimeScollEnabled = true;
			this.powerDiagnosticChartControl.TimeScrollMaxPos = 0;
			this.powerDiagnosticChartControl.TimeScrollPos = 0;
			// 
			// abletecTabPage
			// 
			this.abletecTabPage.Controls.Add(this.abletecDiagnosticChartControl);
			this.abletecTabPage.Name = "abletecTabPage";
			this.abletecTabPage.Size = new System.Drawing.Size(627, 546);
			this.abletecTabPage.Text = "Abletec";
			// 
			// abletecDiagnosticChartControl
			// 
			this.abletecDiagnosticChartControl.AllowDrop = true;
			this.abletecDiagnosticChartControl.ChartDiagnosticTypes = new Teltetia.Devices.DiagnosticType[0];
			this.abletecDiagnosticChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.abletecDiagnosticChartControl.Location = new System.Drawing.Point(0, 0);
			this.abletecDiagnosticChartControl.Name = "abletecDiagnosticChartControl";
			this.abletecDiagnosticChartControl.Size = new System.Drawing.Size(627, 546);
			this.abletecDiagnosticChartControl.TabIndex = 1;
			this.abletecDiagnosticChartControl.TimeScollEnabled = true;
			this.abletecDiagnosticChartControl.TimeScrollMaxPos = 0;
			this.abletecDiagnosticChartControl.TimeScrollPos = 0;
			// 
			// testHandleTabPage
			// 
			this.testHandleTabPage.Controls.Add(this.diagnosticRemoteHandle4Control);
			this.testHandleTabPage.Controls.Add(this.diagnosticRemoteHandle3Control);
			this.testHandleTabPage.Controls.Add(this.diagnosticRemoteHandle2Control);
			this.testHandleTabPage.Controls.Add(this.diagnosticRemoteHandle1Control);
			this.testHandleTabPage.Controls.Add(this.testHandleHistoryGroupBox);
			this.testHandleTabPage.Name = "testHandleTabPage";
			this.testHandleTabPage.Size = new System.Drawing.Size(627, 546);
			this.testHandleTabPage.Text = "Test Handle";
			// 
			// diagnosticRemoteHandle4Control
			// 
			this.diagnosticRemoteHandle4Control.Location = new System.Drawing.Point(3, 273);
			this.diagnosticRemoteHandle4Control.Name = "diagnosticRemoteHandle4Control";
			this.diagnosticRemoteHandle4Control.Size = new System.Drawing.Size(287, 83);
			this.diagnosticRemoteHandle4Control.TabIndex = 31;
			this.diagnosticRemoteHandle4Control.Clicked += new System.EventHandler<Teltetia.Gui.Controls.DiagnosticRemoteHandleEventArg>(this.OnTestRemoteHandleClicked);
			// 
			// diagnosticRemoteHandle3Control
			// 
			this.diagnosticRemoteHandle3Control.Location = new System.Drawing.Point(3, 184);
			this.diagnosticRemoteHandle3Control.Name = "diagnosticRemoteHandle3Control";
			this.diagnosticRemoteHandle3Control.Size = new System.Drawing.Size(287, 83);
			this.diagnosticRemoteHandle3Control.TabIndex = 30;
			this.diagnosticRemoteHandle3Control.Clicked += new System.EventHandler<Teltetia.Gui.Controls.DiagnosticRemoteHandleEventArg>(this.OnTestRemoteHandleClicked);
			// 
			// diagnosticRemoteHandle2Control
			// 
			this.diagnosticRemoteHandle2Control.Location = new System.Drawing.Point(3, 95);
			this.diagnosticRemoteHandle2Control.Name = "diagnosticRemoteHandle2Control";
			this.diagnosticRemoteHandle2Control.Size = new System.Drawing.Size(287, 83);
			this.diagnosticRemoteHandle2Control.TabIndex = 29;
			this.diagnosticRemoteHandle2Control.Clicked += new System.EventHandler<Teltetia.Gui.Controls.DiagnosticRemoteHandleEventArg>(this.OnTestRemoteHandleClicked);
			// 
			// diagnosticRemoteHandle1Control
			// 
			this.diagnosticRemoteHandle1Control.Location = new System.Drawing.Point(3, 6);
			this.diagnosticRemoteHandle1Control.Name = "diagnosticRemoteHandle1Control";
			this.diagnosticRemoteHandle1Control.Size = new System.Drawing.Size(287, 83);
			this.diagnosticRemoteHandle1Control.TabIndex = 28;
			this.diagnosticRemoteHandle1Control.Clicked += new System.EventHandler<Teltetia.Gui.Controls.DiagnosticRemoteHandleEventArg>(this.OnTestRemoteHandleClicked);
			// 
			// testHandleHistoryGroupBox
			// 
			this.testHandleHistoryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.testHandleHistoryGroupBox.Controls.Add(this.testHandlesHistoryListBox);
			this.testHandleHistoryGroupBox.Location = new System.Drawing.Point(296, 6);
			this.testHandleHistoryGroupBox.Name = "testHandleHistoryGroupBox";
			this.testHandleHistoryGroupBox.Size = new System.Drawing.Size(348, 537);
			this.testHandleHistoryGroupBox.TabIndex = 27;
			this.testHandleHistoryGroupBox.TabStop = false;
			this.testHandleHistoryGroupBox.Text = "IdHistory";
			// 
			// testHandlesHistoryListBox
			// 
			this.testHandlesHistoryListBox.ContextMenuStrip = this.remoteHandleHistoryContextMenuStrip;
			this.testHandlesHistoryListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testHandlesHistoryListBox.FormattingEnabled = true;
			this.testHandlesHistoryListBox.Location = new System.Drawing.Point(3, 16);
			this.testHandlesHistoryListBox.Name = "testHandlesHistoryListBox";
			this.testHandlesHistoryListBox.Size = new System.Drawing.Size(342, 518);
			this.testHandlesHistoryListBox.TabIndex = 0;
			// 
			// remoteHandleHistoryContextMenuStrip
			// 
			this.remoteHandleHistoryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyTo1ToolStripMenuItem,
            this.copyTo2ToolStripMenuItem,
            this.copyTo3ToolStripMenuItem,
            this.copyTo4ToolStripMenuItem});
			this.remoteHandleHistoryContextMenuStrip.Name = "remoteHandleHistoryContextMenuStrip";
			this.remoteHandleHistoryContextMenuStrip.Size = new System.Drawing.Size(126, 92);
			// 
			// copyTo1ToolStripMenuItem
			// 
			this.copyTo1ToolStripMenuItem.Name = "copyTo1ToolStripMenuItem";
			this.copyTo1ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.copyTo1ToolStripMenuItem.Text = "Copy to 1";
			this.copyTo1ToolStripMenuItem.Click += new System.EventHandler(this.OnContextMenuRemoteHistoryClicked);
			// 
			// copyTo2ToolStripMenuItem
			// 
			this.copyTo2ToolStripMenuItem.Name = "copyTo2ToolStripMenuItem";
			this.copyTo2ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.copyTo2ToolStripMenuItem.Text = "Copy to 2";
			this.copyTo2ToolStripMenuItem.Click += new System.EventHandler(this.OnContextMenuRemoteHistoryClicked);
			// 
			// copyTo3ToolStripMenuItem
			// 
			this.copyTo3ToolStripMenuItem.Name = "copyTo3ToolStripMenuItem";
			this.copyTo3ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.copyTo3ToolStripMenuItem.Text = "Copy to 3";
			this.copyTo3ToolStripMenuItem.Click += new System.EventHandler(this.OnContextMenuRemoteHistoryClicked);
			// 
			// copyTo4ToolStripMenuItem
			// 
			this.copyTo4ToolStripMenuItem.Name = "copyTo4ToolStripMenuItem";
			this.copyTo4ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.copyTo4ToolStripMenuItem.Text = "Copy to 4";
			this.copyTo4ToolStripMenuItem.Click += new System.EventHandler(this.OnContextMenuRemoteHistoryClicked);
			// 
			// progressPanel
			// 
			this.progressPanel.Appearance.BackColor = System.Drawing.Color.White;
			this.progressPanel.Appearance.Options.UseBackColor = true;
			this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			this.progressPanel.AppearanceCaption.Options.UseFont = true;
			this.progressPanel.AppearanceDescription.Options.UseFont = true;
			this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.progressPanel.CaptionToDescriptionDistance = 5;
			this.progressPanel.ImageHorzOffset = 8;
			this.progressPanel.Location = new System.Drawing.Point(363, 253);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.Size = new System.Drawing.Size(267, 66);
			this.progressPanel.TabIndex = 16;
			this.progressPanel.Text = "progressPanel1";
			// 
			// loadingDataFileBackgroundWorker
			// 
			this.loadingDataFileBackgroundWorker.WorkerReportsProgress = true;
			this.loadingDataFileBackgroundWorker.WorkerSupportsCancellation = true;
			this.loadingDataFileBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnLoadingDataFileFromBackgroundWorker);
			this.loadingDataFileBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnLoadingFileProgressChanged);
			this.loadingDataFileBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadingDataFileComplete);
			// 
			// DeviceDiagnosticPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progressPanel);
			this.Controls.Add(this.splitContainer1);
			this.Name = "DeviceDiagnosticPanel";
			this.Size = new System.Drawing.Size(817, 574);
			this.Load += new System.EventHandler(this.OnLoad);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.recordingGroupBox.ResumeLayout(false);
			this.recordingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordingTimeDisplayNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
			this.xtraTabControl.ResumeLayout(false);
			this.inputOutputLevelTabPage.ResumeLayout(false);
			this.d2TabPage.ResumeLayout(false);
			this.thermalTabPage.ResumeLayout(false);
			this.powerTabPage.ResumeLayout(false);
			this.abletecTabPage.ResumeLayout(false);
			this.testHandleTabPage.ResumeLayout(false);
			this.testHandleHistoryGroupBox.ResumeLayout(false);
			this.remoteHandleHistoryContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox recordingGroupBox;
        private System.Windows.Forms.Button browseFileButton;
        private System.Windows.Forms.Button recordingButton;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.NumericUpDown recordingTimeDisplayNumericUpDown;
        private System.Windows.Forms.Label recordingDisplayTimeLabel;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.ImageList recordingImageList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button saveButton;
        private DiagnosticChartSeriesControl diagnosticChartSeriesControl;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage inputOutputLevelTabPage;
        private DevExpress.XtraTab.XtraTabPage d2TabPage;
        private DiagnosticChartControl d2DiagnosticChartControl;
        private DiagnosticChartControl inuptOutputLevelDiagnosticChartControl;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraTab.XtraTabPage thermalTabPage;
        private DiagnosticChartControl tempDiagnosticChartControl;
        private DevExpress.XtraTab.XtraTabPage powerTabPage;
        private DiagnosticChartControl powerDiagnosticChartControl;
        private DevExpress.XtraTab.XtraTabPage abletecTabPage;
        private DiagnosticChartControl abletecDiagnosticChartControl;
        private DevExpress.XtraTab.XtraTabPage testHandleTabPage;
        private System.Windows.Forms.GroupBox testHandleHistoryGroupBox;
        private System.Windows.Forms.ListBox testHandlesHistoryListBox;
        private DiagnosticRemoteHandleControl diagnosticRemoteHandle4Control;
        private DiagnosticRemoteHandleControl diagnosticRemoteHandle3Control;
        private DiagnosticRemoteHandleControl diagnosticRemoteHandle2Control;
        private DiagnosticRemoteHandleControl diagnosticRemoteHandle1Control;
        private System.Windows.Forms.ContextMenuStrip remoteHandleHistoryContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyTo1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTo2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTo3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTo4ToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker loadingDataFileBackgroundWorker;
        private System.Windows.Forms.Label creationDateTimeLabel;
    }
}
