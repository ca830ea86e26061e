/*
 * Runs the schedule-event wizard for one world and keeps the event it produces. The five-argument
 * constructor captures the world property dialog, the world, and its zone and zone-category lists.
 * Execute hands these to a new ScheduleEventWizardDialog, initializes it and shows it modally. On
 * OK the command keeps the dialog's event so the caller can read it through
 * UpdateableScheduleEvent after Execute returns.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.ScheduleEventWizard;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ScheduleEventWizardCommand : SecureCommand
    {
        #region Private Member

        private WorldPropertyDialog _worldDialog;
        private World _world;
        private UpdatableScheduleEvent _updateableScheduleEvent;
        private List<UpdatableZone> _zones;
        private List<UpdatableZoneCategory> _categories;

        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the dialog, world and both lists null, so Execute passes nulls to the wizard.
        /// </summary>
        public ScheduleEventWizardCommand()
        {
            this.Name = Resources.IdScheduleEventWizard;
            this.Category = Resources.IdCommandsProperty;
        }
        public ScheduleEventWizardCommand(Control owner, WorldPropertyDialog worldDialog, World world, List<UpdatableZone> zones, List<UpdatableZoneCategory> categories)
        {
            Name = Resources.IdNewScheduleEvent;
            _worldDialog = worldDialog;
            _world = world;
            _zones = zones;
            _categories = categories;
            Name = "Scheduled Event Wizard";
        }
        #endregion

        #region Overrides

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
                return;

            ScheduleEventWizardDialog scheduleEventWizardDialog = new ScheduleEventWizardDialog();
            scheduleEventWizardDialog.SetControlDetail(_worldDialog, _world);
            scheduleEventWizardDialog.WorldDialog = _worldDialog;
            scheduleEventWizardDialog.World = _world;
            scheduleEventWizardDialog.Zones = _zones;
            scheduleEventWizardDialog.ZoneCategories = _categories;
            // Called only after every input has been assigned to the wizard.
            scheduleEventWizardDialog.InitializeWizard();
          
            if (scheduleEventWizardDialog.ShowDialog() == DialogResult.OK)
            {
                // On cancel the field keeps its previous value, which is null on the first run.
                _updateableScheduleEvent = scheduleEventWizardDialog.UpdateableScheduleEvent;
            }
        }

      

        #endregion
        #region Properties

        /// <summary>
        /// Read by the caller after Execute returns; null until a wizard run has ended with OK.
        /// </summary>
        public UpdatableScheduleEvent UpdateableScheduleEvent
        {
            get { return _updateableScheduleEvent; }
        }

        #endregion
    }
}
