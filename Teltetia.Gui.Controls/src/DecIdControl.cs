/*
 * Shows a byte identifier in a decimal spinner and keeps the stored byte and the spinner in step.
 * Setting HexId writes the spinner with events blocked, so only user edits update the field and
 * raise ValueChanged.
 */
using System;
using System.Windows.Forms;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class DecIdControl : UserControl
    {
        // Instance variables
        private Byte _hexId;
        /// <summary>
        /// True only while HexId writes the spinner, so the spinner handler can ignore that
        /// programmatic change.
        /// </summary>
        private Boolean _blockDecEvents;

        // Declare the event handler.
        public event EventHandler ValueChanged;

        // Constructor
        public DecIdControl()
        {
            // Do designer generate
            InitializeComponent();

            // Localize
            Localize();

            // Do local layout
            LayoutControl();

            // Set up blocking
            _blockDecEvents = false;

            // Define default
            HexId = 0;

            // Attach event handlers
            _decSpinner.ValueChanged += new EventHandler(OnDecSpinnerValueChanged);
        }

        // private methods
        private void Localize()
        {
            // Labels
            _decLabel.Text = Resources.IdDecimalId;
        }

        private void LayoutControl()
        {
            // Runs after Localize because the auto-sized label's width follows its localized text.
            _decSpinner.Left = _decLabel.Right + 10;
        }

        // Properties
        public Byte HexId
        {
            get { return _hexId; }
            set
            {
                _hexId = value;

                // Update the user interface.
                _blockDecEvents = true;
                // Every byte fits the spinner's 0 to 255 range, so this never goes out of range.
                _decSpinner.Value = _hexId;
                _blockDecEvents = false;
            }
        }

        // Event handlers
        private void OnDecSpinnerValueChanged(Object sender, EventArgs e)
        {
            if (_blockDecEvents)
            {
                return;
            }

            // The spinner's 0 to 255 range keeps this cast within Byte.
            _hexId = (Byte)_decSpinner.Value;
            OnValueChanged();
        }

        // Event raising
        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
