using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Adds, edits and deletes the control handles of a world (ShowControlHandleDialogCommand).
    /// Edits are held in UpdatableControlHandle commands and applied together on OK.
    /// </summary>
    public class ControlHandleConfigurationDialog : BaseWindowView
    {
        private World world;
        private readonly List<UpdatableControlHandle> changes = new List<UpdatableControlHandle>();
        private ListBox controlHandleListBox;
        private PropertyGrid propertyGrid;
        private Button addButton;
        private Button deleteButton;
        private Button okButton;
        private Button cancelButton;

        public ControlHandleConfigurationDialog()
        {
            InitializeComponent();
        }

        public World World
        {
            get { return world; }
            set
            {
                world = value;
                changes.Clear();
                controlHandleListBox.Items.Clear();
                foreach (ControlHandle controlHandle in world.ControlHandles)
                {
                    UpdatableControlHandle updatable = new UpdatableControlHandle(controlHandle, false);
                    changes.Add(updatable);
                    controlHandleListBox.Items.Add(updatable);
                }
            }
        }

        private void OnSelectedControlHandleChanged(object sender, EventArgs e)
        {
            propertyGrid.SelectedObject = controlHandleListBox.SelectedItem;
            deleteButton.Enabled = controlHandleListBox.SelectedItem != null;
        }

        private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The list shows each handle's name, which may just have changed.
            int index = controlHandleListBox.SelectedIndex;
            if (index >= 0)
            {
                controlHandleListBox.Items[index] = controlHandleListBox.Items[index];
            }
        }

        private void OnAddClicked(object sender, EventArgs e)
        {
            UpdatableControlHandle updatable = new UpdatableControlHandle(world);
            updatable.Name = string.Format("{0} {1}", Resource.Resources.IdControlHandle, controlHandleListBox.Items.Count + 1);
            changes.Add(updatable);
            controlHandleListBox.SelectedIndex = controlHandleListBox.Items.Add(updatable);
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            UpdatableControlHandle updatable = controlHandleListBox.SelectedItem as UpdatableControlHandle;
            if (updatable != null)
            {
                updatable.IsDeleted = true;
                controlHandleListBox.Items.Remove(updatable);
            }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            foreach (UpdatableControlHandle updatable in changes)
            {
                updatable.Execute();
            }
        }

        private void InitializeComponent()
        {
            this.controlHandleListBox = new ListBox();
            this.propertyGrid = new PropertyGrid();
            this.addButton = new Button();
            this.deleteButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.controlHandleListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.controlHandleListBox.SetBounds(12, 12, 200, 300);
            this.controlHandleListBox.SelectedIndexChanged += new EventHandler(this.OnSelectedControlHandleChanged);
            this.propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.propertyGrid.SetBounds(220, 12, 300, 300);
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
            this.addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.addButton.SetBounds(12, 322, 75, 23);
            this.addButton.Text = "IdAdd";
            this.addButton.Click += new EventHandler(this.OnAddClicked);
            this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.deleteButton.Enabled = false;
            this.deleteButton.SetBounds(93, 322, 75, 23);
            this.deleteButton.Text = "IdDelete";
            this.deleteButton.Click += new EventHandler(this.OnDeleteClicked);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.SetBounds(364, 322, 75, 23);
            this.okButton.Text = "IdOK";
            this.okButton.Click += new EventHandler(this.OnOkClicked);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(445, 322, 75, 23);
            this.cancelButton.Text = "IdCancel";
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(532, 357);
            this.Controls.AddRange(new Control[] { this.controlHandleListBox, this.propertyGrid, this.addButton, this.deleteButton, this.okButton, this.cancelButton });
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdControlHandleConfiguration";
            this.ResumeLayout(false);
        }
    }
}
