/*
 * Configures the meter tabs and the auto-repeat tab: level meters, a MAC address box, attach
 * buttons, and a read-only, multi-select grid of repeating announcements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;

// For use with Xml Serialization
using System.Xml;
using System.Xml.Serialization;


// Windows forms library
using Teltetia.Gui;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Network.Metering;


namespace Teltetia.Gui
{
	public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
	{
        #region Method:     InitializeComponentPart3()
        /// <summary>
        /// Every meter gets its own ColorBlend of four colour stops and starts at Value -60.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.Drawing.Drawing2D.ColorBlend colourBlend1 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend2 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend3 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend4 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend5 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend6 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend7 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend8 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend9 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend10 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend11 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend12 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend13 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend14 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend15 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend16 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend17 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend18 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend19 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend20 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend21 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend22 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend23 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend24 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend25 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend26 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend27 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend28 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend29 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend30 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend31 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend32 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend33 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend34 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend35 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend36 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend37 = new System.Drawing.Drawing2D.ColorBlend();
            System.Drawing.Drawing2D.ColorBlend colourBlend38 = new System.Drawing.Drawing2D.ColorBlend();
        
            // 
            // meter27
            // 
            this.meter27.Location = new System.Drawing.Point(1409, 364);
            colourBlend1.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend1.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter27.MeterColourBlend = colourBlend1;
            this.meter27.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter27.Name = "meter27";
            this.meter27.PeakLevelDecrement = 1;
            this.meter27.PeakLevelSenseTime = 1000;
            this.meter27.PeakMarkerFallTime = 30;
            this.meter27.Size = new System.Drawing.Size(75, 300);
            this.meter27.TabIndex = 56;
            this.meter27.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter27.TopString = "H - High";
            this.meter27.Value = -60;
            // 
            // meter28
            // 
            this.meter28.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter28.DisplayPeakLevel = false;
            this.meter28.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter28.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter28.Location = new System.Drawing.Point(1328, 364);
            colourBlend2.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend2.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter28.MeterColourBlend = colourBlend2;
            this.meter28.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter28.Name = "meter28";
            this.meter28.PeakLevelDecrement = 1;
            this.meter28.PeakLevelSenseTime = 1000;
            this.meter28.PeakMarkerFallTime = 30;
            this.meter28.Size = new System.Drawing.Size(75, 300);
            this.meter28.TabIndex = 55;
            this.meter28.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter28.TopString = "";
            this.meter28.Value = -60;
            // 
            // meter29
            // 
            this.meter29.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter29.DisplayPeakLevel = false;
            this.meter29.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter29.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter29.Location = new System.Drawing.Point(1247, 364);
            colourBlend3.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend3.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter29.MeterColourBlend = colourBlend3;
            this.meter29.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter29.Name = "meter29";
            this.meter29.PeakLevelDecrement = 1;
            this.meter29.PeakLevelSenseTime = 1000;
            this.meter29.PeakMarkerFallTime = 30;
            this.meter29.Size = new System.Drawing.Size(75, 300);
            this.meter29.TabIndex = 54;
            this.meter29.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter29.TopString = "G - High";
            this.meter29.Value = -60;
            // 
            // meter30
            // 
            this.meter30.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter30.DisplayPeakLevel = false;
            this.meter30.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter30.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter30.Location = new System.Drawing.Point(1166, 364);
            colourBlend4.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend4.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter30.MeterColourBlend = colourBlend4;
            this.meter30.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter30.Name = "meter30";
            this.meter30.PeakLevelDecrement = 1;
            this.meter30.PeakLevelSenseTime = 1000;
            this.meter30.PeakMarkerFallTime = 30;
            this.meter30.Size = new System.Drawing.Size(75, 300);
            this.meter30.TabIndex = 53;
            this.meter30.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter30.TopString = "";
            this.meter30.Value = -60;
            // 
            // meter31
            // 
            this.meter31.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter31.DisplayPeakLevel = false;
            this.meter31.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter31.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter31.Location = new System.Drawing.Point(1085, 364);
            colourBlend5.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend5.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter31.MeterColourBlend = colourBlend5;
            this.meter31.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter31.Name = "meter31";
            this.meter31.PeakLevelDecrement = 1;
            this.meter31.PeakLevelSenseTime = 1000;
            this.meter31.PeakMarkerFallTime = 30;
            this.meter31.Size = new System.Drawing.Size(75, 300);
            this.meter31.TabIndex = 52;
            this.meter31.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter31.TopString = "F - High";
            this.meter31.Value = -60;
            // 
            // meter32
            // 
            this.meter32.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter32.DisplayPeakLevel = false;
            this.meter32.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter32.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter32.Location = new System.Drawing.Point(1004, 364);
            colourBlend6.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend6.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter32.MeterColourBlend = colourBlend6;
            this.meter32.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter32.Name = "meter32";
            this.meter32.PeakLevelDecrement = 1;
            this.meter32.PeakLevelSenseTime = 1000;
            this.meter32.PeakMarkerFallTime = 30;
            this.meter32.Size = new System.Drawing.Size(75, 300);
            this.meter32.TabIndex = 51;
            this.meter32.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter32.TopString = "";
            this.meter32.Value = -60;
            // 
            // meter33
            // 
            this.meter33.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter33.DisplayPeakLevel = false;
            this.meter33.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter33.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter33.Location = new System.Drawing.Point(923, 364);
            colourBlend7.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend7.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter33.MeterColourBlend = colourBlend7;
            this.meter33.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter33.Name = "meter33";
            this.meter33.PeakLevelDecrement = 1;
            this.meter33.PeakLevelSenseTime = 1000;
            this.meter33.PeakMarkerFallTime = 30;
            this.meter33.Size = new System.Drawing.Size(75, 300);
            this.meter33.TabIndex = 50;
            this.meter33.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter33.TopString = "E - High";
            this.meter33.Value = -60;
            // 
            // meter34
            // 
            this.meter34.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter34.DisplayPeakLevel = false;
            this.meter34.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter34.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter34.Location = new System.Drawing.Point(842, 364);
            colourBlend8.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend8.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter34.MeterColourBlend = colourBlend8;
            this.meter34.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter34.Name = "meter34";
            this.meter34.PeakLevelDecrement = 1;
            this.meter34.PeakLevelSenseTime = 1000;
            this.meter34.PeakMarkerFallTime = 30;
            this.meter34.Size = new System.Drawing.Size(75, 300);
            this.meter34.TabIndex = 49;
            this.meter34.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter34.TopString = "";
            this.meter34.Value = -60;
            // 
            // meter35
            // 
            this.meter35.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter35.DisplayPeakLevel = false;
            this.meter35.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter35.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter35.Location = new System.Drawing.Point(761, 364);
            colourBlend9.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend9.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter35.MeterColourBlend = colourBlend9;
            this.meter35.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter35.Name = "meter35";
            this.meter35.PeakLevelDecrement = 1;
            this.meter35.PeakLevelSenseTime = 1000;
            this.meter35.PeakMarkerFallTime = 30;
            this.meter35.Size = new System.Drawing.Size(75, 300);
            this.meter35.TabIndex = 48;
            this.meter35.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter35.TopString = "D - High";
            this.meter35.Value = -60;
            // 
            // meter36
            // 
            this.meter36.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter36.DisplayPeakLevel = false;
            this.meter36.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter36.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter36.Location = new System.Drawing.Point(680, 364);
            colourBlend10.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend10.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter36.MeterColourBlend = colourBlend10;
            this.meter36.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter36.Name = "meter36";
            this.meter36.PeakLevelDecrement = 1;
            this.meter36.PeakLevelSenseTime = 1000;
            this.meter36.PeakMarkerFallTime = 30;
            this.meter36.Size = new System.Drawing.Size(75, 300);
            this.meter36.TabIndex = 47;
            this.meter36.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter36.TopString = "";
            this.meter36.Value = -60;
            // 
            // meter37
            // 
            this.meter37.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter37.DisplayPeakLevel = false;
            this.meter37.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter37.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter37.Location = new System.Drawing.Point(599, 364);
            colourBlend11.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend11.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter37.MeterColourBlend = colourBlend11;
            this.meter37.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter37.Name = "meter37";
            this.meter37.PeakLevelDecrement = 1;
            this.meter37.PeakLevelSenseTime = 1000;
            this.meter37.PeakMarkerFallTime = 30;
            this.meter37.Size = new System.Drawing.Size(75, 300);
            this.meter37.TabIndex = 46;
            this.meter37.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter37.TopString = "C - High";
            this.meter37.Value = -60;
            // 
            // meter38
            // 
            this.meter38.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter38.DisplayPeakLevel = false;
            this.meter38.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter38.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter38.Location = new System.Drawing.Point(518, 364);
            colourBlend12.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend12.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter38.MeterColourBlend = colourBlend12;
            this.meter38.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter38.Name = "meter38";
            this.meter38.PeakLevelDecrement = 1;
            this.meter38.PeakLevelSenseTime = 1000;
            this.meter38.PeakMarkerFallTime = 30;
            this.meter38.Size = new System.Drawing.Size(75, 300);
            this.meter38.TabIndex = 45;
            this.meter38.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter38.TopString = "";
            this.meter38.Value = -60;
            // 
            // meter39
            // 
            this.meter39.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter39.DisplayPeakLevel = false;
            this.meter39.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter39.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter39.Location = new System.Drawing.Point(437, 364);
            colourBlend13.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend13.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter39.MeterColourBlend = colourBlend13;
            this.meter39.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter39.Name = "meter39";
            this.meter39.PeakLevelDecrement = 1;
            this.meter39.PeakLevelSenseTime = 1000;
            this.meter39.PeakMarkerFallTime = 30;
            this.meter39.Size = new System.Drawing.Size(75, 300);
            this.meter39.TabIndex = 44;
            this.meter39.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter39.TopString = "B - High";
            this.meter39.Value = -60;
            // 
            // meter21
            // 
            this.meter21.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter21.DisplayPeakLevel = false;
            this.meter21.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter21.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter21.Location = new System.Drawing.Point(1814, 45);
            colourBlend14.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend14.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter21.MeterColourBlend = colourBlend14;
            this.meter21.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter21.Name = "meter21";
            this.meter21.PeakLevelDecrement = 1;
            this.meter21.PeakLevelSenseTime = 1000;
            this.meter21.PeakMarkerFallTime = 30;
            this.meter21.Size = new System.Drawing.Size(75, 300);
            this.meter21.TabIndex = 43;
            this.meter21.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter21.TopString = "";
            this.meter21.Value = -60;
            // 
            // meter20
            // 
            this.meter20.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter20.DisplayPeakLevel = false;
            this.meter20.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter20.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter20.Location = new System.Drawing.Point(1733, 45);
            colourBlend15.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend15.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter20.MeterColourBlend = colourBlend15;
            this.meter20.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter20.Name = "meter20";
            this.meter20.PeakLevelDecrement = 1;
            this.meter20.PeakLevelSenseTime = 1000;
            this.meter20.PeakMarkerFallTime = 30;
            this.meter20.Size = new System.Drawing.Size(75, 300);
            this.meter20.TabIndex = 42;
            this.meter20.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter20.TopString = "J - Low";
            this.meter20.Value = -60;
            // 
            // meter19
            // 
            this.meter19.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter19.DisplayPeakLevel = false;
            this.meter19.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter19.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter19.Location = new System.Drawing.Point(1652, 45);
            colourBlend16.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend16.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter19.MeterColourBlend = colourBlend16;
            this.meter19.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter19.Name = "meter19";
            this.meter19.PeakLevelDecrement = 1;
            this.meter19.PeakLevelSenseTime = 1000;
            this.meter19.PeakMarkerFallTime = 30;
            this.meter19.Size = new System.Drawing.Size(75, 300);
            this.meter19.TabIndex = 41;
            this.meter19.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter19.TopString = "";
            this.meter19.Value = -60;
            // 
            // meter18
            // 
            this.meter18.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter18.DisplayPeakLevel = false;
            this.meter18.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter18.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter18.Location = new System.Drawing.Point(1571, 45);
            colourBlend17.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend17.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter18.MeterColourBlend = colourBlend17;
            this.meter18.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter18.Name = "meter18";
            this.meter18.PeakLevelDecrement = 1;
            this.meter18.PeakLevelSenseTime = 1000;
            this.meter18.PeakMarkerFallTime = 30;
            this.meter18.Size = new System.Drawing.Size(75, 300);
            this.meter18.TabIndex = 40;
            this.meter18.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter18.TopString = "I - Low";
            this.meter18.Value = -60;
            // 
            // meter17
            // 
            this.meter17.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter17.DisplayPeakLevel = false;
            this.meter17.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter17.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter17.Location = new System.Drawing.Point(1490, 45);
            colourBlend18.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend18.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter17.MeterColourBlend = colourBlend18;
            this.meter17.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter17.Name = "meter17";
            this.meter17.PeakLevelDecrement = 1;
            this.meter17.PeakLevelSenseTime = 1000;
            this.meter17.PeakMarkerFallTime = 30;
            this.meter17.Size = new System.Drawing.Size(75, 300);
            this.meter17.TabIndex = 39;
            this.meter17.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter17.TopString = "";
            this.meter17.Value = -60;
            // 
            // meter16
            // 
            this.meter16.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter16.DisplayPeakLevel = false;
            this.meter16.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter16.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter16.Location = new System.Drawing.Point(1409, 45);
            colourBlend19.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend19.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter16.MeterColourBlend = colourBlend19;
            this.meter16.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter16.Name = "meter16";
            this.meter16.PeakLevelDecrement = 1;
            this.meter16.PeakLevelSenseTime = 1000;
            this.meter16.PeakMarkerFallTime = 30;
            this.meter16.Size = new System.Drawing.Size(75, 300);
            this.meter16.TabIndex = 38;
            this.meter16.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter16.TopString = "H - Low";
            this.meter16.Value = -60;
            // 
            // meter15
            // 
            this.meter15.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter15.DisplayPeakLevel = false;
            this.meter15.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter15.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter15.Location = new System.Drawing.Point(1328, 45);
            colourBlend20.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend20.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter15.MeterColourBlend = colourBlend20;
            this.meter15.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter15.Name = "meter15";
            this.meter15.PeakLevelDecrement = 1;
            this.meter15.PeakLevelSenseTime = 1000;
            this.meter15.PeakMarkerFallTime = 30;
            this.meter15.Size = new System.Drawing.Size(75, 300);
            this.meter15.TabIndex = 37;
            this.meter15.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter15.TopString = "";
            this.meter15.Value = -60;
            // 
            // meter14
            // 
            this.meter14.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter14.DisplayPeakLevel = false;
            this.meter14.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter14.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter14.Location = new System.Drawing.Point(1247, 45);
            colourBlend21.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend21.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter14.MeterColourBlend = colourBlend21;
            this.meter14.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter14.Name = "meter14";
            this.meter14.PeakLevelDecrement = 1;
            this.meter14.PeakLevelSenseTime = 1000;
            this.meter14.PeakMarkerFallTime = 30;
            this.meter14.Size = new System.Drawing.Size(75, 300);
            this.meter14.TabIndex = 36;
            this.meter14.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter14.TopString = "G - Low";
            this.meter14.Value = -60;
            // 
            // meter13
            // 
            this.meter13.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter13.DisplayPeakLevel = false;
            this.meter13.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter13.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter13.Location = new System.Drawing.Point(1166, 45);
            colourBlend22.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend22.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter13.MeterColourBlend = colourBlend22;
            this.meter13.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter13.Name = "meter13";
            this.meter13.PeakLevelDecrement = 1;
            this.meter13.PeakLevelSenseTime = 1000;
            this.meter13.PeakMarkerFallTime = 30;
            this.meter13.Size = new System.Drawing.Size(75, 300);
            this.meter13.TabIndex = 35;
            this.meter13.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter13.TopString = "";
            this.meter13.Value = -60;
            // 
            // meter12
            // 
            this.meter12.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter12.DisplayPeakLevel = false;
            this.meter12.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter12.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter12.Location = new System.Drawing.Point(1085, 45);
            colourBlend23.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend23.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter12.MeterColourBlend = colourBlend23;
            this.meter12.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter12.Name = "meter12";
            this.meter12.PeakLevelDecrement = 1;
            this.meter12.PeakLevelSenseTime = 1000;
            this.meter12.PeakMarkerFallTime = 30;
            this.meter12.Size = new System.Drawing.Size(75, 300);
            this.meter12.TabIndex = 34;
            this.meter12.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter12.TopString = "F - Low";
            this.meter12.Value = -60;
            // 
            // meter11
            // 
            this.meter11.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter11.DisplayPeakLevel = false;
            this.meter11.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter11.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter11.Location = new System.Drawing.Point(1004, 45);
            colourBlend24.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend24.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter11.MeterColourBlend = colourBlend24;
            this.meter11.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter11.Name = "meter11";
            this.meter11.PeakLevelDecrement = 1;
            this.meter11.PeakLevelSenseTime = 1000;
            this.meter11.PeakMarkerFallTime = 30;
            this.meter11.Size = new System.Drawing.Size(75, 300);
            this.meter11.TabIndex = 33;
            this.meter11.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter11.TopString = "";
            this.meter11.Value = -60;
            // 
            // meter10
            // 
            this.meter10.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter10.DisplayPeakLevel = false;
            this.meter10.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter10.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter10.Location = new System.Drawing.Point(921, 45);
            colourBlend25.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend25.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter10.MeterColourBlend = colourBlend25;
            this.meter10.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter10.Name = "meter10";
            this.meter10.PeakLevelDecrement = 1;
            this.meter10.PeakLevelSenseTime = 1000;
            this.meter10.PeakMarkerFallTime = 30;
            this.meter10.Size = new System.Drawing.Size(75, 300);
            this.meter10.TabIndex = 32;
            this.meter10.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter10.TopString = "E - Low";
            this.meter10.Value = -60;
            // 
            // meter9
            // 
            this.meter9.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter9.DisplayPeakLevel = false;
            this.meter9.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter9.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter9.Location = new System.Drawing.Point(842, 45);
            colourBlend26.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend26.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter9.MeterColourBlend = colourBlend26;
            this.meter9.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter9.Name = "meter9";
            this.meter9.PeakLevelDecrement = 1;
            this.meter9.PeakLevelSenseTime = 1000;
            this.meter9.PeakMarkerFallTime = 30;
            this.meter9.Size = new System.Drawing.Size(75, 300);
            this.meter9.TabIndex = 31;
            this.meter9.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter9.TopString = "";
            this.meter9.Value = -60;
            // 
            // meter8
            // 
            this.meter8.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter8.DisplayPeakLevel = false;
            this.meter8.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter8.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter8.Location = new System.Drawing.Point(761, 45);
            colourBlend27.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend27.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter8.MeterColourBlend = colourBlend27;
            this.meter8.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter8.Name = "meter8";
            this.meter8.PeakLevelDecrement = 1;
            this.meter8.PeakLevelSenseTime = 1000;
            this.meter8.PeakMarkerFallTime = 30;
            this.meter8.Size = new System.Drawing.Size(75, 300);
            this.meter8.TabIndex = 30;
            this.meter8.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter8.TopString = "D - Low";
            this.meter8.Value = -60;
            // 
            // meter6
            // 
            this.meter6.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter6.DisplayPeakLevel = false;
            this.meter6.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter6.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter6.Location = new System.Drawing.Point(599, 45);
            colourBlend28.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend28.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter6.MeterColourBlend = colourBlend28;
            this.meter6.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter6.Name = "meter6";
            this.meter6.PeakLevelDecrement = 1;
            this.meter6.PeakLevelSenseTime = 1000;
            this.meter6.PeakMarkerFallTime = 30;
            this.meter6.Size = new System.Drawing.Size(75, 300);
            this.meter6.TabIndex = 29;
            this.meter6.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter6.TopString = "C - Low";
            this.meter6.Value = -60;
            // 
            // meter7
            // 
            this.meter7.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter7.DisplayPeakLevel = false;
            this.meter7.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter7.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter7.Location = new System.Drawing.Point(680, 45);
            colourBlend29.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend29.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter7.MeterColourBlend = colourBlend29;
            this.meter7.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter7.Name = "meter7";
            this.meter7.PeakLevelDecrement = 1;
            this.meter7.PeakLevelSenseTime = 1000;
            this.meter7.PeakMarkerFallTime = 30;
            this.meter7.Size = new System.Drawing.Size(75, 300);
            this.meter7.TabIndex = 28;
            this.meter7.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter7.TopString = "";
            this.meter7.Value = -60;
            // 
            // meter5
            // 
            this.meter5.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter5.DisplayPeakLevel = false;
            this.meter5.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter5.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter5.Location = new System.Drawing.Point(518, 45);
            colourBlend30.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend30.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter5.MeterColourBlend = colourBlend30;
            this.meter5.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter5.Name = "meter5";
            this.meter5.PeakLevelDecrement = 1;
            this.meter5.PeakLevelSenseTime = 1000;
            this.meter5.PeakMarkerFallTime = 30;
            this.meter5.Size = new System.Drawing.Size(75, 300);
            this.meter5.TabIndex = 27;
            this.meter5.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter5.TopString = "";
            this.meter5.Value = -60;
            // 
            // meter4
            // 
            this.meter4.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter4.DisplayPeakLevel = false;
            this.meter4.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter4.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter4.Location = new System.Drawing.Point(437, 45);
            colourBlend31.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend31.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter4.MeterColourBlend = colourBlend31;
            this.meter4.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter4.Name = "meter4";
            this.meter4.PeakLevelDecrement = 1;
            this.meter4.PeakLevelSenseTime = 1000;
            this.meter4.PeakMarkerFallTime = 30;
            this.meter4.Size = new System.Drawing.Size(75, 300);
            this.meter4.TabIndex = 26;
            this.meter4.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter4.TopString = "B - Low";
            this.meter4.Value = -60;
            // 
            // meter3
            // 
            this.meter3.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter3.DisplayPeakLevel = false;
            this.meter3.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter3.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter3.Location = new System.Drawing.Point(356, 45);
            colourBlend32.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend32.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter3.MeterColourBlend = colourBlend32;
            this.meter3.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter3.Name = "meter3";
            this.meter3.PeakLevelDecrement = 1;
            this.meter3.PeakLevelSenseTime = 1000;
            this.meter3.PeakMarkerFallTime = 30;
            this.meter3.Size = new System.Drawing.Size(75, 300);
            this.meter3.TabIndex = 25;
            this.meter3.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter3.TopString = "";
            this.meter3.Value = -60;
            // 
            // meter2
            // 
            this.meter2.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter2.DisplayPeakLevel = false;
            this.meter2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter2.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter2.Location = new System.Drawing.Point(275, 45);
            colourBlend33.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend33.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter2.MeterColourBlend = colourBlend33;
            this.meter2.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter2.Name = "meter2";
            this.meter2.PeakLevelDecrement = 1;
            this.meter2.PeakLevelSenseTime = 1000;
            this.meter2.PeakMarkerFallTime = 30;
            this.meter2.Size = new System.Drawing.Size(75, 300);
            this.meter2.TabIndex = 24;
            this.meter2.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter2.TopString = "A - Low";
            this.meter2.Value = -60;
            // 
            // meter1
            // 
            this.meter1.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.meter1.DisplayPeakLevel = false;
            this.meter1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.meter1.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.meter1.Location = new System.Drawing.Point(194, 45);
            colourBlend34.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend34.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.meter1.MeterColourBlend = colourBlend34;
            this.meter1.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.meter1.Name = "meter1";
            this.meter1.PeakLevelDecrement = 1;
            this.meter1.PeakLevelSenseTime = 1000;
            this.meter1.PeakMarkerFallTime = 30;
            this.meter1.Size = new System.Drawing.Size(75, 300);
            this.meter1.TabIndex = 23;
            this.meter1.TopBoxColour = System.Drawing.Color.Thistle;
            this.meter1.TopString = "";
            this.meter1.Value = -60;
            // 
            // meteringButton
            // 
            this.meteringButton.Location = new System.Drawing.Point(243, 7);
            this.meteringButton.Name = "meteringButton";
            this.meteringButton.Size = new System.Drawing.Size(150, 23);
            this.meteringButton.TabIndex = 22;
            this.meteringButton.Text = "Attach Metering";
            this.meteringButton.UseVisualStyleBackColor = true;
            this.meteringButton.Click += new System.EventHandler(this.OnAttachELDMeteringButtonClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "MAC Address";
            // 
            // macAddressTextBox
            // 
            this.macAddressTextBox.Location = new System.Drawing.Point(98, 9);
            this.macAddressTextBox.Name = "macAddressTextBox";
            this.macAddressTextBox.Size = new System.Drawing.Size(139, 20);
            this.macAddressTextBox.TabIndex = 20;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.willsMeter4);
            this.tabPage5.Controls.Add(this.willsMeter3);
            this.tabPage5.Controls.Add(this.willsMeter2);
            this.tabPage5.Controls.Add(this.willsDeviceIdNumericUpDown);
            this.tabPage5.Controls.Add(this.willsDeviceTypeComboBox);
            this.tabPage5.Controls.Add(this.willsAttachDetachButton);
            this.tabPage5.Controls.Add(this.willsMeter1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1919, 997);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Alex\'s Tab";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // willsMeter4
            // 
            this.willsMeter4.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.willsMeter4.DisplayPeakLevel = false;
            this.willsMeter4.Font = new System.Drawing.Font("Tahoma", 7F);
            this.willsMeter4.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.willsMeter4.Location = new System.Drawing.Point(286, 54);
            colourBlend35.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend35.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.willsMeter4.MeterColourBlend = colourBlend35;
            this.willsMeter4.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.willsMeter4.Name = "willsMeter4";
            this.willsMeter4.PeakLevelDecrement = 1;
            this.willsMeter4.PeakLevelSenseTime = 1000;
            this.willsMeter4.PeakMarkerFallTime = 30;
            this.willsMeter4.Size = new System.Drawing.Size(75, 300);
            this.willsMeter4.TabIndex = 30;
            this.willsMeter4.TopBoxColour = System.Drawing.Color.Thistle;
            this.willsMeter4.TopString = "Ch 4 RMS ";
            this.willsMeter4.Value = -60;
            // 
            // willsMeter3
            // 
            this.willsMeter3.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.willsMeter3.DisplayPeakLevel = false;
            this.willsMeter3.Font = new System.Drawing.Font("Tahoma", 7F);
            this.willsMeter3.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.willsMeter3.Location = new System.Drawing.Point(205, 54);
            colourBlend36.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend36.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.willsMeter3.MeterColourBlend = colourBlend36;
            this.willsMeter3.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.willsMeter3.Name = "willsMeter3";
            this.willsMeter3.PeakLevelDecrement = 1;
            this.willsMeter3.PeakLevelSenseTime = 1000;
            this.willsMeter3.PeakMarkerFallTime = 30;
            this.willsMeter3.Size = new System.Drawing.Size(75, 300);
            this.willsMeter3.TabIndex = 29;
            this.willsMeter3.TopBoxColour = System.Drawing.Color.Thistle;
            this.willsMeter3.TopString = "Ch 3 RMS ";
            this.willsMeter3.Value = -60;
            // 
            // willsMeter2
            // 
            this.willsMeter2.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.willsMeter2.DisplayPeakLevel = false;
            this.willsMeter2.Font = new System.Drawing.Font("Tahoma", 7F);
            this.willsMeter2.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.willsMeter2.Location = new System.Drawing.Point(124, 54);
            colourBlend37.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend37.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.willsMeter2.MeterColourBlend = colourBlend37;
            this.willsMeter2.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.willsMeter2.Name = "willsMeter2";
            this.willsMeter2.PeakLevelDecrement = 1;
            this.willsMeter2.PeakLevelSenseTime = 1000;
            this.willsMeter2.PeakMarkerFallTime = 30;
            this.willsMeter2.Size = new System.Drawing.Size(75, 300);
            this.willsMeter2.TabIndex = 28;
            this.willsMeter2.TopBoxColour = System.Drawing.Color.Thistle;
            this.willsMeter2.TopString = "Ch 2 RMS ";
            this.willsMeter2.Value = -60;
            // 
            // willsDeviceIdNumericUpDown
            // 
            this.willsDeviceIdNumericUpDown.Hexadecimal = true;
            this.willsDeviceIdNumericUpDown.Location = new System.Drawing.Point(205, 28);
            this.willsDeviceIdNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.willsDeviceIdNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.willsDeviceIdNumericUpDown.Name = "willsDeviceIdNumericUpDown";
            this.willsDeviceIdNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.willsDeviceIdNumericUpDown.TabIndex = 27;
            this.willsDeviceIdNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // willsDeviceTypeComboBox
            // 
            this.willsDeviceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.willsDeviceTypeComboBox.FormattingEnabled = true;
            this.willsDeviceTypeComboBox.Location = new System.Drawing.Point(123, 27);
            this.willsDeviceTypeComboBox.Name = "willsDeviceTypeComboBox";
            this.willsDeviceTypeComboBox.Size = new System.Drawing.Size(76, 21);
            this.willsDeviceTypeComboBox.TabIndex = 26;
            // 
            // willsAttachDetachButton
            // 
            this.willsAttachDetachButton.Location = new System.Drawing.Point(42, 25);
            this.willsAttachDetachButton.Name = "willsAttachDetachButton";
            this.willsAttachDetachButton.Size = new System.Drawing.Size(75, 23);
            this.willsAttachDetachButton.TabIndex = 25;
            this.willsAttachDetachButton.Text = "Attach";
            this.willsAttachDetachButton.UseVisualStyleBackColor = true;
            this.willsAttachDetachButton.Click += new System.EventHandler(this.OnWillsAttachDetachButtonClicked);
            // 
            // willsMeter1
            // 
            this.willsMeter1.BottomBoxColour = System.Drawing.Color.MediumAquamarine;
            this.willsMeter1.DisplayPeakLevel = false;
            this.willsMeter1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.willsMeter1.InterlaceColour = System.Drawing.Color.MidnightBlue;
            this.willsMeter1.Location = new System.Drawing.Point(42, 54);
            colourBlend38.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Crimson,
                System.Drawing.Color.Gold,
                System.Drawing.Color.LimeGreen,
                System.Drawing.Color.ForestGreen};
            colourBlend38.Positions = new float[] {
                0F,
                0.25F,
                0.5F,
                1F};
            this.willsMeter1.MeterColourBlend = colourBlend38;
            this.willsMeter1.MeterStyle = Teltetia.Gui.Controls.Meters.Meter.MeterType.Level;
            this.willsMeter1.Name = "willsMeter1";
            this.willsMeter1.PeakLevelDecrement = 1;
            this.willsMeter1.PeakLevelSenseTime = 1000;
            this.willsMeter1.PeakMarkerFallTime = 30;
            this.willsMeter1.Size = new System.Drawing.Size(75, 300);
            this.willsMeter1.TabIndex = 24;
            this.willsMeter1.TopBoxColour = System.Drawing.Color.Thistle;
            this.willsMeter1.TopString = "Ch 1 RMS ";
            this.willsMeter1.Value = -60;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox1);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1919, 997);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Auto Repeat";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.queryRepeatingAnnouncementsButton);
            this.groupBox1.Controls.Add(this.cancelAllButton);
            this.groupBox1.Controls.Add(this.autoRepeatGridControl);
            this.groupBox1.Controls.Add(this.cancelButton);
            this.groupBox1.Location = new System.Drawing.Point(8, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(904, 445);
            this.groupBox1.TabIndex = 86;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Auto Repeat Testing";
            // 
            // queryRepeatingAnnouncementsButton
            // 
            this.queryRepeatingAnnouncementsButton.Location = new System.Drawing.Point(6, 19);
            this.queryRepeatingAnnouncementsButton.Name = "queryRepeatingAnnouncementsButton";
            this.queryRepeatingAnnouncementsButton.Size = new System.Drawing.Size(75, 23);
            this.queryRepeatingAnnouncementsButton.TabIndex = 83;
            this.queryRepeatingAnnouncementsButton.Text = "Query";
            this.queryRepeatingAnnouncementsButton.UseVisualStyleBackColor = true;
            this.queryRepeatingAnnouncementsButton.Click += new System.EventHandler(this.OnQueryRepeatingAnnouncementsButtonClicked);
            // 
            // cancelAllButton
            // 
            this.cancelAllButton.Location = new System.Drawing.Point(168, 19);
            this.cancelAllButton.Name = "cancelAllButton";
            this.cancelAllButton.Size = new System.Drawing.Size(75, 23);
            this.cancelAllButton.TabIndex = 85;
            this.cancelAllButton.Text = "Cancel All";
            this.cancelAllButton.UseVisualStyleBackColor = true;
            this.cancelAllButton.Click += new System.EventHandler(this.cancelAllButton_Click);
            // 
            // autoRepeatGridControl
            // 
            this.autoRepeatGridControl.Location = new System.Drawing.Point(6, 48);
            this.autoRepeatGridControl.MainView = this.autoRepeatGridView;
            this.autoRepeatGridControl.Name = "autoRepeatGridControl";
            this.autoRepeatGridControl.Size = new System.Drawing.Size(888, 386);
            this.autoRepeatGridControl.TabIndex = 82;
            this.autoRepeatGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.autoRepeatGridView});
            // 
            // autoRepeatGridView
            // 
            this.autoRepeatGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn23,
            this.gridColumn24});
            this.autoRepeatGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.autoRepeatGridView.GridControl = this.autoRepeatGridControl;
            this.autoRepeatGridView.Name = "autoRepeatGridView";
            this.autoRepeatGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.autoRepeatGridView.OptionsBehavior.ReadOnly = true;
            this.autoRepeatGridView.OptionsCustomization.AllowColumnMoving = false;
            this.autoRepeatGridView.OptionsCustomization.AllowColumnResizing = false;
            this.autoRepeatGridView.OptionsCustomization.AllowFilter = false;
            this.autoRepeatGridView.OptionsCustomization.AllowGroup = false;
            this.autoRepeatGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.autoRepeatGridView.OptionsCustomization.AllowSort = false;
            this.autoRepeatGridView.OptionsDetail.EnableMasterViewMode = false;
            this.autoRepeatGridView.OptionsMenu.EnableColumnMenu = false;
            this.autoRepeatGridView.OptionsMenu.EnableFooterMenu = false;
            this.autoRepeatGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.autoRepeatGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.autoRepeatGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.autoRepeatGridView.OptionsSelection.MultiSelect = true;
            this.autoRepeatGridView.OptionsView.ShowGroupPanel = false;
            this.autoRepeatGridView.OptionsView.ShowIndicator = false;
            this.autoRepeatGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.OnAutoRepeatGridRowClicked);
            // 
            // gridColumn21
            // 
            this.gridColumn21.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn21.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn21.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn21.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn21.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn21.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn21.Caption = "Id";
            this.gridColumn21.FieldName = "Id";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowEdit = false;
            this.gridColumn21.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn21.OptionsColumn.AllowMove = false;
            this.gridColumn21.OptionsColumn.ReadOnly = true;
            this.gridColumn21.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn21.OptionsFilter.AllowFilter = false;
            this.gridColumn21.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 0;
            // 
            // gridColumn22
            // 
            this.gridColumn22.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn22.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn22.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn22.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn22.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn22.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn22.Caption = "Interval";
            this.gridColumn22.FieldName = "RepeatInterval";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.OptionsColumn.AllowEdit = false;
            this.gridColumn22.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn22.OptionsColumn.AllowMove = false;
            this.gridColumn22.OptionsColumn.ReadOnly = true;
            this.gridColumn22.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn22.OptionsFilter.AllowFilter = false;
            this.gridColumn22.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 2;
        }
        #endregion


	}
}
