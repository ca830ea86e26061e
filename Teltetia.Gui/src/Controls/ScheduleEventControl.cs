/*
 * Places a schedule event list and a details panel side by side and forwards the world dialog's
 * calls to whichever one handles them. Zone, world and background input changes go to the details
 * panel. Selection, scheduler state and the recompile label go to the list. The owner calls
 * Initialise, then AttachEventHandlers to hook the children's events to this control, and
 * ReleaseEventHandlers to undo both. List save requests come out as ConfigModified and scheduler
 * state changes as SchedulerStateChanged. Edits from either child come out as AfterModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The scheduler page of the world dialog: the list of scheduled events with the details of
    /// the selected one beside it. Edits made in the details are written back into the selected
    /// event straight away, so the event list handed to Initialise always holds them.
    /// </summary>
    public class ScheduleEventControl : UserControl, IControlWithExternalEventHandlers, ISecuredControl
    {
        private SplitContainer splitContainer;
        private ScheduleEventListControl scheduleEventListControl;
        private ScheduleEventDetailControl scheduleEventDetailControl;
        /// <summary>
        /// The event the details panel shows now: detail edits are saved into it, and selection
        /// changes are compared with it to skip showing the same event twice.
        /// </summary>
        private UpdatableScheduleEvent shownScheduleEvent;
        /// <summary>
        /// Echoes the last value set; the setter also passes it on to both children.
        /// </summary>
        private bool restricted;

        /// <summary>
        /// Raised for every change to the schedule (the events or their details).
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Raised when a schedule change needs the configuration saved as well.
        /// </summary>
        public event EventHandler ConfigModified;

        /// <summary>
        /// Forwarded from the list's SchedulerStateChanged while handlers are attached.
        /// </summary>
        public event EventHandler SchedulerStateChanged;

        public ScheduleEventControl()
        {
            InitializeComponent();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SchedulerStates SchedulerState
        {
            get { return scheduleEventListControl.SchedulerState; }
            set { scheduleEventListControl.SchedulerState = value; }
        }

        public string SchedulerRequiresRecompileLabelText
        {
            get { return scheduleEventListControl.SchedulerRequiresRecompileLabelText; }
            set { scheduleEventListControl.SchedulerRequiresRecompileLabelText = value; }
        }

        public bool Restricted
        {
            get { return restricted; }
            // Passed to both children, so restriction covers the list and the details alike.
            set
            {
                restricted = value;
                scheduleEventListControl.Restricted = value;
                scheduleEventDetailControl.Restricted = value;
            }
        }

        #endregion

        #region Methods

        public void Initialise(WorldPropertyDialog worldDialog, World world, List<UpdatableScheduleEvent> scheduleEvents)
        {
            // Order matters: the details panel gets its world and dialog first, then the list is
            // filled, then the list's selection is shown in the details.
            scheduleEventDetailControl.SetControlDetail(world, worldDialog);
            scheduleEventListControl.Initialise(worldDialog, world, scheduleEvents);
            // The list's selection may be null here; shownScheduleEvent is set from it either way.
            ShowSelectedScheduleEvent();
        }

        public void SelectEvent(Core.ScheduleEvent scheduleEvent)
        {
            scheduleEventListControl.SelectScheduleEvent(scheduleEvent);
        }

        public void ShowSchedulerRequiresRecompileLabel()
        {
            scheduleEventListControl.ShowSchedulerRequiresRecompileLabel();
        }

        public void HideScheduleRequiresRecompileLabel()
        {
            scheduleEventListControl.HideScheduleRequiresRecompileLabel();
        }

        public void AddZone(IUpdatableZone zone)
        {
            scheduleEventDetailControl.AddZone(zone);
        }

        public void UpdateZone(IUpdatableZone zone)
        {
            scheduleEventDetailControl.UpdateZone(zone);
        }

        public void DeleteZone(IUpdatableZone zone)
        {
            scheduleEventDetailControl.DeleteZone(zone);
        }

        public void UpdateWorld(World world)
        {
            scheduleEventDetailControl.UpdateWorld(world);
        }

        public void DeleteWorld(World world)
        {
            scheduleEventDetailControl.DeleteWorld(world);
        }

        public void UpdateWorldName(World world, string name)
        {
            scheduleEventDetailControl.UpdateWorldName(world, name);
        }

        /// <summary>
        /// Forwards to the details panel; removal is passed to its AudiaBackgroundInputDeleted.
        /// </summary>
        public void AudiaBackgroundInputAdded(UpdatableCobraNetBackgroundInput audia)
        {
            scheduleEventDetailControl.AudiaBackgroundInputAdded(audia);
        }

        public void AudiaBackgroundInputUpdated(UpdatableCobraNetBackgroundInput audia)
        {
            scheduleEventDetailControl.AudiaBackgroundInputUpdated(audia);
        }

        public void AudiaBackgroundInputRemoved(UpdatableCobraNetBackgroundInput audia)
        {
            scheduleEventDetailControl.AudiaBackgroundInputDeleted(audia);
        }

        public void AttachEventHandlers()
        {
            // The children hook up their own handlers before this control subscribes to their
            // events.
            scheduleEventListControl.AttachEventHandlers();
            scheduleEventDetailControl.AttachEventHandlers();
            // Each subscription here is matched in ReleaseEventHandlers; calling this twice
            // without a release in between adds each handler twice.
            scheduleEventListControl.SelectedScheduleEventChanged += OnSelectedScheduleEventChanged;
            scheduleEventListControl.Modified += OnScheduleModified;
            scheduleEventListControl.SaveRequired += OnSaveRequired;
            scheduleEventListControl.SchedulerStateChanged += OnSchedulerStateChanged;
            scheduleEventDetailControl.AfterModified += OnDetailModified;
        }

        public void ReleaseEventHandlers()
        {
            // Undoes AttachEventHandlers in reverse: this control unsubscribes first, then the
            // children release their own handlers.
            scheduleEventListControl.SelectedScheduleEventChanged -= OnSelectedScheduleEventChanged;
            scheduleEventListControl.Modified -= OnScheduleModified;
            scheduleEventListControl.SaveRequired -= OnSaveRequired;
            scheduleEventListControl.SchedulerStateChanged -= OnSchedulerStateChanged;
            scheduleEventDetailControl.AfterModified -= OnDetailModified;
            scheduleEventListControl.ReleaseEventHandlers();
            scheduleEventDetailControl.ReleaseEventHandlers();
        }

        #endregion

        #region Event Handlers

        private void ShowSelectedScheduleEvent()
        {
            shownScheduleEvent = scheduleEventListControl.SelectedScheduleEvent;
            scheduleEventDetailControl.ShowScheduleEvent(shownScheduleEvent);
        }

        private void OnSelectedScheduleEventChanged(object sender, EventArgs e)
        {
            // Shows the event again only when the selection really moved to another event, so a
            // repeated notification for the same event does not reload the details.
            if (shownScheduleEvent != scheduleEventListControl.SelectedScheduleEvent)
            {
                ShowSelectedScheduleEvent();
            }
        }

        /// <summary>
        /// Writes the edited details into the event shown before telling the owner.
        /// </summary>
        private void OnDetailModified(object sender, EventArgs e)
        {
            // With no event shown nothing is saved, but AfterModified is still raised.
            if (shownScheduleEvent != null)
            {
                scheduleEventDetailControl.SaveToScheduleEvent(shownScheduleEvent, false);
            }
            // Detail edits and list edits both end here, so the owner gets one AfterModified event
            // for either.
            OnScheduleModified(this, EventArgs.Empty);
        }

        private void OnScheduleModified(object sender, EventArgs e)
        {
            if (AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        private void OnSaveRequired(object sender, EventArgs e)
        {
            // Kept apart from AfterModified: only the list's SaveRequired leads to ConfigModified.
            if (ConfigModified != null)
            {
                ConfigModified(this, EventArgs.Empty);
            }
        }

        private void OnSchedulerStateChanged(object sender, EventArgs e)
        {
            if (SchedulerStateChanged != null)
            {
                SchedulerStateChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Lays out the list in the left panel and the details in the right, both docked to fill;
        /// the splitter starts at 395 of 800 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.scheduleEventListControl = new ScheduleEventListControl();
            this.scheduleEventDetailControl = new ScheduleEventDetailControl();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.scheduleEventListControl.Dock = DockStyle.Fill;
            this.scheduleEventListControl.Name = "scheduleEventListControl";
            this.scheduleEventDetailControl.Dock = DockStyle.Fill;
            this.scheduleEventDetailControl.Name = "scheduleEventDetailControl";

            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.scheduleEventListControl);
            this.splitContainer.Panel2.Controls.Add(this.scheduleEventDetailControl);
            this.splitContainer.Size = new System.Drawing.Size(800, 498);
            this.splitContainer.SplitterDistance = 395;

            this.Controls.Add(this.splitContainer);
            this.Name = "ScheduleEventControl";
            this.Size = new System.Drawing.Size(800, 498);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
