/*
 * Represents one page of the tab container together with its nav button. The page keeps a
 * reference to the button and exposes the button's text and image. Its click handler finds the
 * owning container as the button's grandparent (strip, then container) and asks it to activate
 * this page. The handler is wired either directly by SetFlatButton or lazily on layout and control
 * creation. In the lazy path a stored delegate stops repeat subscriptions and is detached again on
 * Dispose. The container raises TabActivated each time it activates the page.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DevExpress.XtraTab;

namespace Teltetia.Gui.Base
{
    [Designer(typeof(PropertyTabPageDesigner))]
    [ToolboxItem(false)]
    public class PropertyTabPage : XtraTabPage
    {
        #region Properties

        #region NavTextId

        /// <summary>
        /// Reads null when no button is assigned; the setter needs a button to be present.
        /// </summary>
        public string NavTextId
        {
            get {
                string Loc = null;
                if (navigatorFlatButton != null) {
                    Loc = navigatorFlatButton.Text;
                }
                return Loc;
            }
            set { navigatorFlatButton.Text = value; }
        }

        #endregion

        #region NavIconId

        /// <summary>
        /// Same pattern as NavTextId, applied to the button image.
        /// </summary>
        public Image NavIconId
        {
            get
            {
                Image Bm = null;
                if (navigatorFlatButton != null)
                {
                    Bm = navigatorFlatButton.Image;
                }
                return Bm;
            }
            set { navigatorFlatButton.Image = value; }
        }

        #endregion

        #region FlatButton
        PropertyTabButton navigatorFlatButton;
        [Category("PropertyTabControl"), Browsable(false)]
        public PropertyTabButton NavFlatButton
        {
            get { return navigatorFlatButton; }
            // Assigning only stores the reference; the click handler is attached later by
            // SetNavClickEvent or EnsureClickEventAssigned.
            set { navigatorFlatButton = value; }
        }
        #endregion

        #endregion

        #region Events

        public event EventHandler TabActivated;

        #endregion

        #region Constructors

        #endregion


        #region public functions

        /// <summary>
        /// Gives the button the standard nav look, sized from the container's current button size,
        /// and subscribes the click handler. A null button is accepted and simply clears the page's
        /// button.
        /// </summary>
        public void SetFlatButton(PropertyTabButton toolFlatButton, PropertyTabControl tabControl)
        {
            if (toolFlatButton != null) {
                toolFlatButton.TextImageRelation = TextImageRelation.ImageAboveText;
                toolFlatButton.Text = "New Page";
                toolFlatButton.Appearance = System.Windows.Forms.Appearance.Button;
                toolFlatButton.FlatStyle = FlatStyle.Flat;
                toolFlatButton.ImageAlign = ContentAlignment.MiddleCenter;
                toolFlatButton.Size = new Size(tabControl.NavButtonWidth, tabControl.NavButtonHeight);
                toolFlatButton.TextAlign = ContentAlignment.BottomCenter;
                toolFlatButton.UseVisualStyleBackColor = true;
                toolFlatButton.BackColor = Color.Transparent;
                toolFlatButton.Click += OnNavigatorFlatButtonClick;
            }
            navigatorFlatButton = toolFlatButton;
        }

        /// <summary>
        /// Subscribes only while SetNavClickEvent has not stored a handler; the container calls
        /// this from ResetToolStrip.
        /// </summary>
        internal void EnsureClickEventAssigned()
        {
            if (navClickHandler == null)
            {
                navigatorFlatButton.Click += OnNavigatorFlatButtonClick;
            }
        }

        private void OnNavigatorFlatButtonClick(object sender, EventArgs e)
        {
            Control ButtonClicked = sender as Control;
            // The button's parent is the nav strip and the strip's parent is the container, so the
            // grandparent is checked. A button outside that hierarchy does nothing when clicked.
            if (ButtonClicked != null && ButtonClicked.Parent != null && ButtonClicked.Parent.Parent != null) {
                PropertyTabControl TabControl = ButtonClicked.Parent.Parent as PropertyTabControl;
                // Must set the properties tab control
                if (TabControl != null) { TabControl.ActivatePage(this); }
            }
        }

        public void OnTabActivated()
        {
            if (TabActivated != null)
            {
                TabActivated(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Protected functions

        /// <summary>
        /// Detaches the stored handler so the button, which lives in the strip, no longer routes
        /// clicks to this page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.navigatorFlatButton != null) {
                this.navigatorFlatButton.Click -= navClickHandler;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Protected override event handlers

        /// <summary>
        /// Layout and creation both retry the wiring, since the button may be assigned after the
        /// page is created.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            SetNavClickEvent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetNavClickEvent();
        }

        /// <summary>
        /// The navClickHandler check makes repeated calls subscribe at most once through this path.
        /// </summary>
        private void SetNavClickEvent()
        {
            if (navClickHandler == null && this.navigatorFlatButton != null)
            {
                navClickHandler = new EventHandler(OnNavigatorFlatButtonClick);
                this.navigatorFlatButton.Click += navClickHandler;
            }
        }

        private EventHandler navClickHandler;
        #endregion
    }

}
