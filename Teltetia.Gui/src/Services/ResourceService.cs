/*
 * Localises what the user sees: device-type enum values plus variant flags become display names,
 * and WinForms and DevExpress control trees are walked so that text holding a resource key is
 * replaced by the string that Resources.ResourceManager returns for it. Text is treated as a key,
 * and when the lookup finds nothing the text stays as it was, so literal text and keys can be
 * mixed freely. SetResourceStrings(Control) applies a generic Text and ToolTipText pass to every
 * control, adds type-specific handling for list, grid, tool strip, wizard and custom controls,
 * then recurses into child controls. Menu items are handed to
 * SetResourceStrings(ToolStripMenuItem), which recurses through drop-down items.
 */
namespace Teltetia.Gui.Services
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraWizard;

    using Teltetia.Devices;
    using Teltetia.Gui.Base;
    using Teltetia.Gui.Controls;
    using Teltetia.Gui.Controls.LiveControl;

    using Teltetia.Resource;

    /// <summary>
    /// Provides localisation of device names and of the resource strings shown by controls.
    /// </summary>
    public static class ResourceService
    {
        /// <summary>
        /// Formats the amplifier name as a failover amplifier
        /// </summary>
        /// <param name="amplifierName">the amplifier name as failover device</param>
        /// <returns>formated failover amplifier name (consumable by system</returns>
        public static string FormatFailoverAmplifierName(string amplifierName)
        {
            // The failover label is appended in parentheses after the given name, so "Amp 1"
            // becomes "Amp 1 (" followed by Resources.IdFailover and ")"; a null name yields just
            // the bracketed label with a leading space.
            return string.Format("{0} ({1})", amplifierName, Resources.IdFailover);
        }
        
        /// <summary>
        /// Localizes the device type from the DeviceType enum specified
        /// </summary>
        /// <param name="deviceType">Device type to lookup.</param>
        /// <param name="isEmergencyDevice">Is this device an emergency device.</param>
        /// <param name="isAnEVariant">Is this device an E variant.</param>
        /// <param name="isNewHardware">Is this device the revised hardware.</param>
        /// <param name="isTTS2">Is this a TTS2.</param>
        /// <returns>Returns the device name specified</returns>
        public static string LocaliseDeviceType(DeviceType deviceType, bool isEmergencyDevice, bool isAnEVariant, bool isNewHardware, bool isTTS2)
        {
            // Each flag is read only for particular types: isEmergencyDevice for WS4 and WS10,
            // isAnEVariant for VA2060, VA4030, LSI and MS1, and isNewHardware and isTTS2 for TTS1
            // only. Every other type ignores all four flags.
            switch (deviceType)
            {
                case DeviceType.DS4:
                    return Resources.IdDS4;
                case DeviceType.WS4:
                    if (!isEmergencyDevice)
                    {
                        return Resources.IdWS4;
                    }

                    // Emergency variants have no resource of their own; a literal "E" is prefixed
                    // to the localised base name, unlike the e variants below, which use separate
                    // resources.
                    return "E" + Resources.IdWS4;
                case DeviceType.DS10:
                    return Resources.IdDS10;
                case DeviceType.WS10:
                    if (!isEmergencyDevice)
                    {
                        return Resources.IdWS10;
                    }

                    return "E" + Resources.IdWS10;
                case DeviceType.VA2060:
                    if (!isAnEVariant)
                    {
                        return Resources.IdVA2060;
                    }

                    // An e variant switches to a separate resource string rather than altering the
                    // base name.
                    return Resources.IdVA2060e;
                case DeviceType.VA4030:
                    if (!isAnEVariant)
                    {
                        return Resources.IdVA4030;
                    }

                    return Resources.IdVA4030e;
                case DeviceType.VA8600:
                    return Resources.IdVA8600;
                case DeviceType.VA8150CV:
                    return Resources.IdVA8150CV;
                case DeviceType.VA4300CV:
                    return Resources.IdVA4300CV;
                case DeviceType.ANC:
                    return Resources.IdANC1;
                case DeviceType.GPIO1:
                    return Resources.IdGPIO1;
                case DeviceType.VI6:
                    return Resources.IdVI6;
                case DeviceType.VI8:
                    return Resources.IdVI8;
                case DeviceType.VO4:
                    return Resources.IdVO4;
                case DeviceType.LSI:
                    if (!isAnEVariant)
                    {
                        return Resources.IdLSI;
                    }

                    // The LSI e variant maps to IdLSI16e, not an IdLSIe-style name, so the
                    // resource ids do not all follow one pattern.
                    return Resources.IdLSI16e;
                case DeviceType.MS1:
                    if (!isAnEVariant)
                    {
                        return Resources.IdMS1;
                    }

                    return Resources.IdMS1e;
                case DeviceType.WR1:
                    return Resources.IdWR1;
                case DeviceType.TTS1:
                    // isTTS2 is tested first and therefore wins: a TTS1 with both isTTS2 and
                    // isNewHardware true returns IdTTS2, and isNewHardware only chooses between
                    // IdTTS1 and IdTTS1e when isTTS2 is false.
                    if (isTTS2)
                    {
                        return Resources.IdTTS2;
                    }

                    if (!isNewHardware)
                    {
                        return Resources.IdTTS1;
                    }

                    return Resources.IdTTS1e;
                case DeviceType.VO4e:
                    return Resources.IdVO4e;
                case DeviceType.VoIP1:
                    return Resources.IdVoIP1;
                case DeviceType.POTS1:
                    return Resources.IdPOTS1;
                default:
                    // Enum values without a case are not an error; they return a visible marker
                    // plus the enum name, e.g. "NOT LOCALISED FOR: " followed by the value's
                    // ToString().
                    return "NOT LOCALISED FOR: " + deviceType.ToString();
            }
        }        

        /// <summary>
        /// Recurses through a menu tree, retrieving resource strings where appropriate.
        /// </summary>
        /// <param name="menu">The control for which to apply resource strings.</param>
        public static void SetResourceStrings(ToolStripMenuItem menu)
        {
            // A null menu is ignored, so callers need not check.
            if (menu != null)
            {
                //// Apply to this Menu item
                if (!string.IsNullOrEmpty(menu.Text))
                {
                    // The item's current text is the lookup key under Resources.Culture; a null
                    // result means there is no such key, and the text is left untouched.
                    string resource = Resources.ResourceManager.GetString(menu.Text, Resources.Culture);
                    if (resource != null)
                    {
                        menu.Text = resource;
                    }
                }

                //// Apply to sub menus
                if (menu.DropDownItems != null)
                {
                    foreach (ToolStripItem subItem in menu.DropDownItems)
                    {
                        // Only ToolStripMenuItem children are visited; separators and other item
                        // kinds in DropDownItems are skipped, along with anything beneath them.
                        if (subItem is ToolStripMenuItem)
                        {
                            SetResourceStrings(subItem as ToolStripMenuItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through a control tree, retrieving resource strings where appropriate.
        /// </summary>
        /// <param name="control">The control for which to apply resource strings.</param>
        public static void SetResourceStrings(Control control)
        {
            // A null control is ignored, which also ends recursion safely for any null child.
            if (control != null)
            {
                string resource;
                //// ---------------
                //// General Tests
                //// ---------------      
                
                //// Test for Label
                if (!string.IsNullOrEmpty(control.Text))
                {
                    resource = Resources.ResourceManager.GetString(control.Text, Resources.Culture);
                    if (resource != null)
                    {
                        // Only for XtraTabPage is each '&' in the localised text doubled, e.g. "A
                        // & B" is set as "A && B"; every other control receives the resource
                        // string unchanged.
                        if (control is XtraTabPage)
                        {
                            (control as XtraTabPage).Text = resource.Replace("&", "&&");
                        }
                        else
                        {
                            control.Text = resource;
                        }
                    }
                }

                //// Test for Tool Tip
                PropertyInfo pi = control.GetType().GetProperty("ToolTipText");
                // The tooltip is found by reflection on a property named ToolTipText, so any
                // control type that exposes one is handled without a type check. The property's
                // current value is used as the key.
                if (pi != null)
                {
                    string toolTipResourceId = Convert.ToString(pi.GetValue(control, null));
                    resource = Resources.ResourceManager.GetString(toolTipResourceId, Resources.Culture);
                    if (resource != null)
                    {
                        pi.SetValue(control, resource, null);
                    }
                }

                //// Test Combobox
                if (control is ComboBox)
                {
                    var comboBox = control as ComboBox;
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        // Items that are not strings become null through the 'as' cast and are
                        // skipped, along with empty strings, so data-bound or object items keep
                        // their values.
                        var item = comboBox.Items[i] as string;
                        if (!string.IsNullOrEmpty(item))
                        {
                            resource = Resources.ResourceManager.GetString(item, Resources.Culture);
                            if (resource != null)
                            {
                                // The item is replaced at the same index, so the order of the
                                // combo box items is preserved.
                                comboBox.Items[i] = resource;
                            }
                        }
                    }
                }

                //// Test CheckedListBox
                if (control is CheckedListBox)
                {
                    var checkedListBox = control as CheckedListBox;
                    for (int i = 0; i < checkedListBox.Items.Count; i++)
                    {
                        var item = checkedListBox.Items[i] as string;
                        if (!string.IsNullOrEmpty(item))
                        {
                            resource = Resources.ResourceManager.GetString(item, Resources.Culture);
                            if (resource != null)
                            {
                                // Inserting the localised string at i pushes the old item to i +
                                // 1, and removing it there leaves the list the same length with
                                // the item replaced in place.
                                checkedListBox.Items.Insert(i, resource);
                                checkedListBox.Items.RemoveAt(i + 1);
                            }
                        }
                    }
                }

                //// Tests for DataGrid view and columns
                if (control is DataGridView)
                {
                    // Header text and tooltip text of each column are looked up independently, so
                    // either can be a key while the other is literal.
                    foreach (DataGridViewColumn column in (control as DataGridView).Columns)
                    {
                        //// Test header
                        if (!string.IsNullOrEmpty(column.HeaderText))
                        {
                            resource = Resources.ResourceManager.GetString(column.HeaderText, Resources.Culture);
                            if (resource != null)
                            {
                                column.HeaderText = resource;
                            }
                        }

                        //// Test tool tip
                        if (!string.IsNullOrEmpty(column.ToolTipText))
                        {
                            resource = Resources.ResourceManager.GetString(column.ToolTipText, Resources.Culture);
                            if (resource != null)
                            {
                                column.ToolTipText = resource;
                            }
                        }
                    }
                }

                //// Tests for tool strip and it's buttons / items
                if (control is ToolStrip)
                {
                    // Each item's Text is translated here. Tooltips are handled only for
                    // ToolStripButton, drop-down buttons have only their direct sub-items
                    // translated, and menu items get the full recursive menu pass.
                    foreach (ToolStripItem item in (control as ToolStrip).Items)
                    {
                        //// Test Text
                        if (!string.IsNullOrEmpty(item.Text))
                        {
                            resource = Resources.ResourceManager.GetString(item.Text, Resources.Culture);
                            if (resource != null)
                            {
                                item.Text = resource;
                            }
                        }

                        //// Test Tool Tip
                        if (item is ToolStripButton)
                        {
                            // This is the same reflection-based tooltip lookup as for controls,
                            // applied to the tool strip button's own ToolTipText property.
                            pi = item.GetType().GetProperty("ToolTipText");
                            if (pi != null)
                            {
                                string toolTipResourceId = Convert.ToString(pi.GetValue(item, null));
                                resource = Resources.ResourceManager.GetString(toolTipResourceId, Resources.Culture);
                                if (resource != null)
                                {
                                    pi.SetValue(item, resource, null);
                                }
                            }
                        }

                        //// Test Drop Down Items
                        if (item is ToolStripDropDownButton)
                        {
                            // Only the direct DropDownItems of a drop-down button are visited;
                            // items nested below them are not.
                            foreach (ToolStripItem subItem in (item as ToolStripDropDownButton).DropDownItems)
                            {
                                if (!string.IsNullOrEmpty(subItem.Text))
                                {
                                    resource = Resources.ResourceManager.GetString(subItem.Text, Resources.Culture);
                                    if (resource != null)
                                    {
                                        subItem.Text = resource;
                                    }
                                }
                            }
                        }

                        //// Test Tool Strip Menu Items
                        if (item is ToolStripMenuItem)
                        {
                             // Menu items on a tool strip reuse the menu overload, so their nested
                             // drop-down items are localised at every depth.
                             SetResourceStrings((ToolStripMenuItem)item);
                        }
                    }
                }

                //// Tests for ListView and it's columns
                if (control is ListView)
                {
                    foreach (ColumnHeader column in (control as ListView).Columns)
                    {
                        if (!string.IsNullOrEmpty(column.Text))
                        {
                            resource = Resources.ResourceManager.GetString(column.Text, Resources.Culture);
                            if (resource != null)
                            {
                                column.Text = resource;
                            }
                        }
                    }
                }

                //// Tests for PropertyTabControl
                if (control is PropertyTabControl)
                {
                    // Each tab page in TabPages is passed through the full control pass, so its
                    // text, its NavFlatButton and its children are localised.
                    foreach (PropertyTabPage propertyTabPage in (control as PropertyTabControl).TabPages)
                    {
                        // Apply to Children controls
                        SetResourceStrings(propertyTabPage);                        
                        foreach (Control childControl in control.Controls)
                        {
                            SetResourceStrings(childControl);
                        }
                    }
                }

                //// Tests for PropertyTabPage
                if (control is PropertyTabPage)
                {
                    PropertyTabPage propertyTabPage = control as PropertyTabPage;
                    // A property tab page's caption is held on its NavFlatButton, so that button's
                    // text is the key here. It is applied in addition to the generic Text handling
                    // above.
                    string resourceString = Resources.ResourceManager.GetString(propertyTabPage.NavFlatButton.Text, Resources.Culture);
                    if (resourceString != null)
                    {
                        propertyTabPage.NavFlatButton.Text = resourceString;
                    }
                }

                //// Tests for Fader
                if (control is Fader)
                {
                    Fader fader = control as Fader;

                    // The fader's top and bottom strings are independent keys; either can be
                    // replaced without the other.
                    resource = Resources.ResourceManager.GetString(fader.TopString, Resources.Culture);
                    if (resource != null)
                    {
                        fader.TopString = resource;
                    }

                    resource = Resources.ResourceManager.GetString(fader.BottomString, Resources.Culture);
                    if (resource != null)
                    {
                        fader.BottomString = resource;
                    }
                }

                //// Tests for LiveCtrl MeterFader
                if (control is LiveCtrlMeterFader)
                {
                    LiveCtrlMeterFader meterFader = control as LiveCtrlMeterFader;

                    // Only TopText is localised for meter faders.
                    string resourceString = Resources.ResourceManager.GetString(meterFader.TopText, Resources.Culture);
                    if (resourceString != null)
                    {
                        meterFader.TopText = resourceString;
                    }
                }

                //// Tests for LiveCtrl MeterKnob
                if (control is LiveCtrlMeterKnobMultiChannel)
                {
                    LiveCtrlMeterKnobMultiChannel meterFader = control as LiveCtrlMeterKnobMultiChannel;

                    string resourceString = Resources.ResourceManager.GetString(meterFader.TopText, Resources.Culture);
                    if (resourceString != null)
                    {
                        meterFader.TopText = resourceString;
                    }
                }

                //// Tests for GridControl (Unbound Column)
                if (control is DevExpress.XtraGrid.GridControl)
                {
                    foreach (DevExpress.XtraGrid.Views.Grid.GridView view in (control as DevExpress.XtraGrid.GridControl).Views)
                    {
                        foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                        {
                            // Unlike the lookups above, this call passes no culture, so
                            // ResourceManager resolves it with the current UI culture rather than
                            // Resources.Culture. An empty result is also rejected, not just null.
                            string resourceString = Resources.ResourceManager.GetString(column.Caption);
                            if (!string.IsNullOrEmpty(resourceString))
                            {
                                column.Caption = resourceString;
                            }
                        }
                    }
                }

                //// Test for TreeList Control
                if (control is TreeList)
                {
                    // TreeList column captions follow the same rule as grid columns: no culture
                    // argument, and null or empty results are ignored.
                    foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in (control as TreeList).Columns)
                    {
                        string resourceString = Resources.ResourceManager.GetString(column.Caption);
                        if (!string.IsNullOrEmpty(resourceString))
                        {
                            column.Caption = resourceString;
                        }
                    }
                }

                //// Test for Lookup Edit column headings
                LookUpEdit lookupEdit = control as LookUpEdit;
                // Only the LookUpEdit drop-down column captions are handled here; the editor's own
                // text went through the generic pass.
                if (lookupEdit != null)
                {
                    foreach (DevExpress.XtraEditors.Controls.LookUpColumnInfo column in lookupEdit.Properties.Columns)
                    {
                        string resourceString = Resources.ResourceManager.GetString(column.Caption);
                        if (!string.IsNullOrEmpty(resourceString))
                        {
                            column.Caption = resourceString;                            
                        }
                    }
                }

                //// Test for Radio Group items
                if (control is RadioGroup)
                {
                    // Radio group items are not child controls, so their Description strings have
                    // to be localised here explicitly.
                    foreach (DevExpress.XtraEditors.Controls.RadioGroupItem radioItem in (control as RadioGroup).Properties.Items)
                    {
                        resource = Resources.ResourceManager.GetString(radioItem.Description);
                        if (!string.IsNullOrEmpty(resource))
                        {
                            radioItem.Description = resource;
                        }
                    }
                }

                //// Tests for wizard
                if (control is WizardControl)
                {
                    WizardControl wizardControl = control as WizardControl;

                    // The wizard's Previous, Next, Cancel and Finish button texts are each looked
                    // up on their own; any that have no resource keep their existing text.
                    resource = Resources.ResourceManager.GetString(wizardControl.PreviousText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardControl.PreviousText = resource;
                    }

                    resource = Resources.ResourceManager.GetString(wizardControl.NextText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardControl.NextText = resource;
                    }
                       
                    resource = Resources.ResourceManager.GetString(wizardControl.CancelText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardControl.CancelText = resource;
                    }
                        
                    resource = Resources.ResourceManager.GetString(wizardControl.FinishText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardControl.FinishText = resource;
                    }
                }

                // A welcome page receives this handling on top of the generic Text pass, covering
                // its introduction and proceed texts.
                if (control is WelcomeWizardPage)
                {
                    WelcomeWizardPage wizardPage = control as WelcomeWizardPage;

                    resource = Resources.ResourceManager.GetString(wizardPage.IntroductionText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardPage.IntroductionText = resource;
                    }

                    resource = Resources.ResourceManager.GetString(wizardPage.ProceedText);
                    if (!string.IsNullOrEmpty(resource))
                    {
                        wizardPage.ProceedText = resource;
                    }
                }

                // Children are recursed last, so a parent's own texts are translated before its
                // descendants; the type-specific blocks above add to this recursion rather than
                // replacing it.
                foreach (Control childControl in control.Controls)
                {
                    SetResourceStrings(childControl);
                }
            }
        }
   }
}
