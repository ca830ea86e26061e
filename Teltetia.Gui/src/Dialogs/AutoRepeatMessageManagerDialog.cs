/*
 * Lists the auto-repeating messages on a world's stations and lets the user cancel one or all of
 * them. OnShown creates the manager from World and starts connecting. The connection-complete
 * event is moved onto the UI thread, where RefreshMessages rebuilds the list and the status text.
 * Each cancel action goes through the manager and then refreshes the list. On close, the handler
 * is detached and the manager disconnected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Lists the auto-repeating messages playing in a world's MS1s and cancels them
    /// (ShowAutoRepeatMessagesDialogCommand). The MS1s are reached through AutoRepeatMessageManager,
    /// connected while the dialog is open.
    /// </summary>
    public class AutoRepeatMessageManagerDialog : BaseWindowView
    {
        private AutoRepeatMessageManager manager;
        private ListView messageListView;
        private Label statusLabel;
        private Button refreshButton;
        private Button cancelMessageButton;
        private Button cancelAllButton;
        private Button closeButton;

        public AutoRepeatMessageManagerDialog()
        {
            InitializeComponent();
        }

        public World World { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The manager is built here rather than in the constructor, so World must be assigned
            // before the dialog is shown.
            manager = new AutoRepeatMessageManager(World);
            manager.ConnectionAttemptComplete += OnConnectionAttemptComplete;
            statusLabel.Text = Resource.Resources.IdConnecting;
            // The status reads "connecting" until the attempt-complete event triggers a refresh.
            manager.Connect();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The manager is still null if the form closes without ever being shown.
            if (manager != null)
            {
                // Detaching first stops later attempt-complete events from calling into the closed
                // form.
                manager.ConnectionAttemptComplete -= OnConnectionAttemptComplete;
                manager.Disconnect();
            }
        }

        private void OnConnectionAttemptComplete(object sender, EventArgs e)
        {
            // Raised by the manager's worker thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns, so the worker thread
                // does not wait for the list to rebuild.
                BeginInvoke(new EventHandler(OnConnectionAttemptComplete), sender, e);
                return;
            }
            RefreshMessages();
        }

        private void RefreshMessages()
        {
            // Any status other than Connected or PartiallyConnected falls to the default "not
            // connected" text.
            switch (manager.IsConnected)
            {
                case AutoRepeatMessageManager.ConnectionStatus.Connected:
                    statusLabel.Text = Resource.Resources.IdConnected;
                    break;
                case AutoRepeatMessageManager.ConnectionStatus.PartiallyConnected:
                    statusLabel.Text = Resource.Resources.IdPartiallyConnected;
                    break;
                default:
                    statusLabel.Text = Resource.Resources.IdNotConnected;
                    break;
            }

            messageListView.BeginUpdate();
            messageListView.Items.Clear();
            foreach (AutoRepeatMessageManager.AutoRepeatMessageEx message in manager.GetAutoRepeatMessages())
            {
                // The cell order matches the five column headers added in InitializeComponent. Tag
                // keeps the message so a cancel can find its MS1 and Id.
                ListViewItem item = new ListViewItem(new string[] { message.MS1.Name, message.Id.ToString(), message.RepeatCount, message.RepeatInterval.ToString(), message.PlaybackCount.ToString() });
                item.Tag = message;
                messageListView.Items.Add(item);
            }
            messageListView.EndUpdate();
            // With zero rows, both cancel buttons are disabled.
            cancelMessageButton.Enabled = messageListView.Items.Count > 0;
            cancelAllButton.Enabled = messageListView.Items.Count > 0;
        }

        private void OnRefreshClicked(object sender, EventArgs e)
        {
            // Stations not yet connected are tried again; the list follows once they answer.
            manager.Connect();
            // This shows the current list straight away. Stations that answer later trigger
            // another refresh through the attempt-complete event.
            RefreshMessages();
        }

        private void OnCancelMessageClicked(object sender, EventArgs e)
        {
            foreach (ListViewItem item in messageListView.SelectedItems)
            {
                AutoRepeatMessageManager.AutoRepeatMessageEx message = (AutoRepeatMessageManager.AutoRepeatMessageEx)item.Tag;
                // Each selected row is cancelled on its own station by its id. With nothing
                // selected, the click only refreshes the list.
                manager.CancelRepeatingAnnouncement(message.MS1, message.Id);
            }
            RefreshMessages();
        }

        private void OnCancelAllClicked(object sender, EventArgs e)
        {
            // This ignores the selection and acts on every message the manager holds.
            manager.CancelAllRepeatingAnnouncements();
            RefreshMessages();
        }

        /// <summary>
        /// Setting closeButton as CancelButton lets Esc close the dialog with result OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageListView = new ListView();
            this.statusLabel = new Label();
            this.refreshButton = new Button();
            this.cancelMessageButton = new Button();
            this.cancelAllButton = new Button();
            this.closeButton = new Button();
            this.SuspendLayout();
            this.messageListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.messageListView.FullRowSelect = true;
            this.messageListView.HideSelection = false;
            this.messageListView.SetBounds(12, 12, 460, 240);
            this.messageListView.View = View.Details;
            this.messageListView.Columns.Add("MS1", 140);
            this.messageListView.Columns.Add("Id", 60);
            this.messageListView.Columns.Add(Resource.Resources.IdAutoRepeat, 90);
            this.messageListView.Columns.Add("Interval", 80);
            this.messageListView.Columns.Add("Played", 80);
            this.statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.statusLabel.SetBounds(12, 262, 150, 18);
            this.refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.refreshButton.SetBounds(154, 258, 75, 23);
            this.refreshButton.Text = "IdRefresh";
            this.refreshButton.Click += new EventHandler(this.OnRefreshClicked);
            this.cancelMessageButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelMessageButton.SetBounds(235, 258, 75, 23);
            this.cancelMessageButton.Text = "IdCancel";
            this.cancelMessageButton.Click += new EventHandler(this.OnCancelMessageClicked);
            this.cancelAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelAllButton.SetBounds(316, 258, 75, 23);
            this.cancelAllButton.Text = "IdCancelAll";
            this.cancelAllButton.Click += new EventHandler(this.OnCancelAllClicked);
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.SetBounds(397, 258, 75, 23);
            this.closeButton.Text = "IdClose";
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(484, 293);
            this.Controls.AddRange(new Control[] { this.messageListView, this.statusLabel, this.refreshButton, this.cancelMessageButton, this.cancelAllButton, this.closeButton });
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdAutoRepeatingMessageManager";
            this.ResumeLayout(false);
        }
    }
}
