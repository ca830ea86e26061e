/*
 * Builds the emergency-message editor's child controls, then applies resource strings to them once
 * at construction.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Teltetia.Core;
using Teltetia.Gui.Services;


namespace Teltetia.Gui.Controls
{
    public partial class EmergencyMessageControl : UserControl
    {
        public EmergencyMessageControl()
        {
            InitializeComponent();
            ResourceService.SetResourceStrings(this);
        }
    }
}
