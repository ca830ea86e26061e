/*
 * A debug form that mirrors the main window's tree selection. The constructor subscribes to the
 * main tree's FocusedNodeChanged event. On each focus change the rich text box is cleared and
 * refilled with a text listing for the selected adapter, one line per device.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Main;
using Teltetia.Resource;
using Teltetia.Gui.Models;

namespace Teltetia.Gui
{
    /// <summary>
    /// This class can be used in an ad hoc fashion while debugging.
    /// 
    /// Note that controls added to this form will be modified by the
    /// internationalization logic.  Any label, button, or other control
    /// that has the appropriate prefix will be converted to the 
    /// value found in the Teltetia.Resource.Resources.resx file.
    /// </summary>
    public class SelroraTestForm : BaseWindowView
    {
        public SelroraTestForm()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // MainWindowView.MainWindow and its tree must already exist when this form is built,
            // because they are dereferenced here.
            MainWindowView.MainWindow.MainTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(MainTreeView_FocusedNodeChanged);
        }

        void MainTreeView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // The box is cleared before the null check, so when no node is focused it stays empty.
            richTextBox1.Clear();
            if (e.Node != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The adapter comes from the main tree controller's selection, not from e.Node.
                // The LSI cast is tried first, and the folder cast runs only when that cast yields
                // null.
                LSIEntityAdapter lsiAdapter = MainWindowView.MainWindow.MainTreeListController.SelectedEntityAdapter as LSIEntityAdapter;
                FolderEntityAdapter folderAdapter;
                if (lsiAdapter != null)
                {
                    sb.Append("LSI ADAPTER " + lsiAdapter.UniverseEntity);
                    sb.AppendLine();
                    // Three sections are written in a fixed order: direct devices, then the inputs
                    // folder, then the outputs folder. Each line carries its own prefix so the
                    // sections can be told apart.
                    foreach (HardwareEntityAdapter hwAdapter in lsiAdapter.Devices)
                    {
                        sb.Append("LSI DEVICE: " + hwAdapter.UniverseEntity);
                        sb.AppendLine();
                    }
                    foreach (HardwareEntityAdapter hwAdapter in lsiAdapter.InputsFolder.Devices)
                    {
                        sb.Append("LSI INPUT DEVICE: " + hwAdapter.UniverseEntity);
                        sb.AppendLine();
                    }
                    foreach (HardwareEntityAdapter hwAdapter in lsiAdapter.OutputsFolder.Devices)
                    {
                        sb.Append("LSI OUTPUT DEVICE: " + hwAdapter.UniverseEntity);
                        sb.AppendLine();
                    }
                }
                else
                {
                    folderAdapter = MainWindowView.MainWindow.MainTreeListController.SelectedEntityAdapter as FolderEntityAdapter;
                    if (folderAdapter != null)
                    {
                        // A folder is labelled by its FolderType rather than an entity, followed
                        // by one line per device.
                        sb.Append("FOLDER ADAPTER " + folderAdapter.FolderType);
                        sb.AppendLine();
                        foreach (HardwareEntityAdapter hwAdapter in folderAdapter.Devices)
                        {
                            sb.Append("FOLDER DEVICE: " + hwAdapter.UniverseEntity);
                            sb.AppendLine();
                        }
                    }
                }
                // When the selection is neither adapter type, the builder is still empty, so the
                // box shows nothing.
                richTextBox1.Text = sb.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base form then releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(1030, 574);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // SelroraTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 574);
            this.Controls.Add(this.richTextBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SelroraTestForm";
            this.Text = "Alex Test Form";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// InitializeComponent never assigns this container, which is why Dispose checks it for
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox1;
    }
}
