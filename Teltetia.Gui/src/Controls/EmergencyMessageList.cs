using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Gui.Commands;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Lists the emergency messages being edited, one item per message with the message in its
    /// Tag. Selecting an item raises EmergencyMessageSelected; the Delete key raises
    /// EmergencyMessageDeleted for the owner to delete the selected messages.
    /// </summary>
    public class EmergencyMessageList : ListView
    {
        private List<UpdatableEmergencyMessage> emergencyMessages;
        private ColumnHeader nameColumn;

        public event ListViewItemSelectionChangedEventHandler EmergencyMessageSelected;
        public event EventHandler EmergencyMessageDeleted;

        public EmergencyMessageList()
        {
            nameColumn = new ColumnHeader();
            nameColumn.Text = Resources.IdEmergencyMessage;
            Columns.Add(nameColumn);
            HeaderStyle = ColumnHeaderStyle.Nonclickable;

            ItemSelectionChanged += OnItemSelectionChanged;
            KeyUp += OnKeyUp;
        }

        /// <summary>
        /// The messages shown; messages marked as deleted are left out.
        /// </summary>
        public List<UpdatableEmergencyMessage> EmergencyMessages
        {
            get { return emergencyMessages; }
            set
            {
                emergencyMessages = value;
                BeginUpdate();
                Items.Clear();
                if (emergencyMessages != null)
                {
                    foreach (UpdatableEmergencyMessage message in emergencyMessages)
                    {
                        if (!message.IsDeleted)
                        {
                            Items.Add(new ListViewItem(message.Name) { Tag = message });
                        }
                    }
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// The added message is selected alone, so EmergencyMessageSelected hands it to the owner.
        /// </summary>
        public ListViewItem AddEmergencyMessage(UpdatableEmergencyMessage message)
        {
            ListViewItem item = new ListViewItem(message.Name);
            item.Tag = message;
            Items.Add(item);
            SelectedItems.Clear();
            item.Selected = true;
            return item;
        }

        /// <summary>
        /// Shows each item with its message's current name and fits the column to the list.
        /// </summary>
        public void RecalculateListItems()
        {
            BeginUpdate();
            foreach (ListViewItem item in Items)
            {
                UpdatableEmergencyMessage message = item.Tag as UpdatableEmergencyMessage;
                if (message != null && item.Text != message.Name)
                {
                    item.Text = message.Name;
                }
            }
            nameColumn.Width = Math.Max(nameColumn.Width, ClientSize.Width - 4);
            EndUpdate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (nameColumn != null)
            {
                nameColumn.Width = Math.Max(60, ClientSize.Width - 4);
            }
        }

        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (EmergencyMessageSelected != null)
            {
                EmergencyMessageSelected(this, e);
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && SelectedItems.Count > 0 && EmergencyMessageDeleted != null)
            {
                EmergencyMessageDeleted(this, EventArgs.Empty);
            }
        }
    }
}
