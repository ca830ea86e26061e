using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Dialog used to allow the user to select an impedance monitoring speaker type.
    /// </summary>
    public partial class ImpedanceSpeakerTypeSelectionDialog : BaseWindowView 
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ImpedanceSpeakerTypeSelectionDialog()
        {
            InitializeComponent();

            // The list holds key/value pairs, so the displayed text is the pair's Value and the
            // selected value is the enum Key.
            speakerTypeComboBox.DisplayMember = "Value";
            speakerTypeComboBox.ValueMember = "Key";

            // Populate the combo box with all types
            speakerTypeComboBox.DataSource = EnumHelper.ToList(typeof(ImpedanceMonitoringSpeakerTypes));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets / sets the selected speaker type.
        /// </summary>
        public ImpedanceMonitoringSpeakerTypes SpeakerType
        {
            get 
            {
                // SelectedValue is null when nothing is selected, and unboxing null into the enum
                // throws here.
                return (ImpedanceMonitoringSpeakerTypes) speakerTypeComboBox.SelectedValue;
            }
            set 
            {
                speakerTypeComboBox.SelectedValue = value;
            }
        }

        #endregion
    }
}
