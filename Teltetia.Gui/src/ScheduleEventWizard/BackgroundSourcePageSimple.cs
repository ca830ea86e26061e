/*
 * Wizard page that hosts one SimpleBackgroundSourceSelectionPanel and passes the world, the world
 * dialog and the zone assignments straight through to it. The page keeps no values of its own
 * beyond the panel. The wizard reads the chosen assignments back through AssignedBackgroundZones.
 * Dispose has the panel release its event handlers before the page's own disposal runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// One background source for a set of zones, chosen on the simple background source panel.
    /// </summary>
    public class BackgroundSourcePageSimple : BaseWizardPage
    {
        private SimpleBackgroundSourceSelectionPanel backgroundSourcePanel;

        public BackgroundSourcePageSimple()
            : base(Resources.IdBackgroundSourcePageHeading, Resources.IdBackgroundSourcePageDescription)
        {
            // The panel takes the page body at 42,10 with a size of 600 by 430, the same area
            // DigitalSignagePage gives its panel.
            backgroundSourcePanel = AddControl(new SimpleBackgroundSourceSelectionPanel(), string.Empty, 42, 10, 600, 430);
        }

        /// <summary>
        /// Fills the zone tree from the world dialog's zones and offers its CobraNet background
        /// inputs beside the world's own.
        /// </summary>
        public void SetControlDetail(WorldPropertyDialog worldDialog, World world)
        {
            // The argument order flips here: the page takes the dialog first, while the panel
            // takes the world first.
            backgroundSourcePanel.SetControlDetail(world, worldDialog);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            // Write-only: the world goes straight to the panel and is not kept on the page.
            set { backgroundSourcePanel.World = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableZone> Zones
        {
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableBackgroundEventSourceZone> AssignedBackgroundZones
        {
            // Both accessors go straight to the panel, so what the wizard reads is the panel's
            // assignment at that moment.
            get { return backgroundSourcePanel.AssignedZones; }
            set { backgroundSourcePanel.AssignedZones = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The panel drops its handlers only on an explicit Dispose, and it does so before
                // base.Dispose runs.
                backgroundSourcePanel.ReleaseEventHandlers();
            }
            base.Dispose(disposing);
        }
    }
}
