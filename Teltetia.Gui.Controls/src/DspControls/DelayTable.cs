/*
 * Keeps one delay value that the user can view and edit in milliseconds, metres or feet, and
 * raises DelayChanged when it changes. Time in milliseconds is the stored value; the metre and
 * feet values are derived from it by dividing by the two constants. The spinner always shows
 * whichever unit is selected. Its Minimum and Maximum are the millisecond bounds converted to that
 * unit, and they are set before its Value. When a unit switch writes to the spinner, the
 * ignoreChanges flag stops that write from being handled as a user edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DspControls
{
   public class DelayTable : UserControl
   {
      private const double MsecFeet = 0.88496;
      private const double MsecMetres = 2.9034;
      /// <summary>
      /// These hold the same delay in three units: _timeValue is the clamped source, and the other
      /// two are always recomputed from it or from the spinner.
      /// </summary>
      private double _timeValue;
      private double _metresValue;
      private double _feetValue;
      /// <summary>
      /// This starts as Metres so that the constructor's switch to Time gets past the equality
      /// check in DelayUnit and sets the radio and spinner limits.
      /// </summary>
      private DelayTableUnit _unit = DelayTableUnit.Metres;
      /// <summary>
      /// True while a unit switch writes the spinner, so OnDelaySpinnerValueChanged returns early
      /// instead of recomputing the values from the converted figure it just displayed.
      /// </summary>
      private bool ignoreChanges;
      private double _maxDelayTime = 500;
      private double _minDelayTime = 0;
      private IContainer components = null;
      private AutoEllipsisGroupBox _delayGroupBox;
      private NumericUpDown _delaySpinner;
      private RadioButton _feetRadio;
      private RadioButton _metresRadio;
      private RadioButton _msecRadio;
      private CheckBox _enabledCheck;

      /// <summary>
      /// Raised for spinner edits, for unit changes made through the radios and for toggling the
      /// enabled box; the sender is this control and the event args are null.
      /// </summary>
      public event EventHandler DelayChanged;

      public DelayTable()
      {
         this.InitializeComponent();
         this.DoubleBuffered = true;
         this.LocalizeControls();

         // The radio handlers are attached only after this, so checking the msec radio here does
         // not run OnRadioCheckedChanged or raise DelayChanged.
         this.DelayUnit = DelayTableUnit.Time;
         this.DelayTime = this.MinDelayTime;

         _msecRadio.CheckedChanged += OnRadioCheckedChanged;
         _metresRadio.CheckedChanged += OnRadioCheckedChanged;
         _feetRadio.CheckedChanged += OnRadioCheckedChanged;

         _delaySpinner.ValueChanged += OnDelaySpinnerValueChanged;

         _enabledCheck.CheckedChanged += OnEnabledCheckCheckedChanged;
      }

      public bool DelayEnabled
      {
         get
         {
            return _enabledCheck.Checked;
         }
         set
         {
            _enabledCheck.Checked = value;
         }
      }

      public double MaxDelayTime
      {
         get
         {
            return _maxDelayTime;
         }
         set
         {
            // The limits are updated first, then DelayTime is assigned to itself so the stored
            // time is re-clamped into the new range and the metre and feet values are recomputed.
            _maxDelayTime = value;
            this.SetSpinnerLimitsBasedOnSelectedUnit();
            this.DelayTime = this.DelayTime;
         }
      }

      public double MinDelayTime
      {
         get
         {
            return _minDelayTime;
         }
         set
         {
            _minDelayTime = value;
            this.SetSpinnerLimitsBasedOnSelectedUnit();
            this.DelayTime = this.DelayTime;
         }
      }

      public double DelayTime
      {
         get
         {
            return _timeValue;
         }
         set
         {
            // With MaxDelayTime 500, setting 600 stores 500, metres ≈172.21 and feet ≈565.0.
            if ( value > this.MaxDelayTime )
            {
               _timeValue = this.MaxDelayTime;
            }
            else if ( value < this.MinDelayTime )
            {
               _timeValue = this.MinDelayTime;
            }
            else
            {
               _timeValue = value;
            }

            _metresValue = this.ConvertDelayTimeToMetres(_timeValue);
            _feetValue = this.ConvertDelayTimeToFeet(_timeValue);

            // This write is not guarded by ignoreChanges, so if the shown value differs,
            // OnDelaySpinnerValueChanged runs and DelayChanged is raised even for a programmatic
            // set.
            switch ( _unit )
            {
               case DelayTableUnit.Time:
                  _delaySpinner.Value = (decimal) _timeValue;
                  break;

               case DelayTableUnit.Metres:
                  _delaySpinner.Value = (decimal) _metresValue;
                  break;

               case DelayTableUnit.Feet:
                  _delaySpinner.Value = (decimal) _feetValue;
                  break;
            }
         }
      }
      public DelayTableUnit DelayUnit
      {
         get
         {
            return _unit;
         }

         set
         {
            if ( _unit == value )
            {
               return;
            }

            _unit = value;
            // Checking a radio below runs OnRadioCheckedChanged, which finds _unit already equal
            // and returns, so this setter raises no DelayChanged. The limits are set before Value
            // because NumericUpDown throws ArgumentOutOfRangeException for a Value outside
            // Minimum..Maximum.
            this.ignoreChanges = true;
            this.SetSpinnerLimitsBasedOnSelectedUnit();

            switch ( _unit )
            {
               default:
                  break;
               case DelayTableUnit.Time:
                  _msecRadio.Checked = true;
                  _delaySpinner.Value = (decimal) _timeValue;
                  break;
               case DelayTableUnit.Metres:
                  _metresRadio.Checked = true;
                  _delaySpinner.Value = (decimal) _metresValue;
                  break;
               case DelayTableUnit.Feet:
                  _feetRadio.Checked = true;
                  _delaySpinner.Value = (decimal) _feetValue;
                  break;
            }
            this.ignoreChanges = false;
         }
      }
      /// <summary>
      /// With the default range 0..500 ms, Metres gives limits 0..≈172.21 and Feet gives 0..≈565.0;
      /// OnRadioCheckedChanged repeats this logic inline.
      /// </summary>
      private void SetSpinnerLimitsBasedOnSelectedUnit()
      {
         switch ( this.DelayUnit )
         {
            default:
               break;

            case DelayTableUnit.Time:
               _delaySpinner.Maximum = (decimal) this.MaxDelayTime;
               _delaySpinner.Minimum = (decimal) this.MinDelayTime;
               break;

            case DelayTableUnit.Metres:
               _delaySpinner.Maximum = (decimal) this.ConvertDelayTimeToMetres(this.MaxDelayTime);
               _delaySpinner.Minimum = (decimal) this.ConvertDelayTimeToMetres(this.MinDelayTime);
               break;

            case DelayTableUnit.Feet:
               _delaySpinner.Maximum = (decimal) this.ConvertDelayTimeToFeet(this.MaxDelayTime);
               _delaySpinner.Minimum = (decimal) this.ConvertDelayTimeToFeet(this.MinDelayTime);
               break;
         }
      }
      public string Title
      {
         get
         {
            return _delayGroupBox.Text;
         }

         set
         {
            _delayGroupBox.Text = value;
         }
      }

      private void LocalizeControls()
      {
         _delayGroupBox.Text = Resources.IdDelaySettings;
         _msecRadio.Text = Resources.IdMsec;
         _metresRadio.Text = Resources.IdMetres;
         _feetRadio.Text = Resources.IdFeet;
         _enabledCheck.Text = Resources.IdEnabled;

         // The group box is made wide enough to reach the right edge of the widest localized radio
         // label, plus 16 px. For example, if that edge is at 176 and the spinner's Left is 10,
         // the width is 176 - 10 + 16 = 182.
         int textRight = _msecRadio.Right;
         textRight = ( _metresRadio.Right > textRight ) ? _metresRadio.Right : textRight;
         textRight = ( _feetRadio.Right > textRight ) ? _feetRadio.Right : textRight;

         _delaySpinner.DecimalPlaces = 2;

         _delayGroupBox.Size = new Size(textRight - _delaySpinner.Left + 16, _delayGroupBox.Height);
      }

      public override Size GetPreferredSize(Size proposedSize)
      {
         // The group box sits at (3, 3), so adding 6 leaves a 3 px margin on each side;
         // proposedSize is ignored.
         return new Size(_delayGroupBox.Width + 6, _delayGroupBox.Height + 6);
      }

      private void OnRadioCheckedChanged(object sender, EventArgs e)
      {
         DelayTableUnit unit;
         if ( _msecRadio.Checked )
         {
            unit = DelayTableUnit.Time;
         }
         else if ( _metresRadio.Checked )
         {
            unit = DelayTableUnit.Metres;
         }
         else
         {
            unit = DelayTableUnit.Feet;
         }

         if ( unit == _unit )
         {
            return;
         }

         _unit = unit;
         // The spinner is refilled in the new unit without being treated as an edit. DelayChanged
         // is then raised once, because the unit changed even though _timeValue did not.
         this.ignoreChanges = true;

         switch ( unit )
         {
            case DelayTableUnit.Time:
               _delaySpinner.Maximum = (decimal) this.MaxDelayTime;
               _delaySpinner.Minimum = (decimal) this.MinDelayTime;
               _delaySpinner.Value = (decimal) _timeValue;
               break;
            case DelayTableUnit.Metres:
               _delaySpinner.Maximum = (decimal) this.ConvertDelayTimeToMetres(this.MaxDelayTime);
               _delaySpinner.Minimum = (decimal) this.ConvertDelayTimeToMetres(this.MinDelayTime);
               _delaySpinner.Value = (decimal) _metresValue;
               break;
            case DelayTableUnit.Feet:
               _delaySpinner.Maximum = (decimal) this.ConvertDelayTimeToFeet(this.MaxDelayTime);
               _delaySpinner.Minimum = (decimal) this.ConvertDelayTimeToFeet(this.MinDelayTime);
               _delaySpinner.Value = (decimal) _feetValue;
               break;
         }

         this.ignoreChanges = false;
         this.OnDelayChanged();
      }

      private void OnDelaySpinnerValueChanged(object sender, EventArgs e)
      {
         if ( this.ignoreChanges )
         {
            return;
         }

         // The entered number is read in the current unit; time is derived from it and clamped,
         // then the remaining unit is derived from that time. For example, 10 m gives 29.034 ms,
         // which gives ≈32.81 ft.
         switch ( _unit )
         {
            case DelayTableUnit.Time:
               _timeValue = (double) _delaySpinner.Value;
               _metresValue = this.ConvertDelayTimeToMetres((double) _delaySpinner.Value);
               _feetValue = this.ConvertDelayTimeToFeet((double) _delaySpinner.Value);
               break;

            case DelayTableUnit.Metres:
               _timeValue = this.ConvertMetresToDelayTime((double) _delaySpinner.Value);
               _metresValue = (double) _delaySpinner.Value;
               _feetValue = this.ConvertDelayTimeToFeet(_timeValue);
               break;

            case DelayTableUnit.Feet:
               _timeValue = this.ConvertFeetToDelayTime((double) _delaySpinner.Value);
               _metresValue = this.ConvertDelayTimeToMetres(_timeValue);
               _feetValue = (double) _delaySpinner.Value;
               break;

            default:
               this.DelayUnit = DelayTableUnit.Time;
               break;
         }

         this.OnDelayChanged();
      }

      private void OnEnabledCheckCheckedChanged(object sender, EventArgs e)
      {
         // The checkbox state is not stored here; listeners read it through DelayEnabled.
         this.OnDelayChanged();
      }

      ///<summary>Converts the passed in time to feet.</summary>
      ///<param name="time">The time it takes for the signal to traval the given distance.</param>
      ///<returns>The distance in feet that the signal travels in the given time.</returns>
      private double ConvertDelayTimeToFeet(double time)
      {
         // Unlike ConvertFeetToDelayTime, this does not clamp. For example, 500 ms / 0.88496 ≈
         // 565.0 ft.
         return time / MsecFeet;
      }

      ///<summary>Converts the passed in feet to a time it takes for the signal to pass.</summary>
      ///<param name="feet">The Distance in feet that wants to be converted to a time it will take for the signal to traval this distance.</param>
      ///<returns>The time in miliseconds that it takes to traval the distance.</returns>
      ///<remarks>Clamps at minDelayTime and maxDelayTime</remarks>
      private double ConvertFeetToDelayTime(double feet)
      {
         double time = feet * MsecFeet;
         if ( time > this.MaxDelayTime )
         {
            time = this.MaxDelayTime;
         }
         else if ( time < this.MinDelayTime )
         {
            time = this.MinDelayTime;
         }

         return time;
      }

      private double ConvertDelayTimeToMetres(double time)
      {
         // No clamping is applied here either. For example, 500 ms / 2.9034 ≈ 172.21 m.
         return time / MsecMetres;
      }

      private double ConvertMetresToDelayTime(double metres)
      {
         // For example, 200 m × 2.9034 = 580.68 ms, which is cut to 500 when MaxDelayTime is 500.
         double time = metres * MsecMetres;
         if ( time > this.MaxDelayTime )
         {
            time = this.MaxDelayTime;
         }
         else if ( time < this.MinDelayTime )
         {
            time = this.MinDelayTime;
         }

         return time;
      }

      protected virtual void OnDelayChanged()
      {
         // Handlers receive null for the event args, so they must not read anything from e.
         if ( this.DelayChanged != null )
         {
            this.DelayChanged(this, null);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this._delayGroupBox = new AutoEllipsisGroupBox();
         this._enabledCheck = new CheckBox();
         this._feetRadio = new RadioButton();
         this._metresRadio = new RadioButton();
         this._msecRadio = new RadioButton();
         this._delaySpinner = new NumericUpDown();
         this._delayGroupBox.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)( this._delaySpinner )).BeginInit();
         this.SuspendLayout();
         // 
         // _delayGroupBox
         // 
         this._delayGroupBox.Controls.Add(this._enabledCheck);
         this._delayGroupBox.Controls.Add(this._feetRadio);
         this._delayGroupBox.Controls.Add(this._metresRadio);
         this._delayGroupBox.Controls.Add(this._msecRadio);
         this._delayGroupBox.Controls.Add(this._delaySpinner);
         this._delayGroupBox.Location = new Point(3, 3);
         this._delayGroupBox.Name = "_delayGroupBox";
         this._delayGroupBox.Size = new Size(254, 120);
         this._delayGroupBox.TabIndex = 0;
         this._delayGroupBox.TabStop = false;
         this._delayGroupBox.Text = "IdDelay";
         // 
         // _enabledCheck
         // 
         this._enabledCheck.AutoSize = true;
         this._enabledCheck.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte) ( 0 ) ));
         this._enabledCheck.Location = new Point(10, 22);
         this._enabledCheck.Name = "_enabledCheck";
         this._enabledCheck.Size = new Size(83, 17);
         this._enabledCheck.TabIndex = 0;
         this._enabledCheck.Text = "IdEnabled";
         this._enabledCheck.UseVisualStyleBackColor = true;
         // 
         // _feetRadio
         // 
         this._feetRadio.AutoSize = true;
         this._feetRadio.Location = new Point(110, 92);
         this._feetRadio.Name = "_feetRadio";
         this._feetRadio.Size = new Size(55, 17);
         this._feetRadio.TabIndex = 4;
         this._feetRadio.TabStop = true;
         this._feetRadio.Text = "IdFeet";
         this._feetRadio.UseVisualStyleBackColor = true;
         // 
         // _metresRadio
         // 
         this._metresRadio.AutoSize = true;
         this._metresRadio.Location = new Point(110, 69);
         this._metresRadio.Name = "_metresRadio";
         this._metresRadio.Size = new Size(66, 17);
         this._metresRadio.TabIndex = 3;
         this._metresRadio.TabStop = true;
         this._metresRadio.Text = "IdMetres";
         this._metresRadio.UseVisualStyleBackColor = true;
         // 
         // _msecRadio
         // 
         this._msecRadio.AutoSize = true;
         this._msecRadio.Location = new Point(110, 46);
         this._msecRadio.Name = "_msecRadio";
         this._msecRadio.Size = new Size(60, 17);
         this._msecRadio.TabIndex = 2;
         this._msecRadio.TabStop = true;
         this._msecRadio.Text = "IdMsec";
         this._msecRadio.UseVisualStyleBackColor = true;
         // 
         // _delaySpinner
         // 
         this._delaySpinner.Location = new Point(10, 69);
         this._delaySpinner.Name = "_delaySpinner";
         this._delaySpinner.Size = new Size(80, 20);
         this._delaySpinner.TabIndex = 1;
         this._delaySpinner.ValueChanged += new EventHandler(this.OnDelaySpinnerValueChanged);
         // 
         // DelayTable
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this._delayGroupBox);
         this.Name = "DelayTable";
         this.Size = new Size(273, 126);
         this._delayGroupBox.ResumeLayout(false);
         this._delayGroupBox.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)( this._delaySpinner )).EndInit();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
