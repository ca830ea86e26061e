/*
 * A NumericUpDown that allows 0 or values from its own Minimum up to Maximum, skipping values
 * strictly between 0 and Minimum. The base minimum is pinned at 0, and the Minimum property here
 * hides it. UpdateEditText compares the value with the one it last saw to tell direction. Stepping
 * down below Minimum jumps to 0, and stepping up from 0 jumps to Minimum.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class SpinEditZeroRange : NumericUpDown
    {
        #region Class Variables

        private decimal minimum;
        private decimal oldValue;
        private IContainer components;

        #endregion Class Variables

        #region Constructors

        public SpinEditZeroRange()
            : base()
        {
            InitializeComponent();
            base.Minimum = decimal.Zero;
        }

        #endregion Constructors

        #region Properties

        public decimal Maximum
        {
            get
            {
                return base.Maximum;
            }
            set
            {
                base.Maximum = value;
            }
        }

        /// <summary>
        /// Hides the base Minimum, which stays 0; this value only bounds non-zero values.
        /// </summary>
        public decimal Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                minimum = value;
            }
        }

        #endregion Properties

        #region Event Handlers

        protected override void UpdateEditText()
        {
            if (this.Value != decimal.Zero)
            {
                // With Minimum 5, stepping from 5 to 4 (old above new) sets 0, and stepping from 0
                // to 1 (old below new) sets 5; a below-minimum value equal to the last one is
                // kept.
                if (this.Value < minimum && oldValue > this.Value)
                {
                    this.Value = 0;
                }
                else if (this.Value < minimum && oldValue < this.Value)
                {
                    this.Value = minimum;
                }
            }

            // Recorded after any adjustment, so the next call compares against the value actually
            // shown.
            oldValue = this.Value;
            base.UpdateEditText();
        }
        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SpinEditZeroRange
            // 
            this.Size = new System.Drawing.Size(150, 20);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
