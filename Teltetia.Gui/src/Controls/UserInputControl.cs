/*
 * Binds one user-input logic event to a set of editors: an input-channel lookup, a priority spin
 * edit, a background-mode combo, a zone tree and hidden signage fields. Each of the three public
 * setters refills the editors through UpdateControls, and each wired edit handler marks the
 * control dirty. Reading LogicEvent then either hands back the stored event or, once dirty, builds
 * a fresh one through RebuildLogicEvent. Set World and InputChannels before LogicEvent, because
 * only the LogicEvent setter clears dirty, and the zone tree and channel lookup need both values
 * to show the event.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Devices;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{

   /// <summary>
   /// Edits one UserInputLogicEvent. The event handed in is returned unchanged until a control is
   /// edited; after that, reading LogicEvent builds a new event from the controls.
   /// </summary>
   public class UserInputControl : UserControl
   {

      /// <summary>
      /// Holds either the event last assigned through LogicEvent or the one last built by
      /// RebuildLogicEvent. It stays null until one of those happens.
      /// </summary>
      private UserInputLogicEvent logicEvent;
      /// <summary>
      /// Owned by the caller. After sorting, this same list becomes the lookup's data source.
      /// </summary>
      private List<DeviceAudioInputChannel> inputChannels;
      /// <summary>
      /// Set by every edit handler and cleared only by the LogicEvent setter. While it is false,
      /// the getter returns the instance it was given, not one built from the controls.
      /// </summary>
      private bool dirty = false;
      /// <summary>
      /// Read only in UpdateControls, where it is handed to the zone tree.
      /// </summary>
      private World world;

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private DevExpress.XtraEditors.ComboBoxEdit backgroundEffectCombo;
      private System.Windows.Forms.Label label4;
      private DevExpress.XtraEditors.LookUpEdit inputChannelLookupEdit;
      private DevExpress.XtraEditors.PanelControl panelControl1;
      private DevExpress.XtraEditors.PanelControl panelControl2;
      private System.Windows.Forms.TextBox signageTextBox;
      private System.Windows.Forms.CheckBox signageEnabledCheckBox;
      private System.Windows.Forms.Label signageTextLabel;
      private Teltetia.Gui.Controls.PopupEdit.ZoneTreeControl zoneTreeControl;
      private DevExpress.XtraEditors.SpinEdit prioritySpinEdit;

      public UserInputControl()
      {
         // Creates the editors and wires the designer-side handlers, so the steps below have
         // controls to act on.
         InitializeComponent();

         LayoutControl();
         LoadBackgroundEffects();

         AttachEventHandlers();
         Services.ResourceService.SetResourceStrings(this);

         // Assigned after the SetResourceStrings call, so this is the last value the
         // empty-selection text receives here.
         inputChannelLookupEdit.Properties.NullText = Resource.Resources.IdNone;


         // The signage editors are hidden, but they are still loaded and read back, so signage
         // values pass through a round trip unchanged.
         this.signageEnabledCheckBox.Visible = false;
         this.signageTextBox.Visible = false;
         this.signageTextLabel.Visible = false;
      }

      /// <summary>
      /// The zone tree reports its edits only through this event. It is hooked in
      /// AttachEventHandlers, not in the designer code.
      /// </summary>
      private void OnZoneTreeControlModified(object sender, System.EventArgs e)
      {
         dirty = true;
      }

      private void OnSignageEnabledCheckedChanged(object sender, System.EventArgs e)
      {
         dirty = true;
      }

      private void OnSignageTextChanged(object sender, System.EventArgs e)
      {
         dirty = true;
      }

      private void OnEditValueChanged(object sender, System.EventArgs e)
      {
         dirty = true;
      }

      private void OnItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
      {
         dirty = true;
      }

      private void OnInputChannelLookupEditCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
      {
         DeviceAudioInputChannel audioInputChannel = e.Value as DeviceAudioInputChannel;

         if (audioInputChannel != null)
         { // Null is the value when nothing is selected.
            // For example, a channel named Mic 1 on device 3 shows as "Mic 1; 3".
            e.DisplayText = string.Format("{0}; {1}", audioInputChannel.Name, audioInputChannel.HardwareDevice);
         }
      }

      private void LayoutControl()
      {
         // The controller is not stored. Whatever it does to the spin edit must come from
         // constructing it.
         Teltetia.Gui.SpinEditController controller = new Teltetia.Gui.SpinEditController(prioritySpinEdit);
      }

      private void AttachEventHandlers()
      {
         zoneTreeControl.Modified += OnZoneTreeControlModified;
      }

      private void LoadBackgroundEffects()
      {
         // The order of these calls sets the indexes, so index 0, the fallback used by
         // UpdateControls, is Vox.
         backgroundEffectCombo.Properties.Items.Add(BackGroundMode.Vox);
         backgroundEffectCombo.Properties.Items.Add(BackGroundMode.Duck);
         backgroundEffectCombo.Properties.Items.Add(BackGroundMode.Mute);
      }

      private void UpdateControls()
      {
         // Runs before logicEvent is checked, so the lookup's data source is set even when no
         // event is assigned. If InputChannels has not been set yet, the data source is set to
         // null.
         LoadInputChannels();

         if (logicEvent != null)
         {
            // Uses whatever world holds now, which is null if World has not been set yet.
            zoneTreeControl.SetControlDetail(world, logicEvent.Zones);
            // Each assignment here that changes a value raises that editor's handler and sets
            // dirty. The calling setter decides whether the flag is kept.
            inputChannelLookupEdit.Properties.OwnerEdit.EditValue = logicEvent.InputChannel;
            prioritySpinEdit.Value = logicEvent.PagingPriority;
            backgroundEffectCombo.SelectedItem = logicEvent.BackGroundMode;
            // TextBox MaxLength limits only typed input, so a loaded text longer than 100
            // characters is kept as it is.
            this.signageTextBox.Text = logicEvent.SignageText;
            this.signageEnabledCheckBox.Checked = logicEvent.SignageEnabled;
         }

         // With no event, or a mode that is not in the list, the first loaded item (Speak) is
         // selected. This keeps the unboxing cast in RebuildLogicEvent from seeing null.
         if (backgroundEffectCombo.SelectedItem == null)
         {
            backgroundEffectCombo.SelectedIndex = 0;
         }
      }

      private void LoadInputChannels()
      {
         // Sorts the caller's list in place, so the caller sees the new order too.
         if (inputChannels != null)
         {
            inputChannels.Sort(new IAudioInputChannelComparer());
         }
         inputChannelLookupEdit.Properties.DataSource = inputChannels;
      }

      private void RebuildLogicEvent()
      {
         // EditValue is null when "none" is chosen, so the event is built with a null channel.
         DeviceAudioInputChannel inputChannel = (DeviceAudioInputChannel)inputChannelLookupEdit.Properties.OwnerEdit.EditValue;
         // Each rebuild creates a new instance, so the event assigned through LogicEvent is never
         // changed in place.
         logicEvent = new UserInputLogicEvent(inputChannel);

         logicEvent.Zones = zoneTreeControl.GetCheckedZones();
         logicEvent.BackGroundMode = (BackGroundMode)backgroundEffectCombo.SelectedItem;
         // The spin edit is limited to 1 through 255 and takes whole numbers only, so the byte
         // cast cannot overflow.
         logicEvent.PagingPriority = (byte)prioritySpinEdit.Value;
         logicEvent.SignageEnabled = this.signageEnabledCheckBox.Checked;
         logicEvent.SignageText = this.signageTextBox.Text;

      }

      public UserInputLogicEvent LogicEvent
      {
         get
         {
            // dirty stays true after a rebuild, so every later read builds and returns yet another
            // new instance.
            if (dirty)
            {
               RebuildLogicEvent();
            }

            return logicEvent;
         }

         // Filling the controls raises their change handlers, which set dirty. Clearing it
         // afterwards stops a freshly loaded event from being rebuilt on the next read.
         set
         {
            logicEvent = value;
            UpdateControls();
            dirty = false;
         }
      }

      public World World
      {
         get { return world; }
         set
         {
            // Does not clear dirty. If this setter runs after LogicEvent was assigned, the next
            // read rebuilds the event.
            world = value;
            UpdateControls();
         }
      }

      public List<DeviceAudioInputChannel> InputChannels
      {
         get { return inputChannels; }
         set
         {
            // Like World, this does not clear dirty. Setting it after LogicEvent makes the next
            // read rebuild the event from the reloaded controls.
            inputChannels = value;
            UpdateControls();
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Label texts hold identifiers such as IdPriority. The constructor passes the control to
      /// SetResourceStrings only after this method has run.
      /// </summary>
      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.backgroundEffectCombo = new DevExpress.XtraEditors.ComboBoxEdit();
         this.label4 = new System.Windows.Forms.Label();
         this.inputChannelLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
         this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
         this.zoneTreeControl = new Teltetia.Gui.Controls.PopupEdit.ZoneTreeControl();
         this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
         this.prioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
         this.signageTextBox = new System.Windows.Forms.TextBox();
         this.signageEnabledCheckBox = new System.Windows.Forms.CheckBox();
         this.signageTextLabel = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.backgroundEffectCombo.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.inputChannelLookupEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
         this.panelControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
         this.panelControl2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(7, 14);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(79, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "IdInputChannel";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(7, 40);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(47, 13);
         this.label2.TabIndex = 2;
         this.label2.Text = "IdPriority";
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(7, 66);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(102, 13);
         this.label3.TabIndex = 3;
         this.label3.Text = "IdBackgroundEffect";
         // 
         // backgroundEffectCombo
         // 
         this.backgroundEffectCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.backgroundEffectCombo.Location = new System.Drawing.Point(115, 63);
         this.backgroundEffectCombo.Name = "backgroundEffectCombo";
         this.backgroundEffectCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.backgroundEffectCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.backgroundEffectCombo.Size = new System.Drawing.Size(211, 20);
         this.backgroundEffectCombo.TabIndex = 4;
         this.backgroundEffectCombo.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(7, 97);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(46, 13);
         this.label4.TabIndex = 9;
         this.label4.Text = "IdZones";
         // 
         // inputChannelLookupEdit
         // 
         this.inputChannelLookupEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.inputChannelLookupEdit.Location = new System.Drawing.Point(115, 11);
         this.inputChannelLookupEdit.Name = "inputChannelLookupEdit";
         this.inputChannelLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.inputChannelLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "IdName"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("HardwareDevice", "IdDeviceId")});
         this.inputChannelLookupEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
         this.inputChannelLookupEdit.Size = new System.Drawing.Size(211, 20);
         this.inputChannelLookupEdit.TabIndex = 1;
         this.inputChannelLookupEdit.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
         this.inputChannelLookupEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnInputChannelLookupEditCustomDisplayText);
         // 
         // panelControl1
         // 
         this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControl1.Controls.Add(this.zoneTreeControl);
         this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl1.Location = new System.Drawing.Point(0, 114);
         this.panelControl1.Name = "panelControl1";
         this.panelControl1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 4);
         this.panelControl1.Size = new System.Drawing.Size(336, 213);
         this.panelControl1.TabIndex = 1;
         // 
         // zoneTreeControl
         // 
         this.zoneTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.zoneTreeControl.Location = new System.Drawing.Point(10, 0);
         this.zoneTreeControl.Name = "zoneTreeControl";
         this.zoneTreeControl.Size = new System.Drawing.Size(316, 209);
         this.zoneTreeControl.TabIndex = 0;
         // 
         // panelControl2
         // 
         this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControl2.Controls.Add(this.prioritySpinEdit);
         this.panelControl2.Controls.Add(this.signageTextBox);
         this.panelControl2.Controls.Add(this.signageEnabledCheckBox);
         this.panelControl2.Controls.Add(this.signageTextLabel);
         this.panelControl2.Controls.Add(this.label4);
         this.panelControl2.Controls.Add(this.backgroundEffectCombo);
         this.panelControl2.Controls.Add(this.inputChannelLookupEdit);
         this.panelControl2.Controls.Add(this.label1);
         this.panelControl2.Controls.Add(this.label2);
         this.panelControl2.Controls.Add(this.label3);
         this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelControl2.Location = new System.Drawing.Point(0, 0);
         this.panelControl2.Name = "panelControl2";
         this.panelControl2.Size = new System.Drawing.Size(336, 114);
         this.panelControl2.TabIndex = 0;
         // 
         // prioritySpinEdit
         // 
         this.prioritySpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.prioritySpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.prioritySpinEdit.Location = new System.Drawing.Point(115, 37);
         this.prioritySpinEdit.Name = "prioritySpinEdit";
         this.prioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.prioritySpinEdit.Properties.IsFloatValue = false;
         this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
         this.prioritySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.prioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
         this.prioritySpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.prioritySpinEdit.Size = new System.Drawing.Size(211, 20);
         this.prioritySpinEdit.TabIndex = 2;
         this.prioritySpinEdit.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
         // 
         // signageTextBox
         // 
         this.signageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.signageTextBox.Location = new System.Drawing.Point(77, 169);
         this.signageTextBox.MaxLength = 100;
         this.signageTextBox.Name = "signageTextBox";
         this.signageTextBox.Size = new System.Drawing.Size(211, 20);
         this.signageTextBox.TabIndex = 8;
         this.signageTextBox.TextChanged += new System.EventHandler(this.OnSignageTextChanged);
         // 
         // signageEnabledCheckBox
         // 
         this.signageEnabledCheckBox.AutoSize = true;
         this.signageEnabledCheckBox.Location = new System.Drawing.Point(125, 208);
         this.signageEnabledCheckBox.Name = "signageEnabledCheckBox";
         this.signageEnabledCheckBox.Size = new System.Drawing.Size(113, 17);
         this.signageEnabledCheckBox.TabIndex = 6;
         this.signageEnabledCheckBox.Text = "IdSignageEnabled";
         this.signageEnabledCheckBox.UseVisualStyleBackColor = true;
         this.signageEnabledCheckBox.CheckedChanged += new System.EventHandler(this.OnSignageEnabledCheckedChanged);
         // 
         // signageTextLabel
         // 
         this.signageTextLabel.AutoSize = true;
         this.signageTextLabel.Location = new System.Drawing.Point(112, 192);
         this.signageTextLabel.Name = "signageTextLabel";
         this.signageTextLabel.Size = new System.Drawing.Size(76, 13);
         this.signageTextLabel.TabIndex = 7;
         this.signageTextLabel.Text = "IdSignageText";
         // 
         // UserInputControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.panelControl1);
         this.Controls.Add(this.panelControl2);
         this.Name = "UserInputControl";
         this.Size = new System.Drawing.Size(336, 327);
         ((System.ComponentModel.ISupportInitialize)(this.backgroundEffectCombo.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.inputChannelLookupEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
         this.panelControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
         this.panelControl2.ResumeLayout(false);
         this.panelControl2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
