/*
 * Holds the wizard pages in _pages and keeps currentPageIndex at -1 until InitializeWizard shows
 * page 0. ShowPage hosts exactly one page in pagePanel, applies its resource strings, copies its
 * heading and description, and refreshes the buttons. UpdateButtons derives the button state from
 * the index alone. Control TextChanged and Validated events also call it, so the buttons are
 * recomputed as page input changes. MoveNext and MovePrevious ask the current page's CanMoveNext
 * and CanMovePrevious before they move.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// A dialog that shows its pages one at a time under a heading, with Back, Next (Finish on
    /// the last page) and Cancel. Finish closes the dialog with DialogResult.OK.
    /// </summary>
    public class WizardDialog : BaseWindowView
    {
        /// <summary>
        /// List order is page order. Changing this list directly skips the UpdateButtons call that
        /// AddWizardPage and RemoveWizardPage make.
        /// </summary>
        protected List<BaseWizardPage> _pages = new List<BaseWizardPage>();
        /// <summary>
        /// -1 means no page is shown; CurrentPage then returns null.
        /// </summary>
        private int currentPageIndex = -1;

        private Panel headerPanel;
        private Label headingLabel;
        private Label descriptionLabel;
        private Panel pagePanel;
        private Panel buttonPanel;
        private Button backButton;
        private Button nextButton;
        private Button cancelButton;

        public WizardDialog()
        {
            InitializeWizardComponent();
        }

        public BaseWizardPage CurrentPage
        {
            // The bounds check also yields null if the index has fallen outside the list.
            get { return (currentPageIndex >= 0 && currentPageIndex < _pages.Count) ? _pages[currentPageIndex] : null; }
        }

        public void AddWizardPage(BaseWizardPage page)
        {
            _pages.Add(page);
            // Adding after the last page turns Finish back into Next. With 2 pages on index 1,
            // last is true; after a third page is added, 1 == 2 is false.
            UpdateButtons();
        }

        public void RemoveWizardPage(BaseWizardPage page)
        {
            int index = _pages.IndexOf(page);
            if (index < 0)
            {
                return;
            }

            _pages.Remove(page);
            // A removed page that sits before the current one shifts the index down so it still
            // names the same page. For example, with current index 2, removing index 0 gives 1.
            if (index < currentPageIndex)
            {
                currentPageIndex--;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Shows the first page; call once the pages have been given their data.
        /// </summary>
        public void InitializeWizard()
        {
            // With no pages the index stays -1, so Next stays disabled.
            if (_pages.Count > 0)
            {
                ShowPage(0);
            }
        }

        public void MoveNext()
        {
            BaseWizardPage page = CurrentPage;
            // A page vetoes the move by returning false from CanMoveNext; the click then does
            // nothing.
            if (page == null || !page.CanMoveNext)
            {
                return;
            }

            // On the last page Next acts as Finish: it sets OK and closes instead of advancing.
            if (currentPageIndex == _pages.Count - 1)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                ShowPage(currentPageIndex + 1);
            }
        }

        public void MovePrevious()
        {
            BaseWizardPage page = CurrentPage;
            // Going back needs both the page's consent and a page before it.
            if (page != null && page.CanMovePrevious && currentPageIndex > 0)
            {
                ShowPage(currentPageIndex - 1);
            }
        }

        /// <summary>
        /// The base handling runs first. Then each control in the given collection has TextChanged
        /// and Validated hooked, so the buttons are recomputed as the page's input changes.
        /// </summary>
        protected override void HandleSpecificControlEvents(Control.ControlCollection controls)
        {
            base.HandleSpecificControlEvents(controls);
            foreach (Control control in controls)
            {
                control.TextChanged += OnPageControlChanged;
                control.Validated += OnPageControlChanged;
            }
        }

        private void ShowPage(int index)
        {
            pagePanel.SuspendLayout();
            // Removes the previous page from the panel so only one page is hosted. The page
            // objects stay in _pages.
            pagePanel.Controls.Clear();
            // The index is set before UpdateButtons runs at the end, so the buttons reflect the
            // new page.
            currentPageIndex = index;
            BaseWizardPage page = _pages[index];
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
            // Resource strings are applied each time the page is shown, not only the first time.
            ResourceService.SetResourceStrings(page);
            headingLabel.Text = page.PageHeading;
            descriptionLabel.Text = page.PageDescription;
            pagePanel.ResumeLayout();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // With no pages the index is -1 and Count - 1 is also -1, so last is true: Next reads
            // Finish while it is disabled.
            bool last = currentPageIndex == _pages.Count - 1;
            backButton.Enabled = currentPageIndex > 0;
            // Next is enabled whenever a page is shown. CanMoveNext is not consulted here, only
            // when Next is clicked.
            nextButton.Enabled = currentPageIndex >= 0;
            nextButton.Text = last ? Resources.IdFinish : Resources.IdNext;
        }

        private void OnPageControlChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            MoveNext();
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            MovePrevious();
        }

        private void InitializeWizardComponent()
        {
            headerPanel = new Panel();
            headingLabel = new Label();
            descriptionLabel = new Label();
            pagePanel = new Panel();
            buttonPanel = new Panel();
            backButton = new Button();
            nextButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            headingLabel.Dock = DockStyle.Top;
            headingLabel.Font = new Font(TeltetiaDialogFont, FontStyle.Bold);
            headingLabel.Height = 20;
            descriptionLabel.Dock = DockStyle.Fill;
            headerPanel.BackColor = SystemColors.Window;
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Height = 56;
            headerPanel.Padding = new Padding(12, 8, 12, 4);
            headerPanel.Controls.Add(descriptionLabel);
            // Controls added later are docked first, so the heading takes the top and the
            // description fills the rest of the header.
            headerPanel.Controls.Add(headingLabel);

            pagePanel.Dock = DockStyle.Fill;

            backButton.Text = Resources.IdBack;
            backButton.Size = new Size(80, 23);
            backButton.Location = new Point(402, 12);
            backButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            backButton.Click += OnBackClick;
            nextButton.Text = Resources.IdNext;
            nextButton.Size = new Size(80, 23);
            nextButton.Location = new Point(488, 12);
            nextButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nextButton.Click += OnNextClick;
            cancelButton.Text = Resources.IdCancel;
            cancelButton.Size = new Size(80, 23);
            cancelButton.Location = new Point(590, 12);
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // This DialogResult closes the form with Cancel without needing a click handler.
            cancelButton.DialogResult = DialogResult.Cancel;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Size = new Size(694, 47);
            buttonPanel.Controls.Add(backButton);
            buttonPanel.Controls.Add(nextButton);
            buttonPanel.Controls.Add(cancelButton);

            // The page panel is added first, so it is docked last and fills the space the header
            // and button panels leave.
            Controls.Add(pagePanel);
            Controls.Add(headerPanel);
            Controls.Add(buttonPanel);
            // Enter triggers Next (or Finish), and Escape triggers Cancel.
            AcceptButton = nextButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
