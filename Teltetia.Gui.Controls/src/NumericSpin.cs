/*
 * Adds float-typed Value, Increment, Maximum and Minimum properties that convert to and from the
 * decimal ones of NumericUpDown. While Mutable is true and the value equals Minimum, the box shows
 * MutedString in place of the number. After each value change the value is snapped down to a
 * multiple of Increment, and SpinChanged is raised.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Teltetia.Gui.Controls
{
    public class NumericSpin : NumericUpDown
    {
        private string mutedString = "∞";
        private bool mutable = true;
        private IContainer components;

        #region Construction

        public NumericSpin()
        {
            InitializeComponent();
        }

        //
        // Clean up any resources being used.
        //
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // NumericSpin
            // 
            this.DecimalPlaces = 2;
            this.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Size = new System.Drawing.Size(66, 19);
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public data members

        public event EventHandler SpinChanged;

        public string MutedString
        {
            get
            {
                return mutedString;
            }
            set
            {
                mutedString = value;
            }
        }

        /// <summary>
        /// UpdateEditText runs on every change, because whether the muted text shows depends on
        /// this flag.
        /// </summary>
        public bool Mutable
        {
            get
            {
                return mutable;
            }
            set
            {
                mutable = value;
                UpdateEditText();
            }
        }

        /// <summary>
        /// These float properties hide the decimal ones, so code that holds the control as a
        /// NumericUpDown reaches the decimal versions and skips this clamping.
        /// </summary>
        public float Value
        {
            get
            {
                return Convert.ToSingle(base.Value);
            }
            set
            {
                // Clamping first is needed because assigning base.Value outside Minimum..Maximum
                // throws ArgumentOutOfRangeException.
                if (value < Minimum)
                    value = Minimum;
                else if (value > Maximum)
                    value = Maximum;

                base.Value = Convert.ToDecimal(value);
            }
        }

        public float Increment
        {
            get
            {
                return Convert.ToSingle(base.Increment);
            }
            set
            {
                base.Increment = Convert.ToDecimal(value);
            }
        }

        public float Maximum
        {
            get
            {
                return Convert.ToSingle(base.Maximum);
            }
            set
            {
                base.Maximum = Convert.ToDecimal(value);
                UpdateEditText();
            }
        }

        public float Minimum
        {
            get
            {
                return Convert.ToSingle(base.Minimum);
            }
            set
            {
                base.Minimum = Convert.ToDecimal(value);
                UpdateEditText();
            }
        }

        #endregion

        #region Overrides

        protected override void UpdateEditText()
        {
            // Example: with Minimum 0 and Value 0, the box shows "∞". Any other value uses the
            // normal decimal text.
            if (Mutable && Value == Minimum)
            {
                //  Null string
                try
                {
                    Text = mutedString;
                }
                catch (System.FormatException e)
                {
                    System.Console.WriteLine(e.Message);
                    //  Don't bark - even though this is rare, and we want to know if we see it
                }
            }
            else
            {
                base.UpdateEditText();
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Example: Increment 0.25 and Value 1.3 give floor(5.2)*0.25 = 1.25. Assigning 1.25
            // re-enters this method once, and that second pass finds nothing to change.
            float fixedval = Convert.ToSingle(Math.Floor(Convert.ToDouble(Value) / Increment) * Increment);
            if (Value != fixedval)
            {
                Value = fixedval;
            }

            // The base OnValueChanged is not called, so SpinChanged, and not ValueChanged, tells
            // listeners about the change.
            if (SpinChanged != null)
            {
                SpinChanged.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
