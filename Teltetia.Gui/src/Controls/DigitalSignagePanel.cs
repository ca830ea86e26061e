/*
 * A user control for editing a signage text and a display duration, either "always active" or a
 * span of hours and minutes. Every edit, whether made by the user or by a property setter, reaches
 * a change handler that sets Dirty, and Dirty raises Modified unless IgnoreChanges is set. Callers
 * loading values should therefore set IgnoreChanges first. The Restricted flag and the forever
 * check box together decide which inputs are enabled.
 */
using System;
using Teltetia.Core;

using System.Windows.Forms;

using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;
using System.ComponentModel;

namespace Teltetia.Gui.Controls
{
   public partial class DigitalSignagePanel : UserControl, IControlWithExternalEventHandlers, ISecuredControl
   {
      private World world;
      private bool ignoreChanges = false;
      private bool dirty;
      private bool restricted = false;

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public World World
      {
         set { world = value; }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool IgnoreChanges
      {
         get { return ignoreChanges; }
         set { ignoreChanges = value; }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int Duration
      {
         // Returns seconds, with 0 meaning forever; for example 1 hour 30 minutes gives
         // (1*60+30)*60 = 5400.
         get
         {
            if (foreverCheckBox.Checked)
            {
               return 0;
            }
            return (int)(((_hoursUpDown.Value * 60) + _minutesUpDown.Value) * 60);
         }

         set
         {
            // Zero selects forever and resets the spinners to the shortest span allowed, 0 h 1
            // min.
            if (value == 0)
            {
               foreverCheckBox.Checked = true;
               _hoursUpDown.Value = 0;
               _minutesUpDown.Value = 1;
            }
            else
            {
               foreverCheckBox.Checked = false;
               // Hours are set before minutes so that OnHoursChanged has already adjusted the
               // minutes Minimum; 5400 gives 1 h 30 min, while 30 seconds gives 0 h and a clamped
               // 1 min, because leftover seconds are dropped.
               _hoursUpDown.Value = value / 60 / 60;
               _minutesUpDown.Value = Math.Max(_minutesUpDown.Minimum, value / 60 % 60);
            }
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public String SignageText
      {
         get { return uxpSignageText.Text; }
         set { uxpSignageText.Text = value; }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool Dirty
      {
         get { return this.dirty; }
         set
         {
            this.dirty = value;

            // A false value is still stored, but only a change to dirty is reported.
            if (!IgnoreChanges && this.dirty)
            {
               RaiseModifiedEvent();
            }
         }
      }

      public event EventHandler Modified;

      public DigitalSignagePanel()
      {
         InitializeComponent();

         AttachEventHandlers();
      }

      public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
      {
         this.World = world;
      }

      private void OnForeverCheckedChanged(object sender, EventArgs e)
      {
         if (foreverCheckBox.Checked)
         {
            this._hoursUpDown.Enabled = false;
            this._minutesUpDown.Enabled = false;
         }
         else
         {
            // Unchecking re-enables the spinners only when the control is not restricted.
            this._hoursUpDown.Enabled = !restricted;
            this._minutesUpDown.Enabled = !restricted;
         }
         Dirty = true;
      }

      private void OnHoursChanged(object sender, EventArgs e)
      {
         // With zero hours, minutes must be at least 1, so a timed span never totals 0 seconds,
         // which the getter would read as forever.
         if(_hoursUpDown.Value == 0)
         {
            this._minutesUpDown.Minimum = 1;
         }
         else
         {
            this._minutesUpDown.Minimum = 0;
         }
         Dirty = true;
      }

      private void OnMinutesChanged(object sender, EventArgs e)
      {
         Dirty = true;
      }

      private void uxpSignageText_TextChanged(object sender, EventArgs e)
      {
         Dirty = true;
      }

      private void RaiseModifiedEvent()
      {
         if (Modified != null)
         {
            Modified(this, EventArgs.Empty);
         }
      }

 #region IControlWithExternalEventHandlers Members

      public void AttachEventHandlers()
      {
      }

      public void ReleaseEventHandlers()
      {
         // Drops every Modified subscriber at once.
         Modified = null;
      }

      #endregion

      #region ISecuredControl Members

      public bool Restricted
      {
         get { return restricted; }
         set
         {
            restricted = value;
            UpdateStateOfControlToReflectSecurityLevel();
         }
      }

      /// <summary>
      /// Also called after forever changes state, so the spinners stay disabled while either the
      /// control is restricted or forever is checked.
      /// </summary>
      private void UpdateStateOfControlToReflectSecurityLevel()
      {
         uxpSignageText.Enabled = !restricted;
         foreverCheckBox.Enabled = !restricted;
         _hoursUpDown.Enabled = !restricted && !foreverCheckBox.Checked;
         _minutesUpDown.Enabled = !restricted && !foreverCheckBox.Checked;
      }

      #endregion
   }
}
