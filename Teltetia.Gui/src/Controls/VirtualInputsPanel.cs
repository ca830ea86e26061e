/*
 * Edits an LSI's virtual inputs in a grid. SetControlDetail copies each LSIInput into an
 * LSIInputHelper row, keeps the rows in a BindingList bound to the grid, and lets the user edit,
 * add or delete them; SetEntityDetail then writes the rows back as new LSIInput objects.
 * SetControlDetail must run first, since it sets the lsi, world and row list that the other
 * members read. Each row's Function decides which editor and which display text its Type,
 * EmergencyZone and EmergencyMessage cells get. Two placeholder zones stand in for ResetAll and
 * SilenceAll targets and become the AllSystemEmergencyZones flag on save. Grid edits, adds and
 * deletes raise AfterModified.
 */
namespace Teltetia.Gui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    //===========================================================================
    //
    //  View class
    //
    //      Class to display LSI virtual inputs.
    //
    //===========================================================================

    public partial class VirtualInputsPanel : UserControl
    {
        #region Nested Types
        /// <summary>
        /// Editable copy of one LSIInput that the grid binds to, so edits stay in the panel until
        /// SetEntityDetail copies them back; its property names are the grid's field names, such as
        /// Channel and EmergencyZone.
        /// </summary>
        class LSIInputHelper
        {
            #region Private Storage

            private int channel;
            private String name;
            private String description;
            private LSIInputFunctions function;
            private DigitalControlInputThresholdLevels logicLevel;
            private EmergencyFaultTypes type;
            private EmergencyZone emergencyZone;
            private EmergencyMessage emergencyMessage;
            private LSIInputActiveLogicStates activeState;

            #endregion

            #region Constructor

            /// <summary>
            /// Gives the type a parameterless constructor, which BindingList&lt;T&gt; needs to
            /// create new items itself; the channel is 0.
            /// </summary>
            public LSIInputHelper() : this(0) { }

            /// <summary>
            /// Defaults for a new row: disabled function, TTL level, low active state, no fault
            /// type and no zone or message. buttonNewRow_Click overwrites Name, Description,
            /// Function, Type and EmergencyMessage afterwards.
            /// </summary>
            public LSIInputHelper(int channel)
            {
                this.Channel = channel;
                this.Name = Resources.IdChannel;
                this.Description = String.Empty;
                this.Function = LSIInputFunctions.Disabled;
                this.LogicLevel = DigitalControlInputThresholdLevels.TTL;
                this.Type = EmergencyFaultTypes.None;
                this.ActiveState = LSIInputActiveLogicStates.Low;
                this.EmergencyZone = null;
                this.EmergencyMessage = null;
            }

            /// <summary>
            /// Copies every value of the source, including its zone and message objects;
            /// SetControlDetail then adjusts the message, and the zone for ResetAll and SilenceAll.
            /// </summary>
            public LSIInputHelper(LSIInput source)
            {
                this.Channel = source.Channel;
                this.Name = source.Name;
                this.Description = source.Description;
                this.Function = source.Function;
                this.LogicLevel = source.LogicLevel;
                this.Type = source.Type;
                this.EmergencyZone = source.EmergencyZone;
                this.EmergencyMessage = source.EmergencyMessage;
                this.ActiveState = source.ActiveState;
            }

            #endregion

            #region Public Properties

            public int Channel
            {
                get { return this.channel; }
                set { this.channel = value; }
            }

            public String Name
            {
                get { return this.name; }
                set { this.name = value; }
            }
            
            public String Description
            {
                get { return this.description; }
                set { this.description = value; }
            }

            public LSIInputFunctions Function
            {
                get { return this.function; }
                set { this.function = value; }
            }

            public DigitalControlInputThresholdLevels LogicLevel
            {
                get { return this.logicLevel; }
                set { this.logicLevel = value; }
            }

            public EmergencyFaultTypes Type
            {
                get { return this.type; }
                set { this.type = value;}
            }

            public EmergencyZone EmergencyZone
            {
                get { return this.emergencyZone; }
                set { this.emergencyZone = value; }
            }

            public EmergencyMessage EmergencyMessage
            {
                get { return this.emergencyMessage; }
                set { this.emergencyMessage = value; }
            }

            public LSIInputActiveLogicStates ActiveState
            {
                get { return this.activeState; }
                set { this.activeState = value; }
            }

            #endregion
        }

        #endregion

        #region Private Storage

        /// <summary>
        /// LSI being edited; set by SetControlDetail and rewritten by SetEntityDetail.
        /// </summary>
        private LSI lsi;
        /// <summary>
        /// World of that LSI, the source of the zone and message choices and of MuteMessage.
        /// </summary>
        private World world;
        /// <summary>
        /// Rows shown in the grid and also its DataSource; the New button stops adding at 500.
        /// </summary>
        private BindingList<LSIInputHelper> virtualInputs;
        /// <summary>
        /// Two placeholder zones built in the constructor: index 0 named IdAllLSIEmergencyZones,
        /// index 1 named IdAllEmergencyZonesInSystem. SetControlDetail, SetEntityDetail and
        /// LoadComboBoxes rely on this order.
        /// </summary>
        private List<EmergencyZone> masterSlaveEmergencyZones;


        #endregion

        #region Public interface

        /// <summary>
        ///   the number of virtual inputs created
        /// </summary>
        /// <value>The virtual input count.</value>
        public int VirtualInputCount
        {
            get
            {
                // Throws until SetControlDetail has created the list.
                return this.virtualInputs.Count;
            }
        }

        #endregion

        #region Constructor/Initialize
        // ----- constructors -------------------------------------------------
        //
        // constructor()
        //
        public VirtualInputsPanel()
        {
            // The placeholders are created once per panel, so later == checks against them keep
            // matching the same objects across loads and saves.
            InitializeComponent();
            this.masterSlaveEmergencyZones = new List<EmergencyZone>();
            EmergencyZone masterSlaveEmergencyZone = new EmergencyZone();
            masterSlaveEmergencyZone.Name = Resources.IdAllLSIEmergencyZones;
            this.masterSlaveEmergencyZones.Add(masterSlaveEmergencyZone);
            masterSlaveEmergencyZone = new EmergencyZone();
            masterSlaveEmergencyZone.Name = Resources.IdAllEmergencyZonesInSystem;
            this.masterSlaveEmergencyZones.Add(masterSlaveEmergencyZone);
        }

        #endregion

        /// <summary>
        /// Raised with no arguments after the user changes a cell, adds a row or deletes one.
        /// </summary>
        public event Action AfterModified;

        // ----- Initialize ---------------------------------------------------
        //
        public void SetControlDetail(LSI lsi)
        {
            this.lsi = lsi;

            this.world = lsi.World;

            // Must follow the two assignments above, because LoadComboBoxes reads both lsi and
            // world.
            this.LoadComboBoxes();

            // A new list replaces any earlier one, so calling this again discards unsaved grid
            // edits.
            this.virtualInputs = new BindingList<LSIInputHelper>();
            foreach (LSIInput lsiInput in lsi.VirtualInputs)
            {
                LSIInputHelper lsiInputHelper = new LSIInputHelper(lsiInput);
                
                // A row without a message shows, and is saved with, the world's MuteMessage
                // instead of null.
                if(lsiInputHelper.EmergencyMessage == null)
                {
                    lsiInputHelper.EmergencyMessage = world.EmergencyMessages.MuteMessage;
                }
                
                // For ResetAll and SilenceAll the stored zone is replaced by a placeholder chosen
                // from AllSystemEmergencyZones. True gives index 1 and false gives index 0, which
                // SetEntityDetail turns back into the flag.
                if ( lsiInput.Function == LSIInputFunctions.ResetAll
                  || lsiInput.Function == LSIInputFunctions.SilenceAll)
                {
                    if(lsiInput.AllSystemEmergencyZones == true)
                    {
                        lsiInputHelper.EmergencyZone = this.masterSlaveEmergencyZones[1];
                    }
                    else
                    {
                        lsiInputHelper.EmergencyZone = this.masterSlaveEmergencyZones[0];
                    }
                }

                this.virtualInputs.Add(lsiInputHelper);
            }

            // Binding the list makes adds and deletes in the grid change it directly.
            this.gridVirtualInputs.DataSource = this.virtualInputs;

            // Applies the 500-row cap to loaded data that already holds that many rows.
            if(this.virtualInputs.Count >= 500)
            {
                this.newRowButton.Enabled = false;
            }

            //Load images for the ToolStrip buttons
            this.newRowButton.Image = ImageService.GetBitmap("new.bmp");
            this.deleteRowButton.Image = ImageService.GetBitmap("delete.bmp");
        }

        // ----- SetEntityDetail ----------------------------------------------
        //
        public void SetEntityDetail()
        {
            // Rebuilds the LSI's list from scratch, so rows deleted in the grid disappear and each
            // saved input is a new LSIInput marked as Virtual.
            this.lsi.VirtualInputs.Clear();
            foreach (LSIInputHelper entity in this.virtualInputs)
            {
                LSIInput lsiInput = new LSIInput();
                lsiInput.InputType = LSIInputType.Virtual;
                lsiInput.Channel = entity.Channel;
                lsiInput.Name = entity.Name;
                lsiInput.Description = entity.Description;
                lsiInput.Function = entity.Function;
                lsiInput.LogicLevel = entity.LogicLevel;
                lsiInput.Type = entity.Type;
                lsiInput.ActiveState = entity.ActiveState;
                
                // ResetAll and SilenceAll save only the flag, not a zone: it is true when the row
                // holds the index 1 placeholder, and false for the index 0 placeholder or anything
                // else.
                if ( entity.Function == LSIInputFunctions.ResetAll
                  || entity.Function == LSIInputFunctions.SilenceAll)
                {
                    if(entity.EmergencyZone == this.masterSlaveEmergencyZones[1])
                    {
                        lsiInput.AllSystemEmergencyZones = true;
                    }
                    else
                    {
                        lsiInput.AllSystemEmergencyZones = false;
                    }
                }
                else
                {
                    // The zone is dropped when it is null, or when it has the IdNone name and no
                    // World.
                    if (entity.EmergencyZone == null || (entity.EmergencyZone.Name == Teltetia.Resource.Resources.IdNone && entity.EmergencyZone.World == null))
                    {
                        lsiInput.EmergencyZone = null;
                    }
                    else
                    {
                        lsiInput.EmergencyZone = entity.EmergencyZone;
                    }
                }

                // A zone whose Id is 0 is also saved as null, whichever branch set it.
                if(lsiInput.EmergencyZone != null && lsiInput.EmergencyZone.Id == 0)
                {
                    lsiInput.EmergencyZone = null;
                }

                // The message is copied for every function, not only Alarm, so a non-Alarm row
                // keeps its MuteMessage.
                lsiInput.EmergencyMessage = entity.EmergencyMessage;

                this.lsi.VirtualInputs.Add(lsiInput);
            }
        }

        public Boolean ValidateConfiguration()
        {
            // Checks rows in grid order and stops at the first Alarm, Reset, ResetAll or
            // SilenceAll row that has no zone, warning with its channel and returning false. An
            // empty list, or one without such rows, returns true.
            foreach(LSIInputHelper entity in this.virtualInputs)
            {
                if(entity.Function == LSIInputFunctions.Alarm || entity.Function == LSIInputFunctions.Reset)
                {
                    if(entity.EmergencyZone == null)
                    {
                        MessageService.ShowWarning(String.Format(Resources.IdVirtualInputHasNoEmergencyZone, entity.Channel));
                        return false;
                    }
                }
                if(entity.Function == LSIInputFunctions.ResetAll || entity.Function == LSIInputFunctions.SilenceAll)
                {
                    if(entity.EmergencyZone == null)
                    {
                        MessageService.ShowWarning(String.Format(Resources.IdVirtualInputHasNoEmergencyZone, entity.Channel));
                        return false;
                    }
                }
            }
            return true;
        }

        public void UpdateEmergencyItems()
        {
            // Reloads the combo choices, then clears any row zone that is neither in
            // world.EmergencyZones nor a placeholder, and any message that is not in
            // world.EmergencyMessages, so rows stop pointing at removed items.
            this.LoadComboBoxes();
            
            // Reads the rows through the grid's DataSource; when the grid isn't bound to such a
            // list, only the combo reload happens.
            BindingList<LSIInputHelper> virtualInputs = this.gridVirtualInputs.DataSource as BindingList<LSIInputHelper>;
            
            if(virtualInputs != null)
            {
                for(int i = 0; i < virtualInputs.Count; i++) 
                {
                    LSIInputHelper entity = virtualInputs[i];
                    
                    if(entity.EmergencyZone != null)
                    {
                        bool found = false;
                        
                        foreach(EmergencyZone item in this.world.EmergencyZones)
                        {
                            if(entity.EmergencyZone == item)
                            {
                                found = true;
                                break;
                            }
                        }
                        
                        if(found == false)
                        {
                            foreach(EmergencyZone item in this.masterSlaveEmergencyZones)
                            {
                                if(entity.EmergencyZone == item)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                        
                        if(found == false)
                        {
                            // A cleared zone then fails ValidateConfiguration for the functions
                            // that need one.
                            entity.EmergencyZone = null;
                        }
                    }

                    if(entity.EmergencyMessage != null)
                    {
                        bool found = false;
                        
                        foreach(EmergencyMessage item in this.world.EmergencyMessages)
                        {
                            if(entity.EmergencyMessage == item)
                            {
                                found = true;
                                break;
                            }
                        }

                        if(found == false)
                        {
                            entity.EmergencyMessage = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refills each repository combo from scratch, so repeated calls don't duplicate items. The
        /// function, logic level and fault type lists come from the enums; the zone and message
        /// lists come from the world.
        /// </summary>
        public void LoadComboBoxes()
        {
            //
            // load the choices for function
            //
            this.functionComboBox.Items.Clear();
            this.functionComboBox.Items.AddRange(EnumComboBoxItem<LSIInputFunctions>.GetComboBoxArray());

            //
            //  load the choices for LogicLevel
            //
            this.logicLevelComboBox.Items.Clear();
            this.logicLevelComboBox.Items.AddRange(EnumComboBoxItem<DigitalControlInputThresholdLevels>.GetComboBoxArray());

            //
            //  load the choices for fault types
            //
            this.typeComboBox.Items.Clear();
            this.typeComboBox.Items.AddRange(EnumComboBoxItem<EmergencyFaultTypes>.GetComboBoxArray());

            //
            //  load the choices for zone assignment
            //
            this.zoneComboBox.Items.Clear();
            foreach (EmergencyZone item in this.world.EmergencyZones)
            {
                this.zoneComboBox.Items.Add(item);
            }

            //
            //  load the choices for master/slave zone assignment
            //
            this.masterSlaveZoneComboBox.Items.Clear();
            // The index 0 placeholder is always offered; index 1 is offered only when this LSI is
            // master and the world holds more than one LSI.
            this.masterSlaveZoneComboBox.Items.Add(this.masterSlaveEmergencyZones[0]);
            if (this.lsi.IsMaster && this.lsi.World.LSIs.Count > 1)
            {
                this.masterSlaveZoneComboBox.Items.Add(this.masterSlaveEmergencyZones[1]);
            }

            //
            //  load the choices for message assignment
            //
            this.messageComboBox.Items.Clear();
            foreach (EmergencyMessage item in this.world.EmergencyMessages)
            {
                this.messageComboBox.Items.Add(item);
            }
        }

        private Int32 FindFreeVirtualInputChannel()
        {
            //
            //  Find first unused channel number
            //
            List<Int32> channels = new List<Int32>();
            // Returns the lowest channel number from 1 upward that no row uses. The sorted
            // channels are compared with their 1-based positions, and the first mismatch is the
            // gap: [1,2,3,5] fails at position 4 and gives 4, [1,2,3] has no gap and gives 4, and
            // an empty list gives 1.
            for (Int32 i = 0; i < this.virtualInputs.Count; ++i)
            {
                channels.Add(this.virtualInputs[i].Channel);
            }
            channels.Sort();
            for (Int32 i = 0; i < channels.Count; ++i)
            {
                if (channels[i] != i + 1)
                {
                    return i + 1;
                }
            }
            return channels.Count + 1;
        }

        private void RaiseAfterModified()
        {
            // The null check skips the call when no handler is attached. Callers inside
            // EditValueChanging handlers run it before the new value reaches the row.
            if (this.AfterModified != null)
            {
                this.AfterModified();
            }
        }

        private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView view = null;

            // Only the virtual inputs view is handled; other senders leave the cell as drawn.
            if (sender == this.viewVirtualInputs)
            {
                view = this.viewVirtualInputs;
            }

            if (view != null)
            {
                // GetRow gives null for handles without a data object, which skips the custom
                // text.
                LSIInputHelper lsiInput = view.GetRow(e.RowHandle) as LSIInputHelper;
                if (lsiInput != null)
                {
                    // Blanks cells that don't apply to the row's Function: LogicLevel and
                    // ActiveState for Disabled, and Type for anything but Fault.
                    if (e.Column.FieldName == "LogicLevel")
                    {
                        if (lsiInput.Function == LSIInputFunctions.Disabled)
                        {
                            e.DisplayText = String.Empty;
                            return;
                        }
                    }
                    else if (e.Column.FieldName == "ActiveState")
                    {
                        if (lsiInput.Function == LSIInputFunctions.Disabled)
                        {
                            e.DisplayText = String.Empty;
                            return;
                        }
                    }
                    else if (e.Column.FieldName == "Type")
                    {
                        if (lsiInput.Function != LSIInputFunctions.Fault)
                        {
                            e.DisplayText = String.Empty;
                            return;
                        }
                    }
                    else if (e.Column.FieldName == "EmergencyZone")
                    {
                        // Zone text is shown only for Alarm, Reset, ResetAll and SilenceAll; there
                        // a missing zone reads IdNone, the case ValidateConfiguration rejects.
                        e.DisplayText = String.Empty;
                        if (lsiInput.Function == LSIInputFunctions.Alarm
                            || lsiInput.Function == LSIInputFunctions.Reset
                            || lsiInput.Function == LSIInputFunctions.ResetAll
                            || lsiInput.Function == LSIInputFunctions.SilenceAll)
                        {
                            if (lsiInput.EmergencyZone != null)
                            {
                                e.DisplayText = lsiInput.EmergencyZone.ToString();
                            }
                            else
                            {
                                e.DisplayText = Resources.IdNone;
                            }
                            return;
                        }
                        else
                        {
                            e.DisplayText = String.Empty;
                            return;
                        }
                    }
                    else if (e.Column.FieldName == "EmergencyMessage")
                    {
                        e.DisplayText = String.Empty;
                        // Message text is shown only for Alarm rows, using the message's Name.
                        if (lsiInput.Function == LSIInputFunctions.Alarm)
                        {
                            if (lsiInput.EmergencyMessage != null)
                            {
                                e.DisplayText = lsiInput.EmergencyMessage.Name;
                            }
                        }
                        else
                        {
                            e.DisplayText = String.Empty;
                        }
                    }
                }
            }
        }

        // ----- gridView_CustomRowCellEdit -----------------------------------
        //
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Reads Function from the row to pick the editor for the cell being edited; columns
            // other than the four handled below keep their designer editors.
            object value = viewVirtualInputs.GetRowCellValue(e.RowHandle, viewVirtualInputs.Columns["Function"]);

            if (value != null)
            {
                LSIInputFunctions function = (LSIInputFunctions)value;
                if (e.Column.FieldName == "LogicLevel")
                {
                    if(function ==  LSIInputFunctions.Disabled)
                    {
                        // disabledComboBox is read-only and hides its text, so cells that don't
                        // apply can't be edited.
                        e.RepositoryItem = this.disabledComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = this.logicLevelComboBox;
                    }
                }
                else if (e.Column.FieldName == "Type")
                {
                    if(function != LSIInputFunctions.Fault)
                    {
                        e.RepositoryItem = this.disabledComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = this.typeComboBox;
                    }
                }
                else if (e.Column.FieldName == "EmergencyZone")
                {
                    // Alarm and Reset pick from the world's zones, ResetAll and SilenceAll pick
                    // only from the placeholders, and other functions get the read-only editor.
                    if (function == LSIInputFunctions.Alarm || function == LSIInputFunctions.Reset)
                    {
                        e.RepositoryItem = this.zoneComboBox;
                    }
                    else if (function == LSIInputFunctions.ResetAll
                            || function == LSIInputFunctions.SilenceAll)
                    {
                        e.RepositoryItem = this.masterSlaveZoneComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = this.disabledComboBox;
                    }
                }
                else if (e.Column.FieldName == "EmergencyMessage")
                {
                    if (function == LSIInputFunctions.Alarm)
                    {
                        e.RepositoryItem = this.messageComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = this.disabledComboBox;
                    }
                }
            }
        }

        // ----- listFaultInputFunction_EditValueChanging ---------------------
        //
        private void listFaultInputFunction_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // The combo items are EnumComboBoxItem wrappers; swapping in the enum value makes the
            // grid store a LSIInputFunctions in the row's Function property.
            e.NewValue = (e.NewValue as EnumComboBoxItem<LSIInputFunctions>).Value;

            // The zone is changed on the focused row directly, because this runs before the new
            // Function is stored.
            LSIInputHelper selectedLSIInput = this.viewVirtualInputs.GetRow(this.viewVirtualInputs.FocusedRowHandle) as LSIInputHelper;

            if (selectedLSIInput != null)
            {
                if ((LSIInputFunctions)e.NewValue == LSIInputFunctions.ResetAll
                    || (LSIInputFunctions)e.NewValue == LSIInputFunctions.SilenceAll)
                {
                    // Switching to ResetAll or SilenceAll preselects the first master/slave
                    // choice, the index 0 placeholder.
                    selectedLSIInput.EmergencyZone = this.masterSlaveZoneComboBox.Items[0] as EmergencyZone;
                }
                else
                {
                    // Switching to any other function removes a placeholder zone, while a real
                    // zone is kept.
                    for (int i = 0; i < this.masterSlaveEmergencyZones.Count; ++i)
                    {
                        if (selectedLSIInput.EmergencyZone == this.masterSlaveEmergencyZones[i])
                        {
                            selectedLSIInput.EmergencyZone = null;
                            break;
                        }
                    }
                }
            }

            this.RaiseAfterModified();
        }

        private void listFaultInputLogicLevel_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Same unwrapping as for Function, here to the logic level enum.
            DigitalControlInputThresholdLevels newValue = (e.NewValue as EnumComboBoxItem<DigitalControlInputThresholdLevels>).Value;
            e.NewValue = newValue;

            // Choosing TTL sets the focused row's ActiveState to Low.
            if (newValue == DigitalControlInputThresholdLevels.TTL && this.viewVirtualInputs != null)
            {
                // if New Value is Low, flip the state
                this.viewVirtualInputs.SetRowCellValue(this.viewVirtualInputs.FocusedRowHandle,this.viewVirtualInputs.Columns["ActiveState"], LSIInputActiveLogicStates.Low);
            }

            this.RaiseAfterModified();
        }

        private void listFaultInputType_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Unwraps the fault type item to its enum value before it is stored.
            e.NewValue = (e.NewValue as EnumComboBoxItem<EmergencyFaultTypes>).Value;

            this.RaiseAfterModified();
        }

        /// <summary>
        /// The zone, master/slave zone and message combos hold the objects themselves, so nothing
        /// needs unwrapping and only AfterModified is raised.
        /// </summary>
        private void repositoryComboBox_EditValueChanging(object sender, ChangingEventArgs e)
        {
            this.RaiseAfterModified();
        }

        // ----- listFaultInputFunction_EditValueChanged ----------------------
        //
        private void listFaultInputFunction_EditValueChanged(object sender, EventArgs e)
        {
            if (this.viewVirtualInputs != null)
            {
                // PostEditor writes the chosen Function into the row at once, so CustomRowCellEdit
                // and CustomDrawCell see it for the row's other cells without the user leaving the
                // cell.
                this.viewVirtualInputs.PostEditor();
            }
        }

        private void textEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            this.RaiseAfterModified();
        }

        // ----- listFaultInputFunction_CustomDisplayText ---------------------
        //
        private void listFaultInputFunction_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Shows the resource text whose key is "Id" plus the enum name, so Fault looks up
                // IdFault; ResourceManager.GetString returns null for a missing key.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        // ----- listFaultInputLogicLevel_CustomDisplayText -------------------
        //
        private void listFaultInputLogicLevel_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Same resource lookup for logic levels, so TTL looks up IdTTL.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        // ----- listFaultInputType_CustomDisplayText -------------------------
        //
        private void listFaultInputType_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Same resource lookup for fault types, so None looks up IdNone.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        // ----- viewVirtualInputs_KeyUp --------------------------------------
        //
        private void viewVirtualInputs_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key acts only when a data row is focused; negative handles, such as the
            // new-item row, are ignored.
            if (e.KeyCode == Keys.Delete && this.viewVirtualInputs.FocusedRowHandle > -1)
            {
                this.buttonDeleteRow_Click(sender, e);
            }
        }

        // ----- buttonNewRow_Click -------------------------------------------
        //
        private void buttonNewRow_Click(object sender, EventArgs e)
        {
            // Adds a row only below the 500 cap. The row gets the first free channel, the Fault
            // function and the mute message, and its name is the IdVirtualInputChannel text
            // followed by the channel, so channel 4 ends in " 4".
            if (this.virtualInputs.Count < 500)
            {
                LSIInputHelper entity = new LSIInputHelper(FindFreeVirtualInputChannel());
                entity.Name = String.Format("{0} {1}", Resources.IdVirtualInputChannel, entity.Channel);
                entity.Description = Resources.IdVirtualInputChannel;
                entity.Function = LSIInputFunctions.Fault;
                entity.Type = EmergencyFaultTypes.None;
                entity.EmergencyMessage = this.world.EmergencyMessages.MuteMessage;
                this.virtualInputs.Add(entity);
                this.RaiseAfterModified();

                // The button is disabled at the cap, and a delete enables it again.
                if(this.virtualInputs.Count >= 500)
                {
                    this.newRowButton.Enabled = false;
                }
            }
        }

        // ----- buttonDeleteRow_Click ----------------------------------------
        //
        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            if (this.viewVirtualInputs.FocusedRowHandle > -1)
            {
                // DeleteRow removes the item from the bound list, so the count checked below
                // already reflects the deletion.
                this.viewVirtualInputs.DeleteRow(this.viewVirtualInputs.FocusedRowHandle);
                this.RaiseAfterModified();

                if (this.virtualInputs.Count < 500)
                {
                    this.newRowButton.Enabled = true;
                }
            }
        }
    }
}
