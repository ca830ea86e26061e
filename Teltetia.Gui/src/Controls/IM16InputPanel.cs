/*
 * A WinForms user control that edits the 16 inputs of an LSI's IM16 option module in a DevExpress
 * grid. SetControlDetail copies the device inputs into private LSIInputHelper rows, fills the
 * combo box editors from the LSI's World and binds the rows to the grid. Grid edits change only
 * those rows, and SetEntityDetail later writes them back onto the LSI's IM16 inputs. The grid
 * events pick a cell's editor and display text from that row's Function, and every edit raises
 * AfterModified. For ResetAll and SilenceAll inputs, two placeholder zones stand in for the
 * device's AllSystemEmergencyZones flag on the way in and are turned back into that flag on the
 * way out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Editing panel for one LSI's IM16 inputs; SetControlDetail must run before the other public
    /// methods because they read lsi, world and optionModule.
    /// </summary>
    public class IM16InputPanel : UserControl
    {
        /// <summary>
        /// LSI being edited, set by SetControlDetail; SetEntityDetail writes the edited inputs back
        /// onto its OptionModule.
        /// </summary>
        private LSI lsi;
        /// <summary>
        /// World of the LSI, used for the zone and message lists and for the mute-message fallback.
        /// </summary>
        private World world;

        /// <summary>
        /// Editable copy of the IM16 inputs; stays null when the LSI has no IM16 module, in which
        /// case validation passes and SetEntityDetail clears the LSI's OptionModule.
        /// </summary>
        private LSIOptionModuleHelper optionModule;
        /// <summary>
        /// Two placeholder zones: index 0 means all zones of this LSI, index 1 means all zones in
        /// the system. The rows' zones are matched against these instances with ==.
        /// </summary>
        private List<EmergencyZone> masterSlaveEmergencyZones;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridIM16;
        private GridView viewIM16;
        private GridColumn gridColumn1;
        private GridColumn gridColumn7;
        private RepositoryItemTextEdit editIM16Name;
        private GridColumn gridColumn9;
        private RepositoryItemTextEdit editIM16Description;
        private GridColumn gridColumn2;
        private RepositoryItemComboBox functionComboBox;
        private GridColumn gridColumn3;
        private RepositoryItemComboBox logicLevelComboBox;
        private GridColumn gridColumn8;
        private RepositoryItemComboBox activeStateComboBox;
        private GridColumn gridColumn4;
        private RepositoryItemComboBox typeComboBox;
        private GridColumn gridColumn5;
        private RepositoryItemComboBox zoneComboBox;
        private RepositoryItemComboBox masterSlaveZoneComboBox;
        private GridColumn gridColumn6;
        private RepositoryItemComboBox messageComboBox;
        private RepositoryItemComboBox disabledComboBox;
        private RepositoryItemComboBox disabledActiveStateComboBox;

        /// <summary>
        /// Raised from the editors' EditValueChanging handlers, so it fires while the value is
        /// changing, before the grid commits it to the row.
        /// </summary>
        public event Action AfterModified;

        public IM16InputPanel()
        {
            InitializeComponent();

            // Order matters: the rest of the class reads index 0 as "all LSI zones" and index 1 as
            // "all zones in system".
            masterSlaveEmergencyZones = new List<EmergencyZone>();
            masterSlaveEmergencyZones.Add(new EmergencyZone() { Name = Resources.IdAllLSIEmergencyZones });
            masterSlaveEmergencyZones.Add(new EmergencyZone() { Name = Resources.IdAllEmergencyZonesInSystem });
        }

        /// <summary>
        /// Loads the panel for an LSI. The grid is bound and the combo boxes are filled only when
        /// the LSI already has an option module; the text length limits are set in every case.
        /// </summary>
        public void SetControlDetail(LSI lsi)
        {
            this.lsi = lsi;
            world = lsi.World;

            if (lsi.OptionModule != null)
            {
                // Order matters: the device inputs are copied first, the lists are filled from
                // world (set just above), and only then is the grid bound to the copied rows.
                LoadOptionModuleFromDevice();

                LoadComboBoxes();

                LoadOptionModuleDataIntoConfigScreen();
            }

            editIM16Name.MaxLength = 30;
            editIM16Description.MaxLength = 99;
        }

        /// <summary>
        /// Writes the grid rows back onto the LSI's IM16 module, creating the module if the LSI has
        /// none. Calling ValidateConfiguration first catches rows that would be written without a
        /// required zone.
        /// </summary>
        public void SetEntityDetail()
        {
            if (optionModule == null)
            {
                lsi.OptionModule = null;
                return;
            }

            LSIOptionModuleHelper om = optionModule;

            // A new IM16 gets its module type set here, because nothing else in this method sets
            // it.
            if (lsi.OptionModule == null)
            {
                lsi.OptionModule = new IM16();
                lsi.OptionModule.OptionModuleType = LSIOptionModuleType.IM16;
            }

            IM16 im16 = lsi.OptionModule as IM16;

            // Field-by-field copy into the device's existing input objects; each input is also
            // pointed back at its module and tagged as an IM16 input.
            for (int i = 0; i < om.Inputs.Length; i++)
            {
                im16.Inputs[i].OptionModule = im16;
                im16.Inputs[i].InputType = LSIInputType.IM16;
                im16.Inputs[i].Channel = om.Inputs[i].Channel;
                im16.Inputs[i].Name = om.Inputs[i].Name;
                im16.Inputs[i].Description = om.Inputs[i].Description;
                im16.Inputs[i].Function = om.Inputs[i].Function;
                im16.Inputs[i].LogicLevel = om.Inputs[i].LogicLevel;
                im16.Inputs[i].ActiveState = om.Inputs[i].ActiveState;
                im16.Inputs[i].Type = om.Inputs[i].Type;

                // ResetAll and SilenceAll keep only a flag. The placeholder at index 1 sets
                // AllSystemEmergencyZones to true; any other zone, including placeholder 0, sets
                // it to false. This branch leaves the device input's EmergencyZone as it was.
                if (om.Inputs[i].Function == LSIInputFunctions.ResetAll
                    || om.Inputs[i].Function == LSIInputFunctions.SilenceAll)
                {
                    if (om.Inputs[i].EmergencyZone == masterSlaveEmergencyZones[1])
                    {
                        im16.Inputs[i].AllSystemEmergencyZones = true;
                    }
                    else
                    {
                        im16.Inputs[i].AllSystemEmergencyZones = false;
                    }
                }
                else if (om.Inputs[i].EmergencyZone == null
                    || (om.Inputs[i].EmergencyZone.Name == Resources.IdNone
                    && om.Inputs[i].EmergencyZone.World == null))
                {
                    im16.Inputs[i].EmergencyZone = null;
                }
                else
                {
                    im16.Inputs[i].EmergencyZone = om.Inputs[i].EmergencyZone;
                }

                // A zone whose Id is 0 is stored as null, whichever branch above set it.
                if (im16.Inputs[i].EmergencyZone != null && im16.Inputs[i].EmergencyZone.Id == 0)
                {
                    im16.Inputs[i].EmergencyZone = null;
                }

                // The message is copied for every function, not only for Alarm rows, which are the
                // only rows where the grid shows it.
                im16.Inputs[i].EmergencyMessage = om.Inputs[i].EmergencyMessage;
            }

        }

        /// <summary>
        /// Checks the rows in channel order and stops at the first bad one, shows a warning naming
        /// its channel and returns false. Alarm and Reset rows must have a zone, and so must
        /// ResetAll and SilenceAll rows. Example: channel 3 set to Alarm with no zone gives a
        /// warning formatted with 3. Rows with any other function are not checked.
        /// </summary>
        public bool ValidateConfiguration()
        {
            if (optionModule == null)
            {
                return true;
            }

            foreach (LSIInputHelper input in optionModule.Inputs)
            {
                if (input.Function == LSIInputFunctions.Alarm
                    || input.Function == LSIInputFunctions.Reset)
                {
                    if (input.EmergencyZone == null)
                    {
                        MessageService.ShowWarning(string.Format(Resources.IdIM16InputHasNoEmergencyZone, input.Channel));
                        return false;
                    }
                }

                // ResetAll and SilenceAll rows normally hold a placeholder zone, set either on
                // load or when their function is chosen, so this fails only if that zone was
                // cleared.
                if (input.Function == LSIInputFunctions.ResetAll
                    || input.Function == LSIInputFunctions.SilenceAll)
                {
                    if (input.EmergencyZone == null)
                    {
                        MessageService.ShowWarning(
                            string.Format(Resources.IdIM16InputHasNoEmergencyZone, input.Channel));
                        return false;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Raises AfterModified only when something has subscribed, so an unsubscribed event does
        /// not throw.
        /// </summary>
        private void RaiseAfterModified()
        {
            if (AfterModified != null)
            {
                AfterModified();
            }
        }

        /// <summary>
        /// Loads the option modules from the device.
        /// </summary>
        private void LoadOptionModuleFromDevice()
        {
            // Only an IM16 module is copied; for any other module type optionModule is left
            // unchanged.
            if (lsi.OptionModule is IM16)
            {
                IM16 im16 = lsi.OptionModule as IM16;
                LSIOptionModuleHelper helper = new LSIOptionModuleHelper();

                helper.optionModuleType = im16.OptionModuleType;

                // For ResetAll and SilenceAll inputs, the device input's EmergencyZone is replaced
                // by a placeholder: index 1 when AllSystemEmergencyZones is set, otherwise index
                // 0. This changes the LSI's own input objects before they are copied.
                for (int i = 0; i < im16.Inputs.Count; i++)
                {
                    if (im16.Inputs[i].Function == LSIInputFunctions.ResetAll ||
                        im16.Inputs[i].Function == LSIInputFunctions.SilenceAll)
                    {
                        if (im16.Inputs[i].AllSystemEmergencyZones)
                        {
                            im16.Inputs[i].EmergencyZone = masterSlaveEmergencyZones[1];
                        }
                        else
                        {
                            im16.Inputs[i].EmergencyZone = masterSlaveEmergencyZones[0];
                        }
                    }

                    // Copies the input's values into a new row; the zone and message objects
                    // themselves are shared with the device input, not duplicated.
                    helper.Inputs[i] = new LSIInputHelper(im16.Inputs[i]);

                    // Unmapped inputs come back without a message; fall back to the mute message.
                    if (helper.Inputs[i].EmergencyMessage == null)
                    {
                        helper.Inputs[i].EmergencyMessage = world.EmergencyMessages.MuteMessage;
                    }
                }

                optionModule = helper;
            }
        }

        /// <summary>
        /// Creates a new option module.
        /// </summary>
        /// <param name="type"></param>
        private void CreateNewOptionModule(LSIOptionModuleType type)
        {
            // Builds 16 default rows numbered from 1. Example: slot 0 gets channel 1 and slot 15
            // gets channel 16, each Disabled with ContactClosure logic and a High active state.
            if (type == LSIOptionModuleType.IM16)
            {
                LSIOptionModuleHelper helper = new LSIOptionModuleHelper();

                for (int i = 0; i < helper.Inputs.Length; i++)
                {
                    helper.Inputs[i] = new LSIInputHelper(i + 1);
                }

                optionModule = helper;
            }
        }

        /// <summary>
        /// Loads the combo boxes.
        /// </summary>
        public void LoadComboBoxes()
        {
            // Refills every editor list, so calling it again does not duplicate items. It needs
            // lsi and world, so it must follow SetControlDetail.
            functionComboBox.Items.Clear();
            // The enum combo boxes hold EnumComboBoxItem wrappers; the EditValueChanging handlers
            // unwrap them to the bare enum value before it reaches the row.
            List<EnumComboBoxItem<LSIInputFunctions>> items =
                new List<EnumComboBoxItem<LSIInputFunctions>>(EnumComboBoxItem<LSIInputFunctions>.GetComboBoxArray());
            functionComboBox.Items.AddRange(items.ToArray());

            logicLevelComboBox.Items.Clear();
            logicLevelComboBox.Items.AddRange(EnumComboBoxItem<DigitalControlInputThresholdLevels>
                .GetComboBoxArray());

            typeComboBox.Items.Clear();
            typeComboBox.Items.AddRange(EnumComboBoxItem<EmergencyFaultTypes>.GetComboBoxArray());

            activeStateComboBox.Items.Clear();
            activeStateComboBox.Items.AddRange(EnumComboBoxItem<LSIInputActiveLogicStates>.GetComboBoxArray());

            zoneComboBox.Items.Clear();

            // Alarm and Reset rows choose from the World's real zones; these objects are stored in
            // the row as they are.
            foreach (EmergencyZone zone in world.EmergencyZones)
            {
                zoneComboBox.Items.Add(zone);
            }

            // The "all LSI zones" placeholder is always offered. "All zones in system" is added
            // only for a master LSI in a world with more than one LSI; a single LSI therefore gets
            // one choice.
            masterSlaveZoneComboBox.Items.Clear();
            masterSlaveZoneComboBox.Items.Add(masterSlaveEmergencyZones[0]);

            if (lsi.IsMaster && lsi.World.LSIs.Count > 1)
            {
                masterSlaveZoneComboBox.Items.Add(masterSlaveEmergencyZones[1]);
            }

            messageComboBox.Items.Clear();


            // The messages are stored in the row as the objects themselves; the message editor
            // allows a null value.
            foreach (EmergencyMessage message in world.EmergencyMessages)
            {
                messageComboBox.Items.Add(message);
            }
        }

        /// <summary>
        /// The grid is bound to the helper array itself, so grid edits change the helper objects
        /// directly until SetEntityDetail copies them out.
        /// </summary>
        private void LoadOptionModuleDataIntoConfigScreen()
        {
            if (optionModule != null)
            {
                LSIOptionModuleHelper helper = optionModule;
                gridIM16.DataSource = helper.Inputs;
            }
        }

        /// <summary>
        /// Limits how values are displayed on screen, but not what values are stored.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only changes the text drawn in each cell; the stored values stay as they are. Rows
            // that are not LSIInputHelper objects are drawn as usual.
            LSIInputHelper input = gridIM16.MainView.GetRow(e.RowHandle) as LSIInputHelper;

            if (input == null)
            {
                return;
            }

            // LogicLevel and ActiveState are blanked for Disabled inputs, and the fault Type is
            // blanked unless the function is Fault.
            if (e.Column.FieldName == "LogicLevel")
            {
                if (input.Function == LSIInputFunctions.Disabled)
                {
                    e.DisplayText = string.Empty;
                    return;
                }
            }
            else if (e.Column.FieldName == "ActiveState")
            {
                if (input.Function == LSIInputFunctions.Disabled)
                {
                    e.DisplayText = string.Empty;
                    return;
                }
            }
            else if (e.Column.FieldName == "Type")
            {
                if (input.Function != LSIInputFunctions.Fault)
                {
                    e.DisplayText = string.Empty;
                    return;
                }
            }
            else if (e.Column.FieldName == "EmergencyZone")
            {
                // The zone is shown only for Alarm, Reset, ResetAll and SilenceAll rows, with the
                // IdNone text when no zone is set; for every other function the cell is blank even
                // if a zone is stored.
                e.DisplayText = string.Empty;
                if (input.Function == LSIInputFunctions.Alarm
                    || input.Function == LSIInputFunctions.Reset
                    || input.Function == LSIInputFunctions.ResetAll
                    || input.Function == LSIInputFunctions.SilenceAll)
                {
                    if (input.EmergencyZone != null)
                    {
                        e.DisplayText = input.EmergencyZone.ToString();
                    }
                    else
                    {
                        e.DisplayText = Resources.IdNone;
                    }
                }
            }
            else if (e.Column.FieldName == "EmergencyMessage")
            {
                // The message is shown only for Alarm rows; an Alarm row with no message is blank.
                e.DisplayText = string.Empty;
                if (input.Function == LSIInputFunctions.Alarm)
                {
                    if (input.EmergencyMessage != null)
                    {
                        e.DisplayText = input.EmergencyMessage.Name;
                    }
                }
                else
                {
                    e.DisplayText = string.Empty;
                }
            }
        }


        /// <summary>
        /// Handle how cells are editable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Chooses each cell's editor from the row's current Function. If the Function cell has
            // no value, the column's own editor stays in use. Cells that do not apply get the
            // read-only disabledComboBox.
            object functionValue = viewIM16.GetRowCellValue(e.RowHandle, viewIM16.Columns["Function"]);

            if (functionValue != null)
            {
                var function = (LSIInputFunctions) functionValue;

                if (e.Column.FieldName == "LogicLevel")
                {
                    if (function == LSIInputFunctions.Disabled)
                    {
                        // make logic level disabled
                        e.RepositoryItem = disabledComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = logicLevelComboBox;
                    }
                }
                else if (e.Column.FieldName == "ActiveState")
                {
                    // The LogicLevel cell value is unboxed straight into the enum, so this branch
                    // expects that cell to hold a value.
                    var logicLevel = (DigitalControlInputThresholdLevels) viewIM16.GetRowCellValue(e.RowHandle, viewIM16.Columns["LogicLevel"]);

                    if (function == LSIInputFunctions.Disabled)
                    {
                        // make active state disabled
                        e.RepositoryItem = disabledComboBox;
                    }
                    else if (function != LSIInputFunctions.Disabled && logicLevel == DigitalControlInputThresholdLevels.ContactClosure)
                    {
                        // With ContactClosure logic, ActiveState is written as High here each time
                        // the cell's editor is chosen, and a separate editor is shown in place of
                        // the normal list.
                        viewIM16.SetRowCellValue(e.RowHandle, e.Column, LSIInputActiveLogicStates.High);
                        e.RepositoryItem = disabledActiveStateComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = activeStateComboBox;
                    }
                }
                else if (e.Column.FieldName == "Type")
                {
                    if (function != LSIInputFunctions.Fault)
                    {
                        e.RepositoryItem = disabledComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = typeComboBox;
                    }
                }
                else if (e.Column.FieldName == "EmergencyZone")
                {
                    // Alarm and Reset choose a real zone; ResetAll and SilenceAll choose only
                    // between the placeholder zones.
                    if (function == LSIInputFunctions.Alarm
                        || function == LSIInputFunctions.Reset)
                    {
                        e.RepositoryItem = zoneComboBox;
                    }
                    else if (function == LSIInputFunctions.ResetAll
                        || function == LSIInputFunctions.SilenceAll)
                    {
                        e.RepositoryItem = masterSlaveZoneComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = disabledComboBox;
                    }
                }
                else if (e.Column.FieldName == "EmergencyMessage")
                {
                    if (function == LSIInputFunctions.Alarm)
                    {
                        e.RepositoryItem = messageComboBox;
                    }
                    else
                    {
                        e.RepositoryItem = disabledComboBox;
                    }
                }
            }
        }


        /// <summary>
        /// Handle when a display/edit combobox value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputFunction_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Unwraps the chosen item to its enum value so the Function cell stores the enum. It
            // then adjusts the focused row's zone before the new Function is committed.
            e.NewValue = (e.NewValue as EnumComboBoxItem<LSIInputFunctions>).Value;

            LSIInputHelper input = gridIM16.MainView.GetRow(viewIM16.FocusedRowHandle) as LSIInputHelper;

            if (input != null)
            {
                // Switching to ResetAll or SilenceAll always starts at the first master/slave
                // choice, the "all LSI zones" placeholder.
                if ((LSIInputFunctions)e.NewValue == LSIInputFunctions.ResetAll 
                    || (LSIInputFunctions)e.NewValue == LSIInputFunctions.SilenceAll)
                {
                    input.EmergencyZone = masterSlaveZoneComboBox.Items[0] as EmergencyZone;
                }
                else
                {

                    // Switching to any other function drops a placeholder zone but keeps a real
                    // one. Example: ResetAll changed to Alarm leaves no zone, so validation warns
                    // until a real zone is picked.
                    foreach (EmergencyZone zone in masterSlaveEmergencyZones)
                    {
                        if (input.EmergencyZone == zone)
                        {
                            input.EmergencyZone = null;
                            break;
                        }
                    }
                }
            }

            RaiseAfterModified();
        }


        /// <summary>
        /// Handles when a display/edit combobox value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputLogicLevel_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Stores the bare enum value. Choosing ContactClosure also sets the focused row's
            // ActiveState to High, matching the fixed value the ActiveState editor enforces.
            var logicLevel = (e.NewValue as EnumComboBoxItem<DigitalControlInputThresholdLevels>).Value;
            e.NewValue = logicLevel;

            if (logicLevel == DigitalControlInputThresholdLevels.ContactClosure)
            {
                viewIM16.SetRowCellValue(viewIM16.FocusedRowHandle, viewIM16.Columns["ActiveState"],
                                         LSIInputActiveLogicStates.High);
            }

            RaiseAfterModified();
        }


        /// <summary>
        /// Handles when a display/edit combobox value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputType_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Unwraps the fault-type item so the Type cell stores the enum value.
            e.NewValue = (e.NewValue as EnumComboBoxItem<EmergencyFaultTypes>).Value;
            RaiseAfterModified();
        }


        /// <summary>
        /// Handle when a display/edit combobox value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listIM16ActiveState_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Unwraps the active-state item so the ActiveState cell stores the enum value.
            e.NewValue = (e.NewValue as EnumComboBoxItem<LSIInputActiveLogicStates>).Value;
            RaiseAfterModified();
        }

        /// <summary>
        /// Shared by the zone, message and master/slave combos, whose items are already the stored
        /// objects, so no unwrapping is needed.
        /// </summary>
        private void repositoryComboBox_EditValueChanging(object sender, ChangingEventArgs e)
        {
            RaiseAfterModified();
        }


        /// <summary>
        /// Handle postediting combo box changes so the grid can be forced to update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputFunction_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the new Function to the row at once, so the editors and display text of the
            // other cells in that row follow it without the user leaving the cell.
            if (sender is ComboBoxEdit)
            {
                gridIM16.MainView.PostEditor();
            }
        }


        /// <summary>
        /// Handle when a display/edit combobox value is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Shared by the Name and Description text editors; their lengths are limited in
            // SetControlDetail.
            RaiseAfterModified();
        }

        /// <summary>
        /// Handles custom display text for input types based on localization.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputFunction_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Looks up the localized text under "Id" plus the enum name; Alarm, for example,
                // uses the key "IdAlarm". A missing key makes ResourceManager return null.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        /// <summary>
        /// Handles custom display text for input types based on localization.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputLogicLevel_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Same lookup for the logic level, using "Id" plus the enum name as the resource
                // key.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        /// <summary>
        /// Handles custom display text for input types based on localization.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listFaultInputType_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // Same lookup for the fault type, using "Id" plus the enum name as the resource
                // key.
                e.DisplayText = Resources.ResourceManager.GetString("Id" + e.Value.ToString(), Resources.Culture);
            }
        }

        /// <summary>
        /// Disposes the components container, when there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with nine columns. Each column's FieldName names an LSIInputHelper
        /// property and is the same string the event handlers compare against, so renaming one side
        /// breaks the other. Adding, deleting, sorting, grouping and filtering rows are all turned
        /// off.
        /// </summary>
        private void InitializeComponent()
        {
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            this.gridIM16 = new DevExpress.XtraGrid.GridControl();
            this.viewIM16 = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn7 = new GridColumn();
            this.editIM16Name = new RepositoryItemTextEdit();
            this.gridColumn9 = new GridColumn();
            this.editIM16Description = new RepositoryItemTextEdit();
            this.gridColumn2 = new GridColumn();
            this.functionComboBox = new RepositoryItemComboBox();
            this.gridColumn3 = new GridColumn();
            this.logicLevelComboBox = new RepositoryItemComboBox();
            this.gridColumn8 = new GridColumn();
            this.activeStateComboBox = new RepositoryItemComboBox();
            this.gridColumn4 = new GridColumn();
            this.typeComboBox = new RepositoryItemComboBox();
            this.gridColumn5 = new GridColumn();
            this.zoneComboBox = new RepositoryItemComboBox();
            this.gridColumn6 = new GridColumn();
            this.messageComboBox = new RepositoryItemComboBox();
            this.masterSlaveZoneComboBox = new RepositoryItemComboBox();
            this.disabledComboBox = new RepositoryItemComboBox();
            this.disabledActiveStateComboBox = new RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridIM16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewIM16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editIM16Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editIM16Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterSlaveZoneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledActiveStateComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // gridIM16
            // 
            this.gridIM16.Dock = DockStyle.Fill;
            this.gridIM16.Location = new Point(0, 0);
            this.gridIM16.MainView = this.viewIM16;
            this.gridIM16.Name = "gridIM16";
            this.gridIM16.RepositoryItems.AddRange(new RepositoryItem[] {
            this.zoneComboBox,
            this.masterSlaveZoneComboBox,
            this.messageComboBox,
            this.functionComboBox,
            this.logicLevelComboBox,
            this.typeComboBox,
            this.disabledComboBox,
            this.activeStateComboBox,
            this.editIM16Name,
            this.editIM16Description,
            this.disabledActiveStateComboBox});
            this.gridIM16.Size = new Size(1033, 344);
            this.gridIM16.TabIndex = 2;
            this.gridIM16.ViewCollection.AddRange(new BaseView[] {
            this.viewIM16});
            // 
            // viewIM16
            // 
            this.viewIM16.Columns.AddRange(new GridColumn[] {
            this.gridColumn1,
            this.gridColumn7,
            this.gridColumn9,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn8,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.viewIM16.GridControl = this.gridIM16;
            this.viewIM16.Name = "viewIM16";
            this.viewIM16.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.viewIM16.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.viewIM16.OptionsCustomization.AllowColumnMoving = false;
            this.viewIM16.OptionsCustomization.AllowFilter = false;
            this.viewIM16.OptionsCustomization.AllowGroup = false;
            this.viewIM16.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewIM16.OptionsCustomization.AllowSort = false;
            this.viewIM16.OptionsMenu.EnableColumnMenu = false;
            this.viewIM16.OptionsMenu.EnableFooterMenu = false;
            this.viewIM16.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewIM16.OptionsView.ShowGroupPanel = false;
            this.viewIM16.OptionsView.ShowIndicator = false;
            this.viewIM16.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.viewIM16.VertScrollVisibility = ScrollVisibility.Never;
            this.viewIM16.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.viewIM16.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.Caption = "IdChannel";
            this.gridColumn1.FieldName = "Channel";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 60;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "IdName";
            this.gridColumn7.ColumnEdit = this.editIM16Name;
            this.gridColumn7.FieldName = "Name";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 1;
            this.gridColumn7.Width = 96;
            // 
            // editIM16Name
            // 
            this.editIM16Name.AutoHeight = false;
            this.editIM16Name.Name = "editIM16Name";
            this.editIM16Name.EditValueChanging += new ChangingEventHandler(this.textEdit_EditValueChanging);
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "IdDescription";
            this.gridColumn9.ColumnEdit = this.editIM16Description;
            this.gridColumn9.FieldName = "Description";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 2;
            this.gridColumn9.Width = 130;
            // 
            // editIM16Description
            // 
            this.editIM16Description.AutoHeight = false;
            this.editIM16Description.Name = "editIM16Description";
            this.editIM16Description.EditValueChanging += new ChangingEventHandler(this.textEdit_EditValueChanging);
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.Caption = "IdFunction";
            this.gridColumn2.ColumnEdit = this.functionComboBox;
            this.gridColumn2.FieldName = "Function";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 3;
            this.gridColumn2.Width = 70;
            // 
            // functionComboBox
            // 
            this.functionComboBox.AutoHeight = false;
            this.functionComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.functionComboBox.Name = "functionComboBox";
            this.functionComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.functionComboBox.EditValueChanged += new EventHandler(this.listFaultInputFunction_EditValueChanged);
            this.functionComboBox.EditValueChanging += new ChangingEventHandler(this.listFaultInputFunction_EditValueChanging);
            this.functionComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(this.listFaultInputFunction_CustomDisplayText);
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.Caption = "IdLogicLevel";
            this.gridColumn3.ColumnEdit = this.logicLevelComboBox;
            this.gridColumn3.FieldName = "LogicLevel";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            this.gridColumn3.Width = 140;
            // 
            // logicLevelComboBox
            // 
            this.logicLevelComboBox.AutoHeight = false;
            this.logicLevelComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.logicLevelComboBox.Name = "logicLevelComboBox";
            this.logicLevelComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.logicLevelComboBox.EditValueChanging += new ChangingEventHandler(this.listFaultInputLogicLevel_EditValueChanging);
            this.logicLevelComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(this.listFaultInputLogicLevel_CustomDisplayText);
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn8.Caption = "IdActiveState";
            this.gridColumn8.ColumnEdit = this.activeStateComboBox;
            this.gridColumn8.FieldName = "ActiveState";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.FixedWidth = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 5;
            // 
            // activeStateComboBox
            // 
            this.activeStateComboBox.AutoHeight = false;
            this.activeStateComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.activeStateComboBox.Name = "activeStateComboBox";
            this.activeStateComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.activeStateComboBox.EditValueChanging += new ChangingEventHandler(this.listIM16ActiveState_EditValueChanging);
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.Caption = "IdFaultType";
            this.gridColumn4.ColumnEdit = this.typeComboBox;
            this.gridColumn4.FieldName = "Type";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 6;
            this.gridColumn4.Width = 110;
            // 
            // typeComboBox
            // 
            this.typeComboBox.AutoHeight = false;
            this.typeComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.typeComboBox.EditValueChanging += new ChangingEventHandler(this.listFaultInputType_EditValueChanging);
            this.typeComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(this.listFaultInputType_CustomDisplayText);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "IdEmergencyZone";
            this.gridColumn5.ColumnEdit = this.zoneComboBox;
            this.gridColumn5.FieldName = "EmergencyZone";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 7;
            this.gridColumn5.Width = 184;
            // 
            // zoneComboBox
            // 
            this.zoneComboBox.AutoHeight = false;
            this.zoneComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.zoneComboBox.Name = "zoneComboBox";
            this.zoneComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.zoneComboBox.EditValueChanging += new ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "IdEmergencyMessage";
            this.gridColumn6.ColumnEdit = this.messageComboBox;
            this.gridColumn6.FieldName = "EmergencyMessage";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 8;
            this.gridColumn6.Width = 150;
            // 
            // messageComboBox
            // 
            this.messageComboBox.AllowNullInput = DefaultBoolean.True;
            this.messageComboBox.AutoHeight = false;
            this.messageComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.messageComboBox.Name = "messageComboBox";
            this.messageComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.messageComboBox.EditValueChanging += new ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // masterSlaveZoneComboBox
            // 
            this.masterSlaveZoneComboBox.AutoHeight = false;
            this.masterSlaveZoneComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.masterSlaveZoneComboBox.Name = "masterSlaveZoneComboBox";
            this.masterSlaveZoneComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            this.masterSlaveZoneComboBox.EditValueChanging += new ChangingEventHandler(this.repositoryComboBox_EditValueChanging);
            // 
            // disabledComboBox
            // 
            this.disabledComboBox.AppearanceDisabled.ForeColor = SystemColors.ControlLight;
            this.disabledComboBox.AppearanceDisabled.Options.UseForeColor = true;
            this.disabledComboBox.AutoHeight = false;
            this.disabledComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo, "", -1, false, false, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.disabledComboBox.Name = "disabledComboBox";
            this.disabledComboBox.ReadOnly = true;
            this.disabledComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // disabledActiveStateComboBox
            // 
            this.disabledActiveStateComboBox.AppearanceDisabled.ForeColor = SystemColors.ControlLight;
            this.disabledActiveStateComboBox.AppearanceDisabled.Options.UseForeColor = true;
            this.disabledActiveStateComboBox.AutoHeight = false;
            this.disabledActiveStateComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo, "", -1, false, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.disabledActiveStateComboBox.Name = "disabledActiveStateComboBox";
            this.disabledActiveStateComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // IM16InputPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridIM16);
            this.Name = "IM16InputPanel";
            this.Size = new Size(1033, 344);
            ((System.ComponentModel.ISupportInitialize)(this.gridIM16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewIM16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editIM16Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editIM16Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterSlaveZoneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledActiveStateComboBox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fixed set of 16 input slots; the array entries stay null until a loader fills them.
        /// </summary>
        private class LSIOptionModuleHelper
        {
            public LSIOptionModuleType optionModuleType;
            public LSIInputHelper[] Inputs;

            public LSIOptionModuleHelper()
            {
                Inputs = new LSIInputHelper[16];
            }
        }

        /// <summary>
        /// Editable copy of one device input, bound to a grid row; its property names are the grid
        /// columns' FieldName values.
        /// </summary>
        private class LSIInputHelper
        {
            private int channel;
            private string name;
            private string description;
            private LSIInputFunctions function;
            private DigitalControlInputThresholdLevels logicLevel;
            private EmergencyFaultTypes type;
            private EmergencyZone emergencyZone;
            private EmergencyMessage emergencyMessage;
            private LSIInputActiveLogicStates activeState;

            public int Channel
            {
                get { return channel; }
                set { channel = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            public LSIInputFunctions Function
            {
                get { return function; }
                set { function = value; }
            }

            public DigitalControlInputThresholdLevels LogicLevel
            {
                get { return logicLevel; }
                set { logicLevel = value; }
            }

            public EmergencyFaultTypes Type
            {
                get { return type; }
                set { type = value; }
            }

            public EmergencyZone EmergencyZone
            {
                get { return emergencyZone; }
                set { emergencyZone = value; }
            }

            public EmergencyMessage EmergencyMessage
            {
                get { return emergencyMessage; }
                set { emergencyMessage = value; }
            }

            public LSIInputActiveLogicStates ActiveState
            {
                get { return activeState; }
                set { activeState = value; }
            }

            /// <summary>
            /// Default row with channel 0, otherwise the same as the channel constructor.
            /// </summary>
            public LSIInputHelper()
                : this (0)
            {
                
            }

            /// <summary>
            /// Defaults for a new input: Disabled, ContactClosure logic, a High active state and no
            /// fault type, zone or message.
            /// </summary>
            public LSIInputHelper(int channel)
            {
                Channel = channel;
                Name = Resources.IdChannel;
                Description = string.Empty;
                Function = LSIInputFunctions.Disabled;
                LogicLevel = DigitalControlInputThresholdLevels.ContactClosure;
                Type = EmergencyFaultTypes.None;
                ActiveState = LSIInputActiveLogicStates.High;
                EmergencyZone = null;
                EmergencyMessage = null;
            }

            /// <summary>
            /// Copies the values of an existing device input; the zone and message are the same
            /// objects the source holds.
            /// </summary>
            public LSIInputHelper(LSIInput source)
            {
                Channel = source.Channel;
                Name = source.Name;
                Description = source.Description;
                Function = source.Function;
                LogicLevel = source.LogicLevel;
                Type = source.Type;
                EmergencyZone = source.EmergencyZone;
                EmergencyMessage = source.EmergencyMessage;
                ActiveState = source.ActiveState;
            }
        }


    }
}
