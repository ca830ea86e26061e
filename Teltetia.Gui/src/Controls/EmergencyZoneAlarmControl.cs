/*
 * Lets the user choose an emergency zone and an emergency message from two combo boxes, and
 * exposes that pair as an EmergencyZoneAlarmLogicEvent. Callers supply both lists and assign
 * LogicEvent. The setter reloads the combos, reselects the event's zone and message, and clears
 * the dirty flag. A selection change sets dirty, and the LogicEvent getter rebuilds the event from
 * the combos only in that case. Zone changes are also passed on at once through
 * SelectedEmergencyZoneChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public class EmergencyZoneAlarmControl : UserControl
    {
        #region Data Members

        /// <summary>
        /// The event last assigned or rebuilt. It may be null, and UpdateControls then leaves both
        /// combos without a restored selection.
        /// </summary>
        EmergencyZoneAlarmLogicEvent logicEvent;
        List<EmergencyMessage> emergencyMessageList;
        List<EmergencyZone> emergencyZoneList;
        /// <summary>
        /// True once either combo's selection has changed since the last LogicEvent assignment;
        /// only then does the getter build a new event.
        /// </summary>
        bool dirty;

        private IContainer components = null;
        private ComboBoxEdit emergencyZoneCombo;
        private Label label3;
        private ComboBoxEdit emergencyMessageCombo;
        private Label label2;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the zone combo's selected item, or with null when nothing is selected or the
        /// item is not an EmergencyZone.
        /// </summary>
        public event Action<EmergencyZone> SelectedEmergencyZoneChanged;

        #endregion

        public EmergencyZoneAlarmControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the labels and combos it may act on already
            // exist.
            ResourceService.SetResourceStrings(this);
        }

        /// <summary>
        /// Any selection change marks the event stale, including changes made when UpdateControls
        /// reloads the combos; LogicEvent's setter then clears the flag afterwards.
        /// </summary>
        void OnEmergencyZoneComboSelectedIndexChanged(object sender, EventArgs e)
        {
            dirty = true;

            if (SelectedEmergencyZoneChanged != null)
            {
                EmergencyZone emergencyZone = this.emergencyZoneCombo.SelectedItem as EmergencyZone;
                SelectedEmergencyZoneChanged(emergencyZone);
            }
        }

        void OnEmergencyMessageComboSelectedIndexChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        void UpdateControls()
        {
            // Reloading clears the combos and so drops their selection; the stored event is then
            // selected again, which needs its objects to be in the new lists.
            LoadEmergencyZones();
            LoadEmergencyMessages();
            
            if (logicEvent != null)
            {
                this.emergencyZoneCombo.SelectedItem = logicEvent.EmergencyZone;
                this.emergencyMessageCombo.SelectedItem = logicEvent.EmergencyMessage;

            }
           

        }

        /// <summary>
        /// Builds a new event from the current selections, either of which may be null when nothing
        /// is selected.
        /// </summary>
        void RebuildLogicEvent()
        {
            EmergencyZone emergencyZone = this.emergencyZoneCombo.SelectedItem as EmergencyZone;
            EmergencyMessage emergencyMessage = this.emergencyMessageCombo.SelectedItem as EmergencyMessage;
            
            logicEvent = new EmergencyZoneAlarmLogicEvent(emergencyZone, emergencyMessage);

            
        }

        void LoadEmergencyZones()
        {
            this.emergencyZoneCombo.Properties.Items.Clear();
            // A null list leaves the combo empty instead of failing on AddRange.
            if (emergencyZoneList != null)
            {
                this.emergencyZoneCombo.Properties.Items.AddRange(emergencyZoneList);
            }
        }

        void LoadEmergencyMessages()
        {
            this.emergencyMessageCombo.Properties.Items.Clear();
            if (emergencyMessageList != null)
            {
                this.emergencyMessageCombo.Properties.Items.AddRange(emergencyMessageList);
            }
        }

        /// <summary>
        /// The getter rebuilds only after a user change, so an untouched control returns the very
        /// object that was assigned.
        /// </summary>
        public EmergencyZoneAlarmLogicEvent LogicEvent
        {
            get
            {
                if (dirty)
                {
                    RebuildLogicEvent();

                }
                return logicEvent;
            }
            set
            {   
                logicEvent = value;
                UpdateControls();
                dirty = false;

            }
        }

        public List<EmergencyMessage> EmergencyMessageList
        {
            get { return emergencyMessageList; }
            set
            {
                // Clearing and refilling the combo fires SelectedIndexChanged, which sets dirty.
                // Restoring the saved value keeps a list refresh from counting as a user edit.
                bool wasDirty = dirty;
                // Read before the reload, because Clear drops the selection. Unlike
                // EmergencyZoneList, this restores only what the combo showed, not the stored
                // event's message.
                EmergencyMessage selectedMessage = this.emergencyMessageCombo.SelectedItem as EmergencyMessage;
                emergencyMessageList = value;
                LoadEmergencyMessages();
                this.emergencyMessageCombo.SelectedItem = selectedMessage;
                dirty = wasDirty;
            }
        }

        public List<EmergencyZone> EmergencyZoneList
        {
            get { return emergencyZoneList; }
            set
            {
                emergencyZoneList = value;
                // Unlike EmergencyMessageList, this reselects the stored event's zone and message,
                // but it leaves dirty as it is.
                UpdateControls();

            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container exists only when the designer added components; the child controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.emergencyZoneCombo = new ComboBoxEdit();
            this.label3 = new Label();
            this.emergencyMessageCombo = new ComboBoxEdit();
            this.label2 = new Label();
            ((ISupportInitialize)(this.emergencyZoneCombo.Properties)).BeginInit();
            ((ISupportInitialize)(this.emergencyMessageCombo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // emergencyZoneCombo
            // 
            this.emergencyZoneCombo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.emergencyZoneCombo.Location = new Point(130, 8);
            this.emergencyZoneCombo.Name = "emergencyZoneCombo";
            this.emergencyZoneCombo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.emergencyZoneCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.emergencyZoneCombo.Size = new Size(193, 20);
            this.emergencyZoneCombo.TabIndex = 3;
            this.emergencyZoneCombo.SelectedIndexChanged += new EventHandler(this.OnEmergencyZoneComboSelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(94, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "IdEmergencyZone";
            // 
            // emergencyMessageCombo
            // 
            this.emergencyMessageCombo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.emergencyMessageCombo.Location = new Point(130, 37);
            this.emergencyMessageCombo.Name = "emergencyMessageCombo";
            this.emergencyMessageCombo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.emergencyMessageCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.emergencyMessageCombo.Size = new Size(193, 20);
            this.emergencyMessageCombo.TabIndex = 5;
            this.emergencyMessageCombo.SelectedIndexChanged += new EventHandler(this.OnEmergencyMessageComboSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(117, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "IdEmergencyMessages";
            // 
            // EmergencyZoneAlarmControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.emergencyZoneCombo);
            this.Controls.Add(this.emergencyMessageCombo);
            this.Name = "EmergencyZoneAlarmControl";
            this.Size = new Size(334, 65);
            ((ISupportInitialize)(this.emergencyZoneCombo.Properties)).EndInit();
            ((ISupportInitialize)(this.emergencyMessageCombo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
