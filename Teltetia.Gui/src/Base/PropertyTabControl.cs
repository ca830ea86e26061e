/*
 * Provides a container that shows one page at a time and switches pages through a strip of flat
 * buttons instead of tab headers. Each PropertyTabPage owns one button. AddPage, InsertPage and
 * RemovePage keep the button in the strip and the page in the inner tab control in step, and
 * LayOutNav places the buttons in a row or a column from the button size and strip position. The
 * selection paths (Load, NextTab, PrevTab, LastTab, PageIndex, button clicks) end in ActivatePage,
 * which skips pages whose button is hidden, keeps only the selected page's button checked and
 * raises ActiveTabPageChanged when the page actually changes. Showing or hiding the control
 * rewires and re-lays-out every button through ResetToolStrip.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Teltetia.Gui.Base
{
    [Designer(typeof(PropertyTabControlDesigner))]
    [ToolboxItem(true)]
    public class PropertyTabControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised by ActivatePage only when the selected page differs from the one selected before,
        /// so reselecting the current page does not raise it.
        /// </summary>
        public event EventHandler ActiveTabPageChanged;
        #endregion

        #region Properties

        #region NavButtonHeight

        /// <summary>
        /// Height of every nav button in pixels. In Top mode the strip is this plus 6 pixels high,
        /// and in Left mode buttons are spaced this plus 2 apart.
        /// </summary>
        int buttonHeight = 60;
        /// <summary>
        /// Setting this lays out all buttons again at once, and the value is not range-checked.
        /// </summary>
        public int NavButtonHeight
        {
            get { return buttonHeight; }
            set {
                buttonHeight = value;
                LayOutNav();
            }
        }
        #endregion

        #region NavButtonWidth

        /// <summary>
        /// Width of every nav button in pixels. In Left mode the strip is this plus 6 pixels wide,
        /// and in Top mode buttons are spaced this plus 2 apart.
        /// </summary>
        int buttonWidth = 70;
        public int NavButtonWidth
        {
            get { return buttonWidth; }
            set {
                buttonWidth = value;
                LayOutNav();
            }
        }
        #endregion

        #region NavStartColor

        /// <summary>
        /// This and the following Nav appearance properties hold no state of their own; they read
        /// and write the navigator strip directly.
        /// </summary>
        public Color NavStartColor
        {
            get { return NavigatorToolStrip.StartColor; }
            set { NavigatorToolStrip.StartColor = value; }
        }
        #endregion

        #region NavEndColor

        public Color NavEndColor
        {
            get { return NavigatorToolStrip.EndColor; }
            set { NavigatorToolStrip.EndColor = value; }
        }

        #endregion

        #region NavShadowColor

        public Color NavShadowColor
        {
            get { return NavigatorToolStrip.ShadowColor; }
            set { NavigatorToolStrip.ShadowColor = value; }
        }

        #endregion

        #region NavUseGradient

        public bool NavUseGradient
        {
            get { return NavigatorToolStrip.UseGradient; }
            set { NavigatorToolStrip.UseGradient = value; }
        }

        #endregion

        #region NavBorderColor

        public Color NavBorderColor
        {
            get { return NavigatorToolStrip.BorderColor; }
            set { NavigatorToolStrip.BorderColor = value; }
        }

        #endregion

        #region NavGradientAngle

        public int NavGradientAngle
        {
            get { return NavigatorToolStrip.GradientAngle; }
            set { NavigatorToolStrip.GradientAngle = value; }
        }
        #endregion

        #region NavGradientInset

        public int NavGradientInset
        {
            get { return NavigatorToolStrip.GradientInset; }
            set { NavigatorToolStrip.GradientInset = value; }
        }

        #endregion

        #region NavShadowWidth

        public int NavShadowWidth
        {
            get { return NavigatorToolStrip.ShadowWidth; }
            set { NavigatorToolStrip.ShadowWidth = value; }
        }

        #endregion

        #region SelectNewTabPages

        bool selectNewTabPages = true;
        public bool SelectNewTabPages
        {
            get { return selectNewTabPages; }
            set { selectNewTabPages = value; }
        }
        #endregion

        #region NavigatorToolStrip
        /// <summary>
        /// The strip that parents the nav buttons; AddPage and ResetToolStrip put buttons into its
        /// Controls.
        /// </summary>
        public GradientPanelSlider NavigatorToolStrip
        {
            get { return navigatorToolStrip; }
        }
        #endregion

        #region NavigatorToolStripPosition

        public enum NavPosition
        {
            Top,
            Left
        }

        /// <summary>
        /// Defaults to Top, the first enum member. The setter lays out the buttons again, which
        /// also re-docks the strip to the top or left edge.
        /// </summary>
        NavPosition navigatorToolStripPosition;
        public NavPosition NavToolStripPosition
        {
            get { return navigatorToolStripPosition; }
            set {
                navigatorToolStripPosition = value
                    ;
                LayOutNav();
            }
        }
        #endregion

        #region TabPages

        /// <summary>
        /// Content serialization makes the designer write out the pages themselves rather than the
        /// collection reference.
        /// </summary>
        [Category("PropertyTabControl"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XtraTabPageCollection TabPages
        {
            get { return tabControl.TabPages; }
        }

        #endregion

        #region PageIndex

        [Category("PropertyTabControl")]
        internal int PageIndex
        {
            get { return TabPages.IndexOf(tabControl.SelectedTabPage); }
            set {
                // With no pages any value is accepted and ignored, since ActivatePage(-1) does
                // nothing.
                if (TabPages.Count == 0) {
                    ActivatePage(-1);
                    return;
                }
                // -1 passes this check, but ActivatePage then ignores it. An index whose page
                // button is hidden is also ignored without error.
                if (value < -1 || value >= TabPages.Count) {
                    throw new ArgumentOutOfRangeException("TabIndex", value, "The Tab index must be between 0 and " + Convert.ToString(TabPages.Count - 1));
                }
                ActivatePage(value);
            }
        }
        #endregion

        #region SelectedTabPage

        public PropertyTabPage SelectedTabPage
        {
            // The cast assumes every page in the collection is a PropertyTabPage.
            get { return (PropertyTabPage) tabControl.SelectedTabPage; }
        }
        #endregion

        #endregion

        #region Constructors

        public PropertyTabControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Components

        /// <summary>
        /// Builds the inner tab control with its headers hidden, so pages can only be switched
        /// through the nav buttons, and docks the strip to the top. The tab control is added before
        /// the strip, so the strip docks first and the Fill-docked page area takes the remaining
        /// space. Load and VisibleChanged are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.navigatorToolStrip = new GradientPanelSlider();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 62);
            this.tabControl.Name = "tabControl";
            this.tabControl.PaintStyleName = "Standard";
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.Size = new System.Drawing.Size(444, 225);
            this.tabControl.TabIndex = 1;
            // 
            // navigatorToolStrip
            // 
            this.navigatorToolStrip.BorderColor = System.Drawing.Color.Black;
            this.navigatorToolStrip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.navigatorToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigatorToolStrip.EndColor = System.Drawing.Color.Black;
            this.navigatorToolStrip.GradientAngle = 0;
            this.navigatorToolStrip.GradientInset = 1;
            this.navigatorToolStrip.Location = new System.Drawing.Point(0, 0);
            this.navigatorToolStrip.Name = "navigatorToolStrip";
            this.navigatorToolStrip.OverFlowBottom = false;
            this.navigatorToolStrip.OverFlowLeft = false;
            this.navigatorToolStrip.OverFlowRight = false;
            this.navigatorToolStrip.OverFlowTop = false;
            this.navigatorToolStrip.ShadowColor = System.Drawing.Color.DarkGray;
            this.navigatorToolStrip.ShadowWidth = 0;
            this.navigatorToolStrip.Size = new System.Drawing.Size(444, 62);
            this.navigatorToolStrip.StartColor = System.Drawing.Color.White;
            this.navigatorToolStrip.TabIndex = 0;
            this.navigatorToolStrip.UseGradient = true;
            // 
            // PropertyTabControl
            // 
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.navigatorToolStrip);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PropertyTabControl";
            this.Size = new System.Drawing.Size(444, 287);
            this.Load += new System.EventHandler(this.OnPropertyTabControlLoad);
            this.VisibleChanged += new System.EventHandler(this.OnPropertyTabControlVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Selects the first page whose nav button is visible; if no button is visible, the
        /// selection is left as it is.
        /// </summary>
        private void OnPropertyTabControlLoad(object sender, EventArgs e)
        {
            for (int i = 0; i < TabPages.Count; i++) {
                if (((PropertyTabPage) TabPages[i]).NavFlatButton.Visible)
                {
                    ActivatePage(i);
                    return;
                }
            }
        }


        private XtraTabControl tabControl;
        private GradientPanelSlider navigatorToolStrip;
        private System.ComponentModel.Container components;
        #endregion

        #region Protected functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region public functions

        /// <summary>
        /// Walks forward from the selected page and activates the next page with a visible button,
        /// skipping hidden ones. On the last visible page nothing changes. Example: with pages 0 to
        /// 3, page 2 hidden and page 1 selected, page 3 is activated.
        /// </summary>
        public void NextTab()
        {
            int tabIndex = TabPages.IndexOf(tabControl.SelectedTabPage);
            while (tabIndex < TabPages.Count - 1)
            {
                if (((PropertyTabPage)TabPages[tabIndex + 1]).NavFlatButton.Visible)
                {
                    ActivatePage(tabIndex + 1);
                    return;
                }
                tabIndex++;
            }
            return;
        }

        /// <summary>
        /// Mirror of NextTab that walks backward; at index 0 the loop does not run and the
        /// selection stays.
        /// </summary>
        public void PrevTab()
        {
            int tabIndex = TabPages.IndexOf(tabControl.SelectedTabPage);
            while (tabIndex > 0)
            {
                if (((PropertyTabPage)TabPages[tabIndex - 1]).NavFlatButton.Visible)
                {
                    ActivatePage(tabIndex - 1);
                    return;
                }
                tabIndex--;
            }
            return;
        }

        /// <summary>
        /// Scans from the end, so the last page with a visible button is chosen whatever is
        /// currently selected.
        /// </summary>
        public void LastTab()
        {
            int tabIndex = TabPages.Count;
            while (tabIndex > 0)
            {
                if (((PropertyTabPage) TabPages[tabIndex - 1]).NavFlatButton.Visible)
                {
                    ActivatePage(tabIndex - 1);
                    return;
                }
                tabIndex--;
            }
            return;
        }
        

        /// <summary>
        /// The button and the page are checked separately, so adding a page that is already present
        /// duplicates neither. The layout is rebuilt either way.
        /// </summary>
        public void AddPage(PropertyTabPage tabPage)
        {
            if (!this.NavigatorToolStrip.Controls.Contains(tabPage.NavFlatButton))
            {
                this.NavigatorToolStrip.Controls.Add(tabPage.NavFlatButton);
            }
            if (!this.tabControl.TabPages.Contains(tabPage))
            {
                this.tabControl.TabPages.Add(tabPage);
            }
            LayOutNav();
        }

        /// <summary>
        /// Same as AddPage, but a new page goes in at index. The button is appended to the strip,
        /// yet its position still follows page order because LayOutNav places buttons by page
        /// index.
        /// </summary>
        public void InsertPage(Int32 index, PropertyTabPage tabPage)
        {
            if (!this.NavigatorToolStrip.Controls.Contains(tabPage.NavFlatButton))
            {
                this.NavigatorToolStrip.Controls.Add(tabPage.NavFlatButton);
            }
            if (!this.tabControl.TabPages.Contains(tabPage))
            {
                this.tabControl.TabPages.Insert(index, tabPage);
            }
            LayOutNav();
        }


        /// <summary>
        /// Removing the button and the page and then laying out again shifts the buttons of later
        /// pages back by one slot.
        /// </summary>
        public void RemovePage(PropertyTabPage tabPage)
        {
            this.NavigatorToolStrip.Controls.Remove(tabPage.NavFlatButton);
            this.TabPages.Remove(tabPage);
            LayOutNav();
        }

        /// <summary>
        /// Out-of-range indices and pages with a hidden button are ignored rather than reported.
        /// </summary>
        public void ActivatePage(int index)
        {
            if (index < 0 || index >= TabPages.Count) { return; }
            PropertyTabPage tabPage = TabPages[index] as PropertyTabPage;
            if (tabPage.NavFlatButton.Visible)
            {
                this.ActivatePage(tabPage);
            }
        }

        /// <summary>
        /// Unchecks the old button before selecting, so only one button ends checked. When newPage
        /// is already selected, its button is unchecked and then checked again. TabActivated on the
        /// page fires on every call, and ActiveTabPageChanged only when the page changes.
        /// </summary>
        protected internal void ActivatePage(PropertyTabPage newPage)
        {
            if (newPage == null || !newPage.NavFlatButton.Visible) { return; }
            PropertyTabPage currPage = (PropertyTabPage)tabControl.SelectedTabPage;;

            // Deselect currently selected button (if any)
            if (currPage != null)
            {
                currPage.NavFlatButton.Checked = false;
            }
            tabControl.SelectedTabPage = newPage;

            // select new button
            newPage.NavFlatButton.Checked = true;
            newPage.BringToFront();
            newPage.OnTabActivated();
            if (currPage != newPage)
            {
                OnActiveTabPageChanged();
            }
        }

        /// <summary>
        /// Restores every button's check state, alignment, parent and click wiring, then lays out
        /// the buttons and checks the selected page's button again, because the loop cleared all of
        /// them. Runs whenever the control is shown or hidden, and from the designer's Reset
        /// Buttons verb.
        /// </summary>
        public void ResetToolStrip()
        {
            // Reset the flat buttons of all pages
            foreach (PropertyTabPage page in TabPages)
            {
                if (page.NavFlatButton != null)
                {
                    page.NavFlatButton.Checked = false;
                    page.NavFlatButton.TextAlign = ContentAlignment.BottomCenter;
                    page.NavFlatButton.ImageAlign = ContentAlignment.TopCenter;
                    page.NavFlatButton.Parent = navigatorToolStrip;
                    page.EnsureClickEventAssigned();

                    // Make sure control is in controls collection of toolstrip
                    if (!navigatorToolStrip.Controls.Contains(page.NavFlatButton))
                    {
                        navigatorToolStrip.Controls.Add(page.NavFlatButton);
                    }
                }
            }
            LayOutNav();

            // Make sure selected page is set checked value
            if (tabControl.SelectedTabPage != null)
            {
                ((PropertyTabPage) tabControl.SelectedTabPage).NavFlatButton.Checked = true;
            }
        }

        /// <summary>
        /// Computes where the designer places a new page's button, stepping 70 pixels per existing
        /// page from an offset of 3. Example: with 3 pages the point is (213, 3) in Top mode and
        /// (3, 213) in Left mode.
        /// </summary>
        public Point NextButtonPos()
        {
            Point point = new Point();
            if (this.NavToolStripPosition == NavPosition.Top)
            {
                point.X = 3 + (70 * TabPages.Count);
                point.Y = 3;
            }
            else
            {
                point.X = 3;
                point.Y = 3 + (70 * TabPages.Count);
            }
            return point;
        }
        /// <summary>
        /// Places every button in page order from the current size and position settings. In Top
        /// mode the strip docks at the top with height buttonHeight + 6, and page i's button sits
        /// at left 2 + i × (buttonWidth + 2), so with width 70 the buttons start at 2, 74 and 146.
        /// In Left mode the strip docks at the left with width buttonWidth + 6, and page i's button
        /// sits at top 2 + i × (buttonHeight + 2), so with height 60 they start at 2, 64 and 126.
        /// </summary>
        public void LayOutNav()
        {
            // Layout is suspended so that resizing many buttons costs one layout pass; the finally
            // block resumes it even if a step throws.
            this.SuspendLayout();

            try
            {
                int fixRight = 0;
                if (this.NavToolStripPosition == NavPosition.Top)
                {
                    this.navigatorToolStrip.Dock = DockStyle.Top;
                    this.navigatorToolStrip.Height = this.buttonHeight + 6;

                    fixRight = 0;
                    foreach (PropertyTabPage pg in TabPages)
                    {
                        pg.NavFlatButton.Width = this.buttonWidth;
                        pg.NavFlatButton.Height = this.buttonHeight;
                        pg.NavFlatButton.Top = 2;
                        pg.NavFlatButton.Left = 2 + (fixRight * (this.buttonWidth + 2));
                        pg.NavFlatButton.TextAlign = ContentAlignment.BottomCenter;
                        pg.NavFlatButton.ImageAlign = ContentAlignment.MiddleCenter;
                        fixRight++;
                    }
                }
                else
                {
                    this.navigatorToolStrip.Dock = DockStyle.Left;
                    this.navigatorToolStrip.Width = this.buttonWidth + 6;

                    fixRight = 0;
                    for (int count = 0; count < TabPages.Count; count++)
                    {
                        PropertyTabPage pg = (PropertyTabPage)TabPages[count];

                        pg.NavFlatButton.Width = this.buttonWidth;
                        pg.NavFlatButton.Height = this.buttonHeight;
                        pg.NavFlatButton.Top = 2 + ((count - fixRight) * (this.buttonHeight + 2));
                        pg.NavFlatButton.Left = 2;
                        pg.NavFlatButton.TextAlign = ContentAlignment.BottomCenter;
                        pg.NavFlatButton.ImageAlign = ContentAlignment.MiddleCenter;
                    }
                }
            }

            finally
            {
                this.ResumeLayout();
            }
        }
        #endregion

        #region Protected override functions

        /// <summary>
        /// In the designer a resize forces a repaint of the whole control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.DesignMode) { this.Invalidate(); }
        }
        #endregion
        #region Event handlers

        private void OnPropertyTabControlVisibleChanged(object sender, EventArgs e)
        {
            ResetToolStrip();
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Raises ActiveTabPageChanged with empty arguments only when a handler is subscribed.
        /// </summary>
        void OnActiveTabPageChanged()
        {
            if (ActiveTabPageChanged != null)
            {
                ActiveTabPageChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
