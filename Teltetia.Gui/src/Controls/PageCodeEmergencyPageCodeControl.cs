/*
 * Lets the user choose no page code, a page code or an emergency page code with three radio
 * buttons. Each combo box is enabled only while its radio button is checked. Any edit or radio
 * change sets the Dirty flag. The host fills and reads the controls through the exposed
 * properties.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public partial class PageCodeEmergencyPageCodeControl : UserControl
    {
        /// <summary>
        /// Set by every combo edit and radio change. Nothing in this class clears it.
        /// </summary>
        private bool dirty;

        public PageCodeEmergencyPageCodeControl()
        {
            InitializeComponent();
            // Called after InitializeComponent so that the child controls it works on already
            // exist.
            ResourceService.SetResourceStrings(this);

            // The designer checks the page code radio by default, so at start the page code combo
            // is enabled and the emergency combo is disabled.
            LayoutControl();
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        /// <summary>
        /// CheckedChanged fires for both the radio that was unchecked and the one that was checked,
        /// so this runs twice per switch. The final enable state is the same either way.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            dirty = true;

            EnableDisableControls();
        }

        private void LayoutControl()
        {
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            // When "none" is checked, both combos end up disabled.
            pageCodeComboBox.Enabled = pageCodeRadioButton.Checked;
            emergencyPageCodeComboBox.Enabled = emergencyPageCodeRadioButton.Checked;
        }

        public bool Dirty
        {
            get { return dirty; }
        }

        public RadioButton NoneRadioButton
        {
            get { return noneRadioButton; }
        }

        public RadioButton PageCodeRadioButton
        {
            get { return pageCodeRadioButton; }
        }

        public RadioButton EmergencyPageCodeRadioButton
        {
            get { return emergencyPageCodeRadioButton; }
        }

        public DevExpress.XtraEditors.ComboBoxEdit PageCodeComboBox
        {
            get { return pageCodeComboBox; }
        }

        public DevExpress.XtraEditors.ComboBoxEdit EmergencyPageCodeComboBox
        {
            get { return emergencyPageCodeComboBox; }
        }
    }
}
