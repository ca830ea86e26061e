/*
 * Offers a grid popup that pairs an LSI with an emergency state and hands the pair back as an
 * EmergencyIndicatorLogicEvent. OnQueryPopUp runs when the popup opens: it reads the cell's event,
 * refills the LSI list from Device.World, preselects the stored LSI and state, and resets dirty.
 * Any later selection change sets dirty, and OnQueryResultValue reads that flag when the popup
 * closes. Because logicEvent and dirty carry state from one handler to the other, an opening must
 * come before each closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Network.Emergency;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Grid repository item whose drop-down edits an EmergencyIndicatorLogicEvent: the LSI whose
    /// emergency state is shown and the state that drives the output. The LSIs are those of the
    /// Device's world.
    /// </summary>
    public class RepositoryItemEmergencyIndicatorPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private readonly TableLayoutPanel indicatorPanel;
        private readonly ComboBox lsiComboBox;
        private readonly ComboBox statusComboBox;
        /// <summary>
        /// This holds the event read when the popup opened, until OnQueryResultValue replaces it.
        /// </summary>
        private EmergencyIndicatorLogicEvent logicEvent;
        /// <summary>
        /// Either list's SelectedIndexChanged sets this flag, and that event also fires for
        /// selections made in code.
        /// </summary>
        private bool dirty;

        private HardwareDevice device;

        public RepositoryItemEmergencyIndicatorPopupEdit()
            : base()
        {
            lsiComboBox = new ComboBox();
            lsiComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            lsiComboBox.Dock = DockStyle.Fill;
            lsiComboBox.SelectedIndexChanged += OnSelectionChanged;

            statusComboBox = new ComboBox();
            statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            statusComboBox.Dock = DockStyle.Fill;
            // Every EmergencyStatus except None is offered, so None can never be chosen as the
            // driving state.
            foreach (EmergencyStatus status in Enum.GetValues(typeof(EmergencyStatus)))
            {
                if (status != EmergencyStatus.None)
                {
                    statusComboBox.Items.Add(status);
                }
            }
            statusComboBox.SelectedIndexChanged += OnSelectionChanged;

            indicatorPanel = new TableLayoutPanel();
            indicatorPanel.ColumnCount = 2;
            indicatorPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            indicatorPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            indicatorPanel.Controls.Add(CreateLabel(Resources.IdLSI), 0, 0);
            indicatorPanel.Controls.Add(lsiComboBox, 1, 0);
            indicatorPanel.Controls.Add(CreateLabel(Resources.IdStatus), 0, 1);
            indicatorPanel.Controls.Add(statusComboBox, 1, 1);
            indicatorPanel.Dock = DockStyle.Fill;

            SetPopupControl(indicatorPanel, new System.Drawing.Size(290, 80));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private static Label CreateLabel(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.Text = text;
            return label;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        /// <summary>
        /// An untouched popup returns the event it was opened with; a new event is made only when
        /// both an LSI and a state are chosen.
        /// </summary>
        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            LSI lsi = lsiComboBox.SelectedItem as LSI;
            // Choosing a state with no LSI selected still returns the old event.
            if (dirty && lsi != null && statusComboBox.SelectedItem != null)
            {
                logicEvent = new EmergencyIndicatorLogicEvent((EmergencyStatus)statusComboBox.SelectedItem, lsi);
            }
            e.Value = logicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // A cell holding no EmergencyIndicatorLogicEvent gives null, and both lists then open
            // with no selection.
            logicEvent = ((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue as EmergencyIndicatorLogicEvent;

            // Clearing first keeps LSIs from an earlier opening, or from another device's world,
            // from piling up.
            lsiComboBox.Items.Clear();
            // With no device or world, the LSI list stays empty, so only the opening event can be
            // returned.
            if (device != null && device.World != null)
            {
                foreach (LSI lsi in device.World.LSIs)
                {
                    lsiComboBox.Items.Add(lsi);
                }
            }

            lsiComboBox.SelectedItem = (logicEvent != null) ? logicEvent.LSI : null;
            // Casting to object lets the boxed state and null share one conditional expression.
            statusComboBox.SelectedItem = (logicEvent != null) ? (object)logicEvent.Status : null;
            // Setting dirty to false must come last, because the selections above raise
            // SelectedIndexChanged and would otherwise mark an untouched popup as changed.
            dirty = false;
        }

        #region Properties

        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        #endregion
    }
}
