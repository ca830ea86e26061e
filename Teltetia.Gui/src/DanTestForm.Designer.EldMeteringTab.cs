/*
 * Lays out the ELD Metering tab: level meters, numeric limits for believable values, and two
 * read-only history grids whose unbound cells are filled and drawn by the form's handlers.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Network.Utilities;

namespace Teltetia.Gui
{
    public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
    {

        /// <summary>
        /// Each history grid puts its N column at VisibleIndex 9, so N shows at the far right and
        /// N-9 at the far left.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.Drawing.Drawing2D.ColorBlend colorBlend8 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend12 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend16 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend20 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend24 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend28 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend32 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend36 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend40 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend44 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend48 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colorBlend52 = new System.Drawing.Drawing2D.ColorBlend();
            this.tabPage4.Controls.Add(this.lowSumMeter);
            this.tabPage4.Controls.Add(this.meter40);
            this.tabPage4.Controls.Add(this.meter41);
            this.tabPage4.Controls.Add(this.meter42);
            this.tabPage4.Controls.Add(this.meter22);
            this.tabPage4.Controls.Add(this.meter23);
            this.tabPage4.Controls.Add(this.meter24);
            this.tabPage4.Controls.Add(this.meter25);
            this.tabPage4.Controls.Add(this.meter26);
            this.tabPage4.Controls.Add(this.meter27);
            this.tabPage4.Controls.Add(this.meter28);
            this.tabPage4.Controls.Add(this.meter29);
            this.tabPage4.Controls.Add(this.meter30);
            this.tabPage4.Controls.Add(this.meter31);
            this.tabPage4.Controls.Add(this.meter32);
            this.tabPage4.Controls.Add(this.meter33);
            this.tabPage4.Controls.Add(this.meter34);
            this.tabPage4.Controls.Add(this.meter35);
            this.tabPage4.Controls.Add(this.meter36);
            this.tabPage4.Controls.Add(this.meter37);
            this.tabPage4.Controls.Add(this.meter38);
            this.tabPage4.Controls.Add(this.meter39);
            this.tabPage4.Controls.Add(this.meter21);
            this.tabPage4.Controls.Add(this.meter20);
            this.tabPage4.Controls.Add(this.meter19);
            this.tabPage4.Controls.Add(this.meter18);
            this.tabPage4.Controls.Add(this.meter17);
            this.tabPage4.Controls.Add(this.meter16);
            this.tabPage4.Controls.Add(this.meter15);
            this.tabPage4.Controls.Add(this.meter14);
            this.tabPage4.Controls.Add(this.meter13);
            this.tabPage4.Controls.Add(this.meter12);
            this.tabPage4.Controls.Add(this.meter11);
            this.tabPage4.Controls.Add(this.meter10);
            this.tabPage4.Controls.Add(this.meter9);
            this.tabPage4.Controls.Add(this.meter8);
            this.tabPage4.Controls.Add(this.meter6);
            this.tabPage4.Controls.Add(this.meter7);
            this.tabPage4.Controls.Add(this.meter5);
            this.tabPage4.Controls.Add(this.meter4);
            this.tabPage4.Controls.Add(this.meter3);
            this.tabPage4.Controls.Add(this.meter2);
            this.tabPage4.Controls.Add(this.meter1);
            this.tabPage4.Controls.Add(this.meteringButton);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.macAddressTextBox);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1919, 997);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "ELD Metering";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(1713, 716);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 13);
            this.label11.TabIndex = 92;
            this.label11.Text = "(Single Tone Testing Only)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1713, 686);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 13);
            this.label10.TabIndex = 91;
            this.label10.Text = "Symbol Decode Percentage";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(596, 686);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(117, 13);
            this.label9.TabIndex = 90;
            this.label9.Text = "Symbol Decode History";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(596, 783);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 13);
            this.label8.TabIndex = 89;
            this.label8.Text = "Filter History";
            // 
            // symbolFilterGridControl
            // 
            this.symbolFilterGridControl.Location = new System.Drawing.Point(599, 799);
            this.symbolFilterGridControl.MainView = this.symbolFilerGridView;
            this.symbolFilterGridControl.Name = "symbolFilterGridControl";
            this.symbolFilterGridControl.Size = new System.Drawing.Size(888, 46);
            this.symbolFilterGridControl.TabIndex = 88;
            this.symbolFilterGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.symbolFilerGridView});
            // 
            // symbolFilerGridView
            // 
            this.symbolFilerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18,
            this.gridColumn19,
            this.gridColumn20});
            this.symbolFilerGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.symbolFilerGridView.GridControl = this.symbolFilterGridControl;
            this.symbolFilerGridView.Name = "symbolFilerGridView";
            this.symbolFilerGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.symbolFilerGridView.OptionsCustomization.AllowColumnMoving = false;
            this.symbolFilerGridView.OptionsCustomization.AllowColumnResizing = false;
            this.symbolFilerGridView.OptionsCustomization.AllowFilter = false;
            this.symbolFilerGridView.OptionsCustomization.AllowGroup = false;
            this.symbolFilerGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.symbolFilerGridView.OptionsCustomization.AllowSort = false;
            this.symbolFilerGridView.OptionsDetail.EnableMasterViewMode = false;
            this.symbolFilerGridView.OptionsMenu.EnableColumnMenu = false;
            this.symbolFilerGridView.OptionsMenu.EnableFooterMenu = false;
            this.symbolFilerGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.symbolFilerGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.symbolFilerGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.symbolFilerGridView.OptionsView.ShowGroupPanel = false;
            this.symbolFilerGridView.OptionsView.ShowIndicator = false;
            this.symbolFilerGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnSymbolFilterCustomDrawCell);
            this.symbolFilerGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnSymbolFilterCustomUnboundColumnData);
            // 
            // gridColumn11
            // 
            this.gridColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn11.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn11.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn11.Caption = "N";
            this.gridColumn11.FieldName = "a";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn11.OptionsColumn.AllowMove = false;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn11.OptionsFilter.AllowFilter = false;
            this.gridColumn11.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 9;
            // 
            // gridColumn12
            // 
            this.gridColumn12.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn12.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn12.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn12.Caption = "N-1";
            this.gridColumn12.FieldName = "s";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn12.OptionsColumn.AllowMove = false;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn12.OptionsFilter.AllowFilter = false;
            this.gridColumn12.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 8;
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.Caption = "N-2";
            this.gridColumn13.FieldName = "d";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn13.OptionsColumn.AllowMove = false;
            this.gridColumn13.OptionsColumn.ReadOnly = true;
            this.gridColumn13.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn13.OptionsFilter.AllowFilter = false;
            this.gridColumn13.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 7;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn14.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn14.Caption = "N-3";
            this.gridColumn14.FieldName = "f";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn14.OptionsColumn.AllowMove = false;
            this.gridColumn14.OptionsColumn.ReadOnly = true;
            this.gridColumn14.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn14.OptionsFilter.AllowFilter = false;
            this.gridColumn14.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 6;
            // 
            // gridColumn15
            // 
            this.gridColumn15.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn15.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn15.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn15.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn15.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn15.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn15.Caption = "N-4";
            this.gridColumn15.FieldName = "g";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn15.OptionsColumn.AllowMove = false;
            this.gridColumn15.OptionsColumn.ReadOnly = true;
            this.gridColumn15.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn15.OptionsFilter.AllowFilter = false;
            this.gridColumn15.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 5;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn16.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn16.Caption = "N-5";
            this.gridColumn16.FieldName = "h";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn16.OptionsColumn.AllowMove = false;
            this.gridColumn16.OptionsColumn.ReadOnly = true;
            this.gridColumn16.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn16.OptionsFilter.AllowFilter = false;
            this.gridColumn16.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 4;
            // 
            // gridColumn17
            // 
            this.gridColumn17.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn17.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn17.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn17.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn17.Caption = "N-6";
            this.gridColumn17.FieldName = "j";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn17.OptionsColumn.AllowMove = false;
            this.gridColumn17.OptionsColumn.ReadOnly = true;
            this.gridColumn17.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn17.OptionsFilter.AllowFilter = false;
            this.gridColumn17.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 3;
            // 
            // gridColumn18
            // 
            this.gridColumn18.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn18.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn18.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn18.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn18.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn18.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn18.Caption = "N-7";
            this.gridColumn18.FieldName = "k";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn18.OptionsColumn.AllowMove = false;
            this.gridColumn18.OptionsColumn.ReadOnly = true;
            this.gridColumn18.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn18.OptionsFilter.AllowFilter = false;
            this.gridColumn18.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 2;
            // 
            // gridColumn19
            // 
            this.gridColumn19.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn19.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn19.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn19.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn19.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn19.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn19.Caption = "N-8";
            this.gridColumn19.FieldName = "l";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.AllowEdit = false;
            this.gridColumn19.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn19.OptionsColumn.AllowMove = false;
            this.gridColumn19.OptionsColumn.ReadOnly = true;
            this.gridColumn19.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn19.OptionsFilter.AllowFilter = false;
            this.gridColumn19.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 1;
            // 
            // gridColumn20
            // 
            this.gridColumn20.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn20.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn20.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn20.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn20.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn20.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn20.Caption = "N-9";
            this.gridColumn20.FieldName = "m";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn20.OptionsColumn.AllowMove = false;
            this.gridColumn20.OptionsColumn.ReadOnly = true;
            this.gridColumn20.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn20.OptionsFilter.AllowFilter = false;
            this.gridColumn20.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 0;
            // 
            // highRangeSuccessRatioLabel
            // 
            this.highRangeSuccessRatioLabel.AutoSize = true;
            this.highRangeSuccessRatioLabel.Location = new System.Drawing.Point(1752, 749);
            this.highRangeSuccessRatioLabel.Name = "highRangeSuccessRatioLabel";
            this.highRangeSuccessRatioLabel.Size = new System.Drawing.Size(64, 13);
            this.highRangeSuccessRatioLabel.TabIndex = 87;
            this.highRangeSuccessRatioLabel.Text = "High Range";
            // 
            // lowRangeSuccessRatioLabel
            // 
            this.lowRangeSuccessRatioLabel.AutoSize = true;
            this.lowRangeSuccessRatioLabel.Location = new System.Drawing.Point(1752, 729);
            this.lowRangeSuccessRatioLabel.Name = "lowRangeSuccessRatioLabel";
            this.lowRangeSuccessRatioLabel.Size = new System.Drawing.Size(62, 13);
            this.lowRangeSuccessRatioLabel.TabIndex = 86;
            this.lowRangeSuccessRatioLabel.Text = "Low Range";
            // 
            // highRangeSymbolDecodeLabel
            // 
            this.highRangeSymbolDecodeLabel.AutoSize = true;
            this.highRangeSymbolDecodeLabel.Location = new System.Drawing.Point(1493, 749);
            this.highRangeSymbolDecodeLabel.Name = "highRangeSymbolDecodeLabel";
            this.highRangeSymbolDecodeLabel.Size = new System.Drawing.Size(64, 13);
            this.highRangeSymbolDecodeLabel.TabIndex = 85;
            this.highRangeSymbolDecodeLabel.Text = "High Range";
            // 
            // lowRangeSymbolDecodeLabel
            // 
            this.lowRangeSymbolDecodeLabel.AutoSize = true;
            this.lowRangeSymbolDecodeLabel.Location = new System.Drawing.Point(1493, 729);
            this.lowRangeSymbolDecodeLabel.Name = "lowRangeSymbolDecodeLabel";
            this.lowRangeSymbolDecodeLabel.Size = new System.Drawing.Size(62, 13);
            this.lowRangeSymbolDecodeLabel.TabIndex = 84;
            this.lowRangeSymbolDecodeLabel.Text = "Low Range";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(534, 749);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 83;
            this.label7.Text = "High Range";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(534, 729);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 82;
            this.label6.Text = "Low Range";
            // 
            // symbolDecodeGridControl
            // 
            this.symbolDecodeGridControl.Location = new System.Drawing.Point(599, 703);
            this.symbolDecodeGridControl.MainView = this.symbolDecodeGridView;
            this.symbolDecodeGridControl.Name = "symbolDecodeGridControl";
            this.symbolDecodeGridControl.Size = new System.Drawing.Size(888, 65);
            this.symbolDecodeGridControl.TabIndex = 81;
            this.symbolDecodeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.symbolDecodeGridView});
            // 
            // symbolDecodeGridView
            // 
            this.symbolDecodeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.symbolDecodeGridColumn1,
            this.symbolDecodeGridColumn2,
            this.symbolDecodeGridColumn3,
            this.symbolDecodeGridColumn4,
            this.symbolDecodeGridColumn5,
            this.symbolDecodeGridColumn6,
            this.symbolDecodeGridColumn7,
            this.symbolDecodeGridColumn8,
            this.symbolDecodeGridColumn9,
            this.symbolDecodeGridColumn10});
            this.symbolDecodeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.symbolDecodeGridView.GridControl = this.symbolDecodeGridControl;
            this.symbolDecodeGridView.Name = "symbolDecodeGridView";
            this.symbolDecodeGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowColumnMoving = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowColumnResizing = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowFilter = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowGroup = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.symbolDecodeGridView.OptionsCustomization.AllowSort = false;
            this.symbolDecodeGridView.OptionsDetail.EnableMasterViewMode = false;
            this.symbolDecodeGridView.OptionsMenu.EnableColumnMenu = false;
            this.symbolDecodeGridView.OptionsMenu.EnableFooterMenu = false;
            this.symbolDecodeGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.symbolDecodeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.symbolDecodeGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.symbolDecodeGridView.OptionsView.ShowGroupPanel = false;
            this.symbolDecodeGridView.OptionsView.ShowIndicator = false;
            this.symbolDecodeGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnSymbolDecodeGridDrawCell);
            this.symbolDecodeGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnSymbolDecodeCustomUnboundColumnData);
            // 
            // symbolDecodeGridColumn1
            // 
            this.symbolDecodeGridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn1.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn1.Caption = "N";
            this.symbolDecodeGridColumn1.FieldName = "q";
            this.symbolDecodeGridColumn1.Name = "symbolDecodeGridColumn1";
            this.symbolDecodeGridColumn1.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn1.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn1.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn1.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn1.Visible = true;
            this.symbolDecodeGridColumn1.VisibleIndex = 9;
            // 
            // symbolDecodeGridColumn2
            // 
            this.symbolDecodeGridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn2.Caption = "N-1";
            this.symbolDecodeGridColumn2.FieldName = "w";
            this.symbolDecodeGridColumn2.Name = "symbolDecodeGridColumn2";
            this.symbolDecodeGridColumn2.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn2.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn2.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn2.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn2.Visible = true;
            this.symbolDecodeGridColumn2.VisibleIndex = 8;
            // 
            // symbolDecodeGridColumn3
            // 
            this.symbolDecodeGridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn3.Caption = "N-2";
            this.symbolDecodeGridColumn3.FieldName = "e";
            this.symbolDecodeGridColumn3.Name = "symbolDecodeGridColumn3";
            this.symbolDecodeGridColumn3.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn3.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn3.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn3.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn3.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn3.Visible = true;
            this.symbolDecodeGridColumn3.VisibleIndex = 7;
            // 
            // symbolDecodeGridColumn4
            // 
            this.symbolDecodeGridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn4.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn4.Caption = "N-3";
            this.symbolDecodeGridColumn4.FieldName = "r";
            this.symbolDecodeGridColumn4.Name = "symbolDecodeGridColumn4";
            this.symbolDecodeGridColumn4.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn4.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn4.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn4.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn4.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn4.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn4.Visible = true;
            this.symbolDecodeGridColumn4.VisibleIndex = 6;
            // 
            // symbolDecodeGridColumn5
            // 
            this.symbolDecodeGridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn5.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn5.Caption = "N-4";
            this.symbolDecodeGridColumn5.FieldName = "t";
            this.symbolDecodeGridColumn5.Name = "symbolDecodeGridColumn5";
            this.symbolDecodeGridColumn5.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn5.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn5.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn5.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn5.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn5.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn5.Visible = true;
            this.symbolDecodeGridColumn5.VisibleIndex = 5;
            // 
            // symbolDecodeGridColumn6
            // 
            this.symbolDecodeGridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn6.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn6.Caption = "N-5";
            this.symbolDecodeGridColumn6.FieldName = "y";
            this.symbolDecodeGridColumn6.Name = "symbolDecodeGridColumn6";
            this.symbolDecodeGridColumn6.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn6.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn6.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn6.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn6.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn6.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn6.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn6.Visible = true;
            this.symbolDecodeGridColumn6.VisibleIndex = 4;
            // 
            // symbolDecodeGridColumn7
            // 
            this.symbolDecodeGridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn7.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn7.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn7.Caption = "N-6";
            this.symbolDecodeGridColumn7.FieldName = "u";
            this.symbolDecodeGridColumn7.Name = "symbolDecodeGridColumn7";
            this.symbolDecodeGridColumn7.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn7.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn7.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn7.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn7.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn7.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn7.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn7.Visible = true;
            this.symbolDecodeGridColumn7.VisibleIndex = 3;
            // 
            // symbolDecodeGridColumn8
            // 
            this.symbolDecodeGridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn8.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn8.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn8.Caption = "N-7";
            this.symbolDecodeGridColumn8.FieldName = "i";
            this.symbolDecodeGridColumn8.Name = "symbolDecodeGridColumn8";
            this.symbolDecodeGridColumn8.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn8.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn8.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn8.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn8.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn8.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn8.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn8.Visible = true;
            this.symbolDecodeGridColumn8.VisibleIndex = 2;
            // 
            // symbolDecodeGridColumn9
            // 
            this.symbolDecodeGridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn9.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn9.Caption = "N-8";
            this.symbolDecodeGridColumn9.FieldName = "o";
            this.symbolDecodeGridColumn9.Name = "symbolDecodeGridColumn9";
            this.symbolDecodeGridColumn9.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn9.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn9.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn9.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn9.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn9.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn9.Visible = true;
            this.symbolDecodeGridColumn9.VisibleIndex = 1;
            // 
            // symbolDecodeGridColumn10
            // 
            this.symbolDecodeGridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn10.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.symbolDecodeGridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.symbolDecodeGridColumn10.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.symbolDecodeGridColumn10.Caption = "N-9";
            this.symbolDecodeGridColumn10.FieldName = "p";
            this.symbolDecodeGridColumn10.Name = "symbolDecodeGridColumn10";
            this.symbolDecodeGridColumn10.OptionsColumn.AllowEdit = false;
            this.symbolDecodeGridColumn10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.symbolDecodeGridColumn10.OptionsColumn.AllowMove = false;
            this.symbolDecodeGridColumn10.OptionsColumn.ReadOnly = true;
            this.symbolDecodeGridColumn10.OptionsFilter.AllowAutoFilter = false;
            this.symbolDecodeGridColumn10.OptionsFilter.AllowFilter = false;
            this.symbolDecodeGridColumn10.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.symbolDecodeGridColumn10.Visible = true;
            this.symbolDecodeGridColumn10.VisibleIndex = 0;
            // 
            // highSumSquaredLabel
            // 
            this.highSumSquaredLabel.AutoSize = true;
            this.highSumSquaredLabel.Location = new System.Drawing.Point(272, 729);
            this.highSumSquaredLabel.Name = "highSumSquaredLabel";
            this.highSumSquaredLabel.Size = new System.Drawing.Size(72, 13);
            this.highSumSquaredLabel.TabIndex = 80;
            this.highSumSquaredLabel.Text = "High Sum Sq:";
            // 
            // lowSumSquaredLabel
            // 
            this.lowSumSquaredLabel.AutoSize = true;
            this.lowSumSquaredLabel.Location = new System.Drawing.Point(9, 729);
            this.lowSumSquaredLabel.Name = "lowSumSquaredLabel";
            this.lowSumSquaredLabel.Size = new System.Drawing.Size(70, 13);
            this.lowSumSquaredLabel.TabIndex = 79;
            this.lowSumSquaredLabel.Text = "Low Sum Sq:";
            // 
            // lowMaxLabel
            // 
            this.lowMaxLabel.AutoSize = true;
            this.lowMaxLabel.Location = new System.Drawing.Point(9, 708);
            this.lowMaxLabel.Name = "lowMaxLabel";
            this.lowMaxLabel.Size = new System.Drawing.Size(53, 13);
            this.lowMaxLabel.TabIndex = 78;
            this.lowMaxLabel.Text = "Low Max:";
            // 
            // lowMinLabel
            // 
            this.lowMinLabel.AutoSize = true;
            this.lowMinLabel.Location = new System.Drawing.Point(9, 686);
            this.lowMinLabel.Name = "lowMinLabel";
            this.lowMinLabel.Size = new System.Drawing.Size(50, 13);
            this.lowMinLabel.TabIndex = 77;
            this.lowMinLabel.Text = "Low Min:";
            // 
            // highMaxLabel
            // 
            this.highMaxLabel.AutoSize = true;
            this.highMaxLabel.Location = new System.Drawing.Point(272, 708);
            this.highMaxLabel.Name = "highMaxLabel";
            this.highMaxLabel.Size = new System.Drawing.Size(55, 13);
            this.highMaxLabel.TabIndex = 76;
            this.highMaxLabel.Text = "High Max:";
            // 
            // highMinLabel
            // 
            this.highMinLabel.AutoSize = true;
            this.highMinLabel.Location = new System.Drawing.Point(272, 686);
            this.highMinLabel.Name = "highMinLabel";
            this.highMinLabel.Size = new System.Drawing.Size(52, 13);
            this.highMinLabel.TabIndex = 75;
            this.highMinLabel.Text = "High Min:";
            // 
            // highADCRMSMeter
            // 
            this.highADCRMSMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.highADCRMSMeter.DisplayPeakLevel = false;
            this.highADCRMSMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.highADCRMSMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.highADCRMSMeter.Location = new System.Drawing.Point(12, 364);
            colorBlend8.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend8.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.highADCRMSMeter.MeterColourBlend = colorBlend8;
            this.highADCRMSMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.highADCRMSMeter.Name = "highADCRMSMeter";
            this.highADCRMSMeter.PeakLevelDecrement = 1;
            this.highADCRMSMeter.PeakLevelSenseTime = 1000;
            this.highADCRMSMeter.PeakMarkerFallTime = 30;
            this.highADCRMSMeter.Size = new System.Drawing.Size(75, 300);
            this.highADCRMSMeter.TabIndex = 74;
            this.highADCRMSMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.highADCRMSMeter.TopString = "RMS - High";
            this.highADCRMSMeter.Value = -60D;
            // 
            // lowADCRMSMeter
            // 
            this.lowADCRMSMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.lowADCRMSMeter.DisplayPeakLevel = false;
            this.lowADCRMSMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lowADCRMSMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.lowADCRMSMeter.Location = new System.Drawing.Point(12, 45);
            colorBlend12.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend12.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.lowADCRMSMeter.MeterColourBlend = colorBlend12;
            this.lowADCRMSMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.lowADCRMSMeter.Name = "lowADCRMSMeter";
            this.lowADCRMSMeter.PeakLevelDecrement = 1;
            this.lowADCRMSMeter.PeakLevelSenseTime = 1000;
            this.lowADCRMSMeter.PeakMarkerFallTime = 30;
            this.lowADCRMSMeter.Size = new System.Drawing.Size(75, 300);
            this.lowADCRMSMeter.TabIndex = 73;
            this.lowADCRMSMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.lowADCRMSMeter.TopString = "RMS - Low";
            this.lowADCRMSMeter.Value = -60D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(648, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 13);
            this.label5.TabIndex = 72;
            this.label5.Text = "Largest Believable Value";
            // 
            // largestBelievableValueNumericUpDown
            // 
            this.largestBelievableValueNumericUpDown.Location = new System.Drawing.Point(782, 10);
            this.largestBelievableValueNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.largestBelievableValueNumericUpDown.Name = "largestBelievableValueNumericUpDown";
            this.largestBelievableValueNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.largestBelievableValueNumericUpDown.TabIndex = 71;
            this.largestBelievableValueNumericUpDown.Value = new decimal(new int[] {
            1300,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(439, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "Smallest Believable Value";
            // 
            // smallestBelievableValueNumericUpDown
            // 
            this.smallestBelievableValueNumericUpDown.Location = new System.Drawing.Point(573, 10);
            this.smallestBelievableValueNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.smallestBelievableValueNumericUpDown.Name = "smallestBelievableValueNumericUpDown";
            this.smallestBelievableValueNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.smallestBelievableValueNumericUpDown.TabIndex = 69;
            this.smallestBelievableValueNumericUpDown.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // highSumMeter
            // 
            this.highSumMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.highSumMeter.DisplayPeakLevel = false;
            this.highSumMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.highSumMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.highSumMeter.Location = new System.Drawing.Point(113, 364);
            colorBlend16.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend16.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.highSumMeter.MeterColourBlend = colorBlend16;
            this.highSumMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.highSumMeter.Name = "highSumMeter";
            this.highSumMeter.PeakLevelDecrement = 1;
            this.highSumMeter.PeakLevelSenseTime = 1000;
            this.highSumMeter.PeakMarkerFallTime = 30;
            this.highSumMeter.Size = new System.Drawing.Size(75, 300);
            this.highSumMeter.TabIndex = 68;
            this.highSumMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.highSumMeter.TopString = "Sum - High";
            this.highSumMeter.Value = -60D;
            // 
            // lowSumMeter
            // 
            this.lowSumMeter.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.lowSumMeter.DisplayPeakLevel = false;
            this.lowSumMeter.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lowSumMeter.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.lowSumMeter.Location = new System.Drawing.Point(113, 45);
            colorBlend20.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend20.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.lowSumMeter.MeterColourBlend = colorBlend20;
            this.lowSumMeter.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.lowSumMeter.Name = "lowSumMeter";
            this.lowSumMeter.PeakLevelDecrement = 1;
            this.lowSumMeter.PeakLevelSenseTime = 1000;
            this.lowSumMeter.PeakMarkerFallTime = 30;
            this.lowSumMeter.Size = new System.Drawing.Size(75, 300);
            this.lowSumMeter.TabIndex = 67;
            this.lowSumMeter.TopBoxColour = System.Drawing.Color.Thistle;
            this.lowSumMeter.TopString = "Sum - Low";
            this.lowSumMeter.Value = -60D;
            // 
            // meter40
            // 
            this.meter40.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter40.DisplayPeakLevel = false;
            this.meter40.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter40.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter40.Location = new System.Drawing.Point(356, 364);
            colorBlend24.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend24.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter40.MeterColourBlend = colorBlend24;
            this.meter40.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter40.Name = "meter40";
            this.meter40.PeakLevelDecrement = 1;
            this.meter40.PeakLevelSenseTime = 1000;
            this.meter40.PeakMarkerFallTime = 30;
            this.meter40.Size = new System.Drawing.Size(75, 300);
            this.meter40.TabIndex = 64;
            this.meter40.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter40.TopString = "";
            this.meter40.Value = -60D;
            // 
            // meter41
            // 
            this.meter41.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter41.DisplayPeakLevel = false;
            this.meter41.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter41.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter41.Location = new System.Drawing.Point(275, 364);
            colorBlend28.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend28.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter41.MeterColourBlend = colorBlend28;
            this.meter41.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter41.Name = "meter41";
            this.meter41.PeakLevelDecrement = 1;
            this.meter41.PeakLevelSenseTime = 1000;
            this.meter41.PeakMarkerFallTime = 30;
            this.meter41.Size = new System.Drawing.Size(75, 300);
            this.meter41.TabIndex = 63;
            this.meter41.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter41.TopString = "A - High";
            this.meter41.Value = -60D;
            // 
            // meter42
            // 
            this.meter42.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter42.DisplayPeakLevel = false;
            this.meter42.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter42.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter42.Location = new System.Drawing.Point(194, 364);
            colorBlend32.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend32.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter42.MeterColourBlend = colorBlend32;
            this.meter42.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter42.Name = "meter42";
            this.meter42.PeakLevelDecrement = 1;
            this.meter42.PeakLevelSenseTime = 1000;
            this.meter42.PeakMarkerFallTime = 30;
            this.meter42.Size = new System.Drawing.Size(75, 300);
            this.meter42.TabIndex = 62;
            this.meter42.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter42.TopString = "";
            this.meter42.Value = -60D;
            // 
            // meter22
            // 
            this.meter22.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter22.DisplayPeakLevel = false;
            this.meter22.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter22.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter22.Location = new System.Drawing.Point(1814, 364);
            colorBlend36.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend36.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter22.MeterColourBlend = colorBlend36;
            this.meter22.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter22.Name = "meter22";
            this.meter22.PeakLevelDecrement = 1;
            this.meter22.PeakLevelSenseTime = 1000;
            this.meter22.PeakMarkerFallTime = 30;
            this.meter22.Size = new System.Drawing.Size(75, 300);
            this.meter22.TabIndex = 61;
            this.meter22.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter22.TopString = "";
            this.meter22.Value = -60D;
            // 
            // meter23
            // 
            this.meter23.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter23.DisplayPeakLevel = false;
            this.meter23.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter23.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter23.Location = new System.Drawing.Point(1733, 364);
            colorBlend40.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend40.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter23.MeterColourBlend = colorBlend40;
            this.meter23.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter23.Name = "meter23";
            this.meter23.PeakLevelDecrement = 1;
            this.meter23.PeakLevelSenseTime = 1000;
            this.meter23.PeakMarkerFallTime = 30;
            this.meter23.Size = new System.Drawing.Size(75, 300);
            this.meter23.TabIndex = 60;
            this.meter23.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter23.TopString = "J - High";
            this.meter23.Value = -60D;
            // 
            // meter24
            // 
            this.meter24.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter24.DisplayPeakLevel = false;
            this.meter24.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter24.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter24.Location = new System.Drawing.Point(1652, 364);
            colorBlend44.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend44.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter24.MeterColourBlend = colorBlend44;
            this.meter24.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter24.Name = "meter24";
            this.meter24.PeakLevelDecrement = 1;
            this.meter24.PeakLevelSenseTime = 1000;
            this.meter24.PeakMarkerFallTime = 30;
            this.meter24.Size = new System.Drawing.Size(75, 300);
            this.meter24.TabIndex = 59;
            this.meter24.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter24.TopString = "";
            this.meter24.Value = -60D;
            // 
            // meter25
            // 
            this.meter25.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter25.DisplayPeakLevel = false;
            this.meter25.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter25.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter25.Location = new System.Drawing.Point(1571, 364);
            colorBlend48.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend48.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter25.MeterColourBlend = colorBlend48;
            this.meter25.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter25.Name = "meter25";
            this.meter25.PeakLevelDecrement = 1;
            this.meter25.PeakLevelSenseTime = 1000;
            this.meter25.PeakMarkerFallTime = 30;
            this.meter25.Size = new System.Drawing.Size(75, 300);
            this.meter25.TabIndex = 58;
            this.meter25.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter25.TopString = "I - High";
            this.meter25.Value = -60D;
            // 
            // meter26
            // 
            this.meter26.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter26.DisplayPeakLevel = false;
            this.meter26.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter26.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter26.Location = new System.Drawing.Point(1490, 364);
            colorBlend52.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Crimson,
        System.Drawing.Color.Gold,
        System.Drawing.Color.LimeGreen,
        System.Drawing.Color.ForestGreen};
            colorBlend52.Positions = new float[] {
        0F,
        0.25F,
        0.5F,
        1F};
            this.meter26.MeterColourBlend = colorBlend52;
            this.meter26.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter26.Name = "meter26";
            this.meter26.PeakLevelDecrement = 1;
            this.meter26.PeakLevelSenseTime = 1000;
            this.meter26.PeakMarkerFallTime = 30;
            this.meter26.Size = new System.Drawing.Size(75, 300);
            this.meter26.TabIndex = 57;
            this.meter26.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter26.TopString = "";
            this.meter26.Value = -60D;
            // 
            // meter27
            // 
            this.meter27.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter27.DisplayPeakLevel = false;
            this.meter27.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter27.InterlaceColour = System.Drawing.Color.MidnightBlue;
        }
    }
}
