namespace Teltetia.Gui.Controls.DevicePanels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltetia.Core;
    using Teltetia.Resource;

    /// <summary>
    /// Represents a base class to present and edit Phone Line entity attributes.
    /// </summary>
    public class BaseTelcoDeviceEntityPanel : UserControl
    {
        /// <summary>
        /// Specifies the <see cref="DisabledPanel"/> that is displayed when the line is not enabled/configured.
        /// </summary>
        protected DisabledPanel disabledPanel;
        /// <summary>
        /// Indicates whether events should be processed or ignored
        /// </summary>
        protected bool ignoreEvents;

        /// <summary>
        /// Specifies the <see cref="IContainer"/> of used components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The disabled overlay is added after InitializeComponent and starts hidden, so subclasses
        /// must call ShowOrHideDisabledPanel to show it.
        /// </summary>
        public BaseTelcoDeviceEntityPanel()
        {
            InitializeComponent();

            // Configure the disabled panel that is displayed when a Phone
            // Line is not enabled/configured.
            this.disabledPanel = new DisabledPanel();
            this.disabledPanel.DisabledText = Resources.IdPhoneLineDisabled;
            this.disabledPanel.DisabledDescription = Resources.IdPhoneLineDisabledDescription;
            this.disabledPanel.Dock = DockStyle.Fill;
            this.disabledPanel.Location = new Point(0, 0);
            this.disabledPanel.Visible = false;
            this.disabledPanel.Enabled = false;

            this.Controls.Add(this.disabledPanel);
        }

        public event EventHandler Changing;

        /// <summary>
        /// Reads the overlay's Enabled flag, not Visible. The two stay in step only while the
        /// overlay is changed through ShowOrHideDisabledPanel.
        /// </summary>
        public bool IsDisabledPanelVisible
        {
            get
            {
                return this.disabledPanel.Enabled;
            }
        }

        public virtual void LayoutControl()
        {
        }

        // AddEventHandlers adds hand wired events to this control.
        public virtual void AddEventHandlers()
        {
        }

        // RemoveEventHandlers removes hand wired events from this control.
        public virtual void RemoveEventHandlers()
        {
        }

        /// <summary>
        /// The base methods that throw must be overridden by every concrete panel before they are
        /// called.
        /// </summary>
        public virtual void SetControlDetail(Teltetia.Core.DeviceEntity entity)
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        public virtual void SetEntityDetail()
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        public virtual void SetEntityDetail(Teltetia.Core.DeviceEntity entity)
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        /// <summary>
        /// Returns an empty list by default, meaning no validation errors.
        /// </summary>
        public virtual List<string> PerformValidation()
        {
            return new List<string>();
        }

        public virtual BaseClipboardData CopyClipboard()
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        public virtual void PasteClipboard(BaseClipboardData clipboardData)
        {
            throw new NotImplementedException("Should be overriden in child class!");
        }

        /// <summary>
        /// Z-order, visibility and enabled state are all set together so the overlay either covers
        /// and blocks the line editors or gets out of their way completely.
        /// </summary>
        public virtual void ShowOrHideDisabledPanel(bool show)
        {
            if (show)
            {
                this.disabledPanel.BringToFront();
                this.disabledPanel.Visible = true;
                this.disabledPanel.Enabled = true;
            }
            else
            {
                this.disabledPanel.SendToBack();
                this.disabledPanel.Visible = false;
                this.disabledPanel.Enabled = false;
            }
        }

        /// <summary>
        /// GetAudioFileList
        /// </summary>
        /// <returns>Gets the audio file list.</returns>
        public virtual List<Teltetia.Core.AudioFile> GetAudioFileList()
        {
            return new List<Teltetia.Core.AudioFile>();
        }

        /// <summary>
        /// Raised only when ignoreEvents is false, so set ignoreEvents while filling controls from
        /// code to avoid reporting programmatic changes as user edits.
        /// </summary>
        protected void OnChanging()
        {
            if (!this.ignoreEvents && this.Changing != null)
            {
                this.Changing(this, new EventArgs());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // - InitializeComponent is required support for designer, to add components to container.
        // - This is called in the constructor of this control.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
