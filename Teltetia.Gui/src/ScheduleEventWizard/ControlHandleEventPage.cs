/*
 * Wizard page where the user picks a ControlHandleEventType in an embedded selector, exposed as
 * OutputEventType. The constructor hands resource heading and description strings to the base
 * page, builds the controls and then presets the selector to Low. Both navigation properties
 * return true.
 */
#region Imports
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Teltetia.Gui.Wizards;
using Teltetia.Resource;
using Teltetia.Devices;
#endregion

namespace Teltetia.Gui.ScheduleEventWizard
{
    public partial class ControlHandleEventPage : BaseWizardPage
    {

        #region Ctor
        public ControlHandleEventPage( ) : base( Resources.IdDigitalOutputPageHeading, Resources.IdDigitalOutputPageDescription )
        {
            // Controls are created here, so this must run before SetDefaults, which writes to the
            // selector.
            InitializeComponent( );
            SetHandlers( );
            SetDefaults( );
        }

        #endregion

        void SetDefaults( )
        {
            controlHandleEventTypeSelector1.ControlHandleEventType = ControlHandleEventType.Low;
        }

        void SetHandlers( )
        {
        }

        #region Properties
        #region DigitalOutputType
        /// <summary>
        /// The property keeps no state of its own and forwards both ways to the selector; Hidden
        /// stops the designer from serializing it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlHandleEventType OutputEventType
        {
            get { return controlHandleEventTypeSelector1.ControlHandleEventType; }
            set { controlHandleEventTypeSelector1.ControlHandleEventType = value; }
        }

        [Browsable(false)]
        public override bool CanMoveNext
        {
            get { return true; }
        }
        #endregion
        #region BaseWizardPage

        [Browsable(false)]
        public override bool CanMovePrevious
        {
            get { return true; }
        }
        #endregion
        #endregion
    }
}
