/*
 * Hosts up to four DiagnosticChart panels stacked in the rows of a one-column TableLayoutPanel,
 * above a time scroll bar. It keeps three maps in step: diagnostic type to chart, chart to
 * visibility flag, and chart to series types. AddChart, RemoveChart, MoveChart and the
 * ChartDiagnosticTypes setter change which chart holds which type and where it sits, and they
 * share row heights out as equal percentages. Data is pulled: AddChart raises RequireData and
 * passes what the handler fills in to ShowData. Scrolling raises RequireTimeFromIndex to label a
 * tooltip, and raises TimeScrollChanged when the scroll ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Devices;
using DevExpress.XtraCharts;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Carries a chart's diagnostic type to a RequireData handler, which fills Data with one point
    /// list per channel. Data stays null if no handler sets it, and AddChart then draws nothing.
    /// </summary>
    public class RequireDataEventArg : EventArgs
    {
        public RequireDataEventArg( DiagnosticType dataType )
        {
            this.dataType = dataType;
        }

        public List<List<DataPoint>> Data
        {
            get { return data; }
            set { data = value; }
        }

        public DiagnosticType DataType
        {
            get { return dataType; }
        }

        List<List<DataPoint>> data;
        DiagnosticType dataType;
    }

    /// <summary>
    /// Carries a scroll position to a RequireTimeFromIndex handler, which sets Seconds. If the
    /// handler leaves Seconds alone it stays 0, and the tooltip shows "0s".
    /// </summary>
    public class RequireTimeFromIndexEventArg : EventArgs
    {
        public RequireTimeFromIndexEventArg( int index )
        {
            this.index = index;
        }

        public Single Seconds
        {
            get { return seconds; }
            set { seconds = value; }
        }

        public Int32 Index
        {
            get { return index; }
        }

        Single seconds;
        Int32 index;
    }

    public class DiagnosticChartControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised with the new scroll position only on EndScroll, so a drag raises it once rather
        /// than on every step.
        /// </summary>
        public event EventHandler<Int32> TimeScrollChanged;
        public event EventHandler<RequireDataEventArg> RequireData;
        public event EventHandler<RequireTimeFromIndexEventArg> RequireTimeFromIndex;

        /// <summary>
        /// The charts list is built in designer row order, so at start index i is row i, and every
        /// chart is flagged hidden. diagnosticTypeToChartMap starts empty, so no type is included
        /// until AddChart or ChartDiagnosticTypes assigns one.
        /// </summary>
        public DiagnosticChartControl()
        {
            InitializeComponent();
            
            charts = new List<DiagnosticChart>();

            charts.Add( diagnosticChart1 );
            charts.Add( diagnosticChart2 );
            charts.Add( diagnosticChart3 );
            charts.Add( diagnosticChart4 );

            chartToSeriesDiagnosticTypeMap = new Dictionary<DiagnosticChart, DiagnosticType[]>();
            chartTypeVisibleMap = new Dictionary<DiagnosticChart, Boolean>();
            foreach( DiagnosticChart chart in charts)
            {
                chartTypeVisibleMap.Add( chart, false );
                chart.ChartControl.CacheToMemory = false;
            }

            diagnosticTypeToChartMap = new Dictionary<DiagnosticType,DiagnosticChart>();
        }

        /// <summary>
        /// Channel numbers are 1-based: series i is shown only when visibleChannels contains i + 1.
        /// For example, [1, 3] shows series 0 and 2 and hides the rest. Charts whose
        /// IsChassisBasedType is true are left as they are.
        /// </summary>
        public void ShowChannels( List<Int32> visibleChannels )
        {
            foreach( DiagnosticChart chart in charts)
            {
                if( !chart.IsChassisBasedType )
                {
                    for( Int32 i = 0; i < chart.ChartControl.Series.Count; i++ )
                    {
                        chart.ChartControl.Series[ i ].Visible = visibleChannels.Contains( ( i + 1 ) );
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a source type only while fewer than four types are mapped and the type is not
        /// mapped yet; otherwise it returns null and nothing changes. The new type takes
        /// charts[count], the entry just past the types already mapped. The return value is
        /// MoveChart's row order after moving the new chart to the destination type.
        /// </summary>
        public List<DiagnosticType> AddChart( DiagnosticType sourceChartType, DiagnosticType destinationChartType )
        {
            // Map from incoming DiagnosticType to a chart holder and send to appropriate chart
            if( diagnosticTypeToChartMap.Keys.Count < 4 && !diagnosticTypeToChartMap.ContainsKey( sourceChartType ) )
            {
                this.tableLayoutPanel.SuspendLayout();

                // Make room for it with new heights spread out evenly
                float height = (float)(100.0f / ( diagnosticTypeToChartMap.Keys.Count + 1 ));
                // With two types mapped, height is 100 / 3 ≈ 33.3. The loop sets rows 0 and 1 and
                // leaves index at 2 for the new chart.
                Int32 index = 0;
                for( ; index < diagnosticTypeToChartMap.Keys.Count; index++ )
                {
                    this.tableLayoutPanel.RowStyles[ index ].Height = height;
                }

                // Add to map and show
                diagnosticTypeToChartMap.Add( sourceChartType, charts[index] );
                this.tableLayoutPanel.RowStyles[ index ].Height = height;
                charts[ index ].Visible = true;

                // Set the chart type and internal seriesTypes
                charts[ index ].SetChartAndSeriesType( sourceChartType, maxChannels );

                // The supplied data is drawn over the last start/stop range given to ShowData, so
                // a new chart matches the range already shown. While both are still 0, that is
                // each list's full length.
                if( RequireData != null )
                {
                    RequireDataEventArg dataArg = new RequireDataEventArg( sourceChartType );
                    RequireData( this, dataArg );

                    List<List<DataPoint>> data = dataArg.Data;
                    if( data != null )
                    {
                        ShowData( sourceChartType, ref data, this.startDataIndex, this.stopDataIndex );
                    }
                }

                // Flagging the chart as shown makes ShowData(type, bool) and the
                // ChartDiagnosticTypes getter count it.
                this.chartTypeVisibleMap[ charts[ index ] ] = true;
                this.tableLayoutPanel.Visible = true;

                this.tableLayoutPanel.ResumeLayout();

                // Show them moved
                return MoveChart( sourceChartType, destinationChartType );
            }

            return null;
        }

        /// <summary>
        /// Returns null for a type that is not mapped. Otherwise it hides the type's chart, resets
        /// it, drops its series types and shown flag, and moves it to the end of charts. It then
        /// removes the mapping and lays every chart out again by list index.
        /// </summary>
        public List<DiagnosticType> RemoveChart( DiagnosticType chartType )
        {
            if( diagnosticTypeToChartMap.ContainsKey( chartType ) )
            {
                this.tableLayoutPanel.SuspendLayout();

                // Get the placeholder number
                float height = 100.0f;
                // The 100 percent is split among the charts left after removal. With 3 mapped,
                // each remaining row gets 100 / 2 = 50; with 1 or 2 mapped, 100 is kept.
                if( diagnosticTypeToChartMap.Keys.Count > 2 )
                {
                    height = (float)(100.0 / ( diagnosticTypeToChartMap.Keys.Count - 1 ));
                }

                for( Int32 i = 0; i < diagnosticTypeToChartMap.Keys.Count; i++ )
                {
                    DiagnosticType iterType = diagnosticTypeToChartMap.Keys.ElementAt( i );

                    if( iterType == chartType )
                    {
                        diagnosticTypeToChartMap[ iterType ].Visible = false;
                        diagnosticTypeToChartMap[ iterType ].SetChartAndSeriesType( 0, maxChannels );
                        chartToSeriesDiagnosticTypeMap.Remove( diagnosticTypeToChartMap[ iterType ] );
                        chartTypeVisibleMap[ diagnosticTypeToChartMap[ iterType ] ] = false;

                        // Move the chart to the back of the list
                        charts.Remove( diagnosticTypeToChartMap[ iterType ] );
                        // Inserting at charts.Count appends, so the freed chart becomes the last
                        // row and the others keep their relative order.
                        charts.Insert( charts.Count, diagnosticTypeToChartMap[ iterType ] );
                        break;
                    }
                }

                diagnosticTypeToChartMap.Remove( chartType );

                // Move back all the other charts and set their heights
                for( Int32 i = 0; i < charts.Count; i++ )
                {
                    TableLayoutPanelCellPosition pos = new TableLayoutPanelCellPosition( 0, i );
                    this.tableLayoutPanel.SetCellPosition( charts[ i ], pos );

                    // Rows whose chart type is None get zero height, so only typed charts share
                    // the space.
                    if( charts[ i ].DiagnosticChartType != DiagnosticType.None )
                    {
                        this.tableLayoutPanel.RowStyles[ i ].Height = height;
                    }
                    else
                    {
                        this.tableLayoutPanel.RowStyles[ i ].Height = 0.0f;
                    }
                }

                this.tableLayoutPanel.ResumeLayout();

                // The returned order covers every chart in row order, including those with no
                // type.
                List<DiagnosticType> retList = new List<DiagnosticType>();
                for( Int32 i = 0; i < charts.Count; i++ )
                {
                    retList.Add( charts[ i ].DiagnosticChartType );
                }

                return retList;
            }

            return null;
        }

        /// <summary>
        /// Swaps by type: chart1 is taken out and put at the destination index, then every chart is
        /// given its list index as its row. Unknown or equal types leave the order as it is, but
        /// the current order is still returned.
        /// </summary>
        public List<DiagnosticType> MoveChart( DiagnosticType sourceChartType, DiagnosticType destinationChartType )
        {
            // Find the indices of the type
            Int32 sourceFoundIndex = -1;
            Int32 destinationFoundIndex = -1;

            // If several charts share a type, the last match wins for each index.
            for( Int32 i = 0; i < charts.Count; i++ )
            {
                if( sourceChartType == charts[ i ].DiagnosticChartType )
                {
                    sourceFoundIndex = i;
                }

                if( destinationChartType == charts[ i ].DiagnosticChartType )
                {
                    destinationFoundIndex = i;
                }
            }

            // If both charts were found and differ
            if( sourceFoundIndex >= 0 && destinationFoundIndex >= 0 && sourceFoundIndex != destinationFoundIndex )
            {
                tableLayoutPanel.SuspendLayout();

                DiagnosticChart chart1 = charts[ sourceFoundIndex ];
                DiagnosticChart chart2 = charts[ destinationFoundIndex ];

                // For example, with order A B C D, moving A onto C removes A (B C D) and inserts
                // it at 2, giving B C A D. Moving D onto B gives A D B C.
                charts.Remove( chart1 );
                // When source comes before destination, removing chart1 first moves destination back by
                // one, so source ends up just after chart2.
                charts.Insert( destinationFoundIndex, chart1 );

                // Only cell positions change; row heights stay with their row index, so a moved
                // chart takes the height of its new row.
                for( Int32 i = 0; i < charts.Count; i++ )
                {
                    TableLayoutPanelCellPosition pos = new TableLayoutPanelCellPosition( 0, i );
                    this.tableLayoutPanel.SetCellPosition( charts[ i ], pos );
                }

                tableLayoutPanel.ResumeLayout();
            }

            List<DiagnosticType> retList = new List<DiagnosticType>();
            for( Int32 i = 0; i < charts.Count; i++ )
            {
                retList.Add( charts[ i ].DiagnosticChartType );
            }

            return retList;
        }

        public Boolean IsTypeIncluded( DiagnosticType type )
        {
            // The lookup uses the chart type that DiagnosticManager.GetChartType derives, so a
            // type counts as included when its chart type is mapped. IsTypeVisible and
            // ShowData(type, bool) look up the type exactly as given.
            return diagnosticTypeToChartMap.ContainsKey( DiagnosticManager.GetChartType( type ) );
        }

        public Int32 IncludedTypeCount()
        {
            return diagnosticTypeToChartMap.Keys.Count;
        }

        public Boolean IsTypeVisible( DiagnosticType type )
        {
            if( diagnosticTypeToChartMap.ContainsKey( type ) )
            {
                DiagnosticChart chart = diagnosticTypeToChartMap[ type ];
                return chartTypeVisibleMap[ chart ];
            }

            return false;
        }

        /// <summary>
        /// Sets one mapped chart's flag, then recounts the shown charts and gives each shown row
        /// 100 / count percent (three shown gives 33.3 each). Hidden rows get 0 and their charts
        /// are hidden. When no chart is shown, the whole panel hides. An unmapped type changes
        /// nothing.
        /// </summary>
        public void ShowData( DiagnosticType type, bool show )
        {
            if( diagnosticTypeToChartMap.ContainsKey( type ) )
            {
                DiagnosticChart chart = diagnosticTypeToChartMap[ type ];
                chartTypeVisibleMap[ chart ] = show;

                Int32 actualVisibles = 0;
                foreach( KeyValuePair<DiagnosticChart, bool> keyVal in chartTypeVisibleMap )
                {
                    if( keyVal.Value )
                    {
                        actualVisibles++;
                    }
                }

                this.tableLayoutPanel.SuspendLayout();
                if( actualVisibles > 0 )
                {
                    this.tableLayoutPanel.Visible = true;
                    float height = ( float )( 100.0 / actualVisibles );

                    for( Int32 i = 0; i < charts.Count; i++ )
                    {
                        if( chartTypeVisibleMap[ charts[ i ] ] )
                        {
                            this.tableLayoutPanel.RowStyles[ i ].Height = height;
                            this.charts[ i ].Visible = true;
                        }
                        else
                        {
                            this.tableLayoutPanel.RowStyles[ i ].Height = 0.0f;
                            this.charts[ i ].Visible = false;
                        }
                    }
                }
                else
                {
                    this.tableLayoutPanel.Visible = false;
                }
                this.tableLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Draws inner list i into the series for channel i + 1 of the chart mapped to the type's
        /// chart type.
        /// </summary>
        public void ShowData( DiagnosticType dataType, ref List<List<DataPoint>> datas, UInt32 startIndex, UInt32 stopIndex )
        {
            if( IsTypeIncluded( dataType ) )
            {
                DiagnosticChart chart = diagnosticTypeToChartMap[ DiagnosticManager.GetChartType( dataType ) ];

                for( Int32 i = 0; i < datas.Count; i++ )
                {
                    Series series = chart.GetSeries( dataType, ( i + 1 ) ); 
                    Int32 stopValue = datas[ i ].Count - 1;
                    // A stopIndex of 0 means each list runs to its last point (Count - 1). Any
                    // other value is used as the stop for every list.
                    if( stopIndex > 0 )
                    {
                        stopValue = ( Int32 )stopIndex;
                    }

                    List<DataPoint> seriesData = datas[ i ];
                    chart.SetData( series, ref seriesData, ( int )startIndex, stopValue ); 
                }

                // Remembered so that AddChart can draw later charts over the same range.
                this.startDataIndex = startIndex;
                this.stopDataIndex = stopIndex;

                chart.ChartControl.RefreshData();
            }
        }

        /// <summary>
        /// Names series i after seriesTypes[i], shows it, and records the array for the chart.
        /// Dictionary.Add throws if the chart already has an entry, so its entry must be removed
        /// first, as RemoveChart does.
        /// </summary>
        private void SetSeriesDiagnosticTypes( DiagnosticType chartType, DiagnosticType[] seriesTypes )
        {
            if( diagnosticTypeToChartMap.ContainsKey( chartType ) )
            {
                DiagnosticChart chart = diagnosticTypeToChartMap[ chartType ];
                chartToSeriesDiagnosticTypeMap.Add( chart, seriesTypes );

                for( Int32 i = 0; i < seriesTypes.Length; i++ )
                {
                    chart.ChartControl.Series[ i ].Name = DiagnosticManager.GetRecordTitleFromDiagnosticType( seriesTypes[i] );
                    chart.ChartControl.Series[ i ].Visible = true;
                }
            }
        }

        //-------------------------------------------------------------------
        // Event handling for the time scroll bar
        private void OnScroll( object sender, ScrollEventArgs e )
        {
            if( RequireTimeFromIndex != null )
            {
                // Every scroll step asks the owner for the time at the new position. It shows that
                // time in a tooltip for 500 ms; a handler that sets Seconds to 12.5 shows "12.5s".
                RequireTimeFromIndexEventArg evtArg = new RequireTimeFromIndexEventArg( e.NewValue );
                RequireTimeFromIndex( this, evtArg );

                this.toolTip.Show( string.Format( "{0}s", evtArg.Seconds ), this.hScrollBar, new Point( 0, 0 ), 500 );
            }

            if( e.Type == ScrollEventType.EndScroll && TimeScrollChanged != null )
            {
                TimeScrollChanged( this, e.NewValue );
            }
        }

        public Int32 TimeScrollPos 
        { 
            get { return hScrollBar.Value; }
            // The value must lie between the bar's Minimum and TimeScrollMaxPos, or the ScrollBar
            // throws. The designer sets Maximum to 0, so raise TimeScrollMaxPos first.
            set { hScrollBar.Value = value; }
        }

        public Int32 TimeScrollMaxPos
        {
            get { return hScrollBar.Maximum; }
            // With LargeChange at 1, the user can scroll all the way to this value, since the
            // reachable top is Maximum - LargeChange + 1.
            set { hScrollBar.Maximum = value; }
        }

        public Boolean TimeScollEnabled
        {
            get { return hScrollBar.Enabled; }
            set { hScrollBar.Enabled = value; }
        }

        public DiagnosticType[] ChartDiagnosticTypes
        {
            // Lists only the charts flagged as shown, in row order.
            get
            {
                List<DiagnosticType> types = new List<DiagnosticType>();

                foreach( DiagnosticChart chart in charts )
                {
                    if( chartTypeVisibleMap.ContainsKey( chart ) && chartTypeVisibleMap[ chart ] == true )
                    {
                        types.Add( chart.DiagnosticChartType );
                    }
                }

                return types.ToArray();
            }

            // Arrays longer than four are ignored. Otherwise the type map is rebuilt and value[i]
            // goes to charts[i] with 100 / Length percent (two types get 50 each). The remaining
            // rows are zeroed, hidden and flagged hidden. Each type must appear once, since a
            // repeat makes Add throw, and an empty array hides all four rows.
            set
            {
                if( value.Length <= 4 )
                {
                    float height = (float)( 100.0 / ( value.Length ) );
                    diagnosticTypeToChartMap.Clear();

                    Int32 i = 0;

                    this.tableLayoutPanel.SuspendLayout();
                    for( ; i < value.Length; i++ )
                    {
                        DiagnosticType type = value[ i ];

                        diagnosticTypeToChartMap.Add( type, charts[ i ] );

                        this.tableLayoutPanel.RowStyles[ i ].Height = height;
                        charts[ i ].Visible = true;
                        charts[ i ].SetChartAndSeriesType( type, maxChannels );

                        chartTypeVisibleMap[ charts[ i ] ] = true;
                    }

                    for( ; i < this.tableLayoutPanel.RowStyles.Count; i++ )
                    {
                        this.tableLayoutPanel.RowStyles[ i ].Height = 0.0f;
                        charts[ i ].Visible = false;

                        chartTypeVisibleMap[ charts[ i ] ] = false;
                    }

                    this.tableLayoutPanel.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Returns the same list the control reorders, not a copy.
        /// </summary>
        public List<DiagnosticChart> Charts
        {
            get { return charts; }
        }

        /// <summary>
        /// Passed to SetChartAndSeriesType whenever a chart is given a type, so set it before
        /// AddChart or ChartDiagnosticTypes; until then it is 0.
        /// </summary>
        public Int32 MaximumChannels
        {
            set { maxChannels = value; }
        }
        
        List<DiagnosticChart> charts;
        /// <summary>
        /// Holds at most four entries, each mapping a type to the chart that shows it.
        /// </summary>
        Dictionary<DiagnosticType, DiagnosticChart> diagnosticTypeToChartMap;
        Dictionary<DiagnosticChart, DiagnosticType[]> chartToSeriesDiagnosticTypeMap;
        /// <summary>
        /// Has an entry for each chart from the constructor on, so its indexer finds every chart in
        /// charts.
        /// </summary>
        Dictionary<DiagnosticChart, Boolean> chartTypeVisibleMap;
        Int32 maxChannels;
        /// <summary>
        /// The range last passed to ShowData. Both start at 0, which ShowData reads as the full
        /// list.
        /// </summary>
        UInt32 startDataIndex;
        UInt32 stopDataIndex;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Lays out four drop-enabled charts docked into four 25% rows, with a scroll bar below
        /// whose Maximum is 0, so scrolling has no range until TimeScrollMaxPos is raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.diagnosticChart1 = new DiagnosticChart();
            this.diagnosticChart2 = new DiagnosticChart();
            this.diagnosticChart3 = new DiagnosticChart();
            this.diagnosticChart4 = new DiagnosticChart();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel.Controls.Add( this.diagnosticChart1, 0, 0 );
            this.tableLayoutPanel.Controls.Add( this.diagnosticChart2, 0, 1 );
            this.tableLayoutPanel.Controls.Add( this.diagnosticChart3, 0, 2 );
            this.tableLayoutPanel.Controls.Add( this.diagnosticChart4, 0, 3 );
            this.tableLayoutPanel.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanel.Size = new System.Drawing.Size( 776, 446 );
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // diagnosticChart1
            // 
            this.diagnosticChart1.AllowDrop = true;
            this.diagnosticChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticChart1.Location = new System.Drawing.Point( 3, 3 );
            this.diagnosticChart1.Name = "diagnosticChart1";
            this.diagnosticChart1.Size = new System.Drawing.Size( 770, 105 );
            this.diagnosticChart1.TabIndex = 0;
            // 
            // diagnosticChart2
            // 
            this.diagnosticChart2.AllowDrop = true;
            this.diagnosticChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticChart2.Location = new System.Drawing.Point( 3, 114 );
            this.diagnosticChart2.Name = "diagnosticChart2";
            this.diagnosticChart2.Size = new System.Drawing.Size( 770, 105 );
            this.diagnosticChart2.TabIndex = 1;
            // 
            // diagnosticChart3
            // 
            this.diagnosticChart3.AllowDrop = true;
            this.diagnosticChart3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticChart3.Location = new System.Drawing.Point( 3, 225 );
            this.diagnosticChart3.Name = "diagnosticChart3";
            this.diagnosticChart3.Size = new System.Drawing.Size( 770, 105 );
            this.diagnosticChart3.TabIndex = 2;
            // 
            // diagnosticChart4
            // 
            this.diagnosticChart4.AllowDrop = true;
            this.diagnosticChart4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticChart4.Location = new System.Drawing.Point( 3, 336 );
            this.diagnosticChart4.Name = "diagnosticChart4";
            this.diagnosticChart4.Size = new System.Drawing.Size( 770, 107 );
            this.diagnosticChart4.TabIndex = 3;
            // 
            // hScrollBar
            // 
            this.hScrollBar.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point( 0, 449 );
            this.hScrollBar.Maximum = 0;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size( 776, 17 );
            this.hScrollBar.TabIndex = 1;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler( this.OnScroll );
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 0;
            this.toolTip.InitialDelay = 0;
            this.toolTip.ReshowDelay = 0;
            // 
            // DiagnosticChartControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.hScrollBar );
            this.Controls.Add( this.tableLayoutPanel );
            this.Name = "DiagnosticChartControl";
            this.Size = new System.Drawing.Size( 776, 465 );
            this.tableLayoutPanel.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DiagnosticChart diagnosticChart1;
        private DiagnosticChart diagnosticChart2;
        private DiagnosticChart diagnosticChart3;
        private DiagnosticChart diagnosticChart4;
        private System.Windows.Forms.HScrollBar hScrollBar;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
