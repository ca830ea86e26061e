/*
 * A fixed-size dialog that fills a padded panel with one network adapter picker above an OK/Cancel
 * strip docked to the bottom, and hands the picker itself to callers. The constructor builds the
 * controls first, then asks the picker to lay itself out.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Settings
{
    /// <summary>
    /// Dialog wrapping one adapter picker above OK and Cancel buttons; callers read the choice
    /// through NetworkAdapterControl.
    /// </summary>
    public class SelectNetworkCardForm : BaseWindowView
    {
        private System.ComponentModel.IContainer components;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
        private Teltetia.Gui.Controls.NetworkAdapterControl ctlNetworkAdapter;
        private System.Windows.Forms.Panel mainPanel;
        public SelectNetworkCardForm()
        {
            // This must run first because it creates ctlNetworkAdapter, which the layout call
            // below dereferences.
            InitializeComponent();

            // DesignMode is still false while the constructor runs, so this check only stops the
            // call when the designer has already sited the form.
            if (!DesignMode)
            {
                ctlNetworkAdapter.LayoutControl();
            }
        }
        public Teltetia.Gui.Controls.NetworkAdapterControl NetworkAdapterControl
        {
            get { return ctlNetworkAdapter; }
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
        /// The panel's padding of 8 on every side insets the filled picker, which gives its
        /// designed size: 537 minus 16 is 521, and 194 minus 16 is 178.
        /// </summary>
        private void InitializeComponent()
        {
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.ctlNetworkAdapter = new Teltetia.Gui.Controls.NetworkAdapterControl();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 157);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(537, 37);
            this.dialogButtons1.TabIndex = 0;
            this.dialogButtons1.VisibleButtons = ((Teltetia.Gui.Controls.StandardButtons)((Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel)));
            this.ctlNetworkAdapter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlNetworkAdapter.Location = new System.Drawing.Point(8, 8);
            this.ctlNetworkAdapter.Name = "ctlNetworkAdapter";
            this.ctlNetworkAdapter.Size = new System.Drawing.Size(521, 178);
            this.ctlNetworkAdapter.TabIndex = 1;
            this.mainPanel.Controls.Add(this.ctlNetworkAdapter);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(8);
            this.mainPanel.Size = new System.Drawing.Size(537, 194);
            this.mainPanel.TabIndex = 2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 194);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectNetworkCardForm";
            this.Text = "IdSelectNIC";
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
