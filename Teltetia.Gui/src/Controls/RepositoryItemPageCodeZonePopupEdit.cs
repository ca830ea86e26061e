/*
 * Offers a grid popup that pairs a page code with a zone and returns them as a
 * PageCodeZoneLogicEvent. When it opens, OnQueryPopUp reads the cell's event, refills both lists
 * from World, preselects the event's page code and zone, and resets dirty. A selection change
 * after that sets dirty. When the popup closes, OnQueryResultValue builds a fresh event from the
 * two selections if dirty is set, and otherwise keeps the event read at opening. Because
 * logicEvent and dirty carry state between the two handlers, each closing depends on the opening
 * before it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Grid repository item whose drop-down edits a PageCodeZoneLogicEvent: the page code whose
    /// paging drives the output and the zone it must page. World must be set before the popup
    /// opens for the lists to be filled.
    /// </summary>
    public class RepositoryItemPageCodeZonePopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private readonly TableLayoutPanel pageCodeZonePanel;
        private readonly ComboBox pageCodeComboBox;
        private readonly ComboBox zoneComboBox;
        /// <summary>
        /// This is the event the cell gets back when nothing changed, or when a selection is
        /// missing.
        /// </summary>
        private PageCodeZoneLogicEvent logicEvent;
        /// <summary>
        /// Either list's SelectedIndexChanged sets this flag, and that event also fires for
        /// selections made in code.
        /// </summary>
        private bool dirty;

        private World world;
        private HardwareDevice device;

        public RepositoryItemPageCodeZonePopupEdit()
            : base()
        {
            pageCodeComboBox = new ComboBox();
            pageCodeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            pageCodeComboBox.Dock = DockStyle.Fill;
            pageCodeComboBox.SelectedIndexChanged += OnSelectionChanged;

            zoneComboBox = new ComboBox();
            zoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            zoneComboBox.Dock = DockStyle.Fill;
            zoneComboBox.SelectedIndexChanged += OnSelectionChanged;

            pageCodeZonePanel = new TableLayoutPanel();
            pageCodeZonePanel.ColumnCount = 2;
            pageCodeZonePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            pageCodeZonePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pageCodeZonePanel.Controls.Add(CreateLabel(Resources.IdPageCode), 0, 0);
            pageCodeZonePanel.Controls.Add(pageCodeComboBox, 1, 0);
            pageCodeZonePanel.Controls.Add(CreateLabel(Resources.IdZone), 0, 1);
            pageCodeZonePanel.Controls.Add(zoneComboBox, 1, 1);
            pageCodeZonePanel.Dock = DockStyle.Fill;

            SetPopupControl(pageCodeZonePanel, new System.Drawing.Size(290, 80));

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
        /// both a page code and a zone are chosen.
        /// </summary>
        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            PageCode pageCode = pageCodeComboBox.SelectedItem as PageCode;
            Zone zone = zoneComboBox.SelectedItem as Zone;
            // If a zone is chosen but no page code, or the reverse, the old event is returned even
            // though the popup changed.
            if (dirty && pageCode != null && zone != null)
            {
                logicEvent = new PageCodeZoneLogicEvent(pageCode, zone);
            }
            e.Value = logicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // Anything other than a PageCodeZoneLogicEvent in the cell gives null, so both lists
            // open with no selection.
            logicEvent = ((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue as PageCodeZoneLogicEvent;

            // Clearing first keeps items from an earlier opening, or from an earlier world, from
            // piling up.
            pageCodeComboBox.Items.Clear();
            zoneComboBox.Items.Clear();
            // With no world, both lists stay empty, and the popup can only return the event it
            // opened with.
            if (world != null)
            {
                foreach (PageCode pageCode in world.PageCodes)
                {
                    pageCodeComboBox.Items.Add(pageCode);
                }
                foreach (Zone zone in world.Zones)
                {
                    zoneComboBox.Items.Add(zone);
                }
            }

            pageCodeComboBox.SelectedItem = (logicEvent != null) ? logicEvent.PageCode : null;
            // If the event's zone is not among the world's current zones, the list cannot show it
            // as the selection.
            zoneComboBox.SelectedItem = (logicEvent != null) ? logicEvent.Zone : null;
            // Setting dirty to false must come last, because the selections above raise
            // SelectedIndexChanged and would otherwise mark an untouched popup as changed.
            dirty = false;
        }

        #region Properties

        public World World
        {
            get { return world; }
            set { world = value; }
        }

        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        #endregion
    }
}
