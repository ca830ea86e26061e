using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Teltetia.Gui.Controls;
using System.Drawing;
using Teltetia.Gui.Services;
using Teltetia.Gui.Properties;
using Teltetia.Gui.Base;

namespace Teltetia.Gui
{
    /// <summary>
    /// Base class for all windows in the Teltetia product.
    /// Std dialog backdround color can be set through DefaultLookAndFeel.LookAndFeel.SkinName
    /// You can still override a color with assignment ie BackColor=Color.Purple
    /// BackColor will still be initialized to skin background.
    /// To change std font: BaseWindowView.TeltetiaDialogFont = new Font(Fontname, FontSize) 
    /// To override font: Font=BaseWindowView.TeltetiaDialogFont
    /// </summary>
    public class BaseWindowView : Form
    {
        //------------------------------------------------------
        //
        //  Constants
        //
        //------------------------------------------------------
        static public Font TeltetiaDialogFont = new Font("Tahoma", 8.25F);
        /// <summary>
        /// Below this working area height, or width 1280, a larger form gets a 1280 by 768 scroll
        /// area.
        /// </summary>
        private const int minimumScreenHeight = 768;
        private const int minimumScreenWidth = 1280;

        //------------------------------------------------------
        //
        //  Fields
        //
        //------------------------------------------------------
        private DefaultLookAndFeel defaultLookAndFeel;
        private System.ComponentModel.IContainer components;
        protected HelpProvider helpProvider;

        //------------------------------------------------------
        //
        //  Constructors
        //
        //------------------------------------------------------
        public BaseWindowView()
        {
            // Font and AutoScaleMode are set before InitializeComponent so the designer values
            // scale against the shared font.
            Font = TeltetiaDialogFont;
            AutoScaleMode = AutoScaleMode.Font;
            InitializeComponent();
            Icon = Resources.teltetia32;
            Load += new EventHandler(FormLoad);
        }

        //------------------------------------------------------
        //
        //  Public Properties
        //
        //------------------------------------------------------
        public DefaultLookAndFeel DefaultLookAndFeel
        {
            get { return defaultLookAndFeel; }
        }

        public HelpProvider HelpProvider
        {
            get { return helpProvider; }
        }

        //------------------------------------------------------
        //
        //  Protected Methods
        //
        //------------------------------------------------------
        /// <summary>
        /// This function handles all the cases where a specific type of control requires an 
        /// "enhanced" event handler.  This base class just serves as a catch-all.  
        /// Controls that have the appropriate events should be handled appropriately by the
        /// derived classes.
        /// </summary>
        protected virtual void HandleSpecificControlEvents(Control.ControlCollection controls)
        {
            // Walks the tree of controls: tab pages are entered explicitly, and edit controls get
            // their helper, not their children.
            foreach (Control subCtrl in controls)
            {
                TabControl tabCtrl = subCtrl as TabControl;
                if (tabCtrl != null)
                {
                    foreach (TabPage tabPage in tabCtrl.TabPages)
                    {
                        HandleSpecificControlEvents(tabPage.Controls);
                    }
                    continue;
                }

                PropertyTabControl propertyTabCtrl = subCtrl as PropertyTabControl;
                if (propertyTabCtrl != null)
                {
                    foreach (PropertyTabPage tabPage in propertyTabCtrl.TabPages)
                    {
                        HandleSpecificControlEvents(tabPage.Controls);
                    }
                    continue;
                }

                TextBox tb = subCtrl as TextBox;
                if (tb != null)
                {
                    // Called on every load, so a form loaded more than once creates these helpers
                    // again.
                    TextBoxSelectAllController.Create(tb);
                }
                else
                {
                    DevExpress.XtraEditors.SpinEdit spinEdit = subCtrl as DevExpress.XtraEditors.SpinEdit;
                    if (spinEdit != null)
                    {
                        SpinEditController.Create(spinEdit);
                    }
                    else
                    {
                        NumericUpDown nd = subCtrl as NumericUpDown;
                        if (nd != null)
                        {
                            NumericUpDownController.Create(nd);
                        }
                        else
                        {
                            HandleSpecificControlEvents(subCtrl.Controls);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the language strings are set before the location check, so the sizes
        /// reflect the translated text.
        /// </summary>
        protected virtual void FormLoad(object sender, EventArgs e)
        {
            // Set the language for all the controls on this page
            ResourceService.SetResourceStrings(this);
            // Check the window location
            CheckWindowLocation();
            // Check for any specific events that need to be associated with control events
            // types to be handled are text boxes, spin edits and numeric up-downs
            HandleSpecificControlEvents(Controls);
        }

        private void CheckWindowLocation()
        {
            try
            {
                SuspendLayout();

                Screen primaryScreen = Screen.PrimaryScreen;
                // Only modeless owned forms are centred on the owner's screen; modal ones keep
                // CenterParent.
                if (Owner != null && Modal == false)
                {
                    primaryScreen = Screen.FromControl(Owner);

                    // Bounds gives the origin and WorkingArea the size, e.g. on a 1920x1040 area a
                    // 400x300 form goes to (760, 370) past the screen origin.
                    Location = new Point(
                        primaryScreen.Bounds.X + (primaryScreen.WorkingArea.Width - Width) / 2,
                        primaryScreen.Bounds.Y + (primaryScreen.WorkingArea.Height - Height) / 2);
                }

                if ((Height > minimumScreenHeight && primaryScreen.WorkingArea.Height < minimumScreenHeight)
                    || (Width > minimumScreenWidth && primaryScreen.WorkingArea.Width < minimumScreenWidth))
                {
                    AutoScrollMinSize = new Size(minimumScreenWidth, minimumScreenHeight);
                }

                // Left and Top are set to 0, the primary screen's origin, even when the form was
                // placed on the owner's screen.
                if (Width > primaryScreen.WorkingArea.Width)
                {
                    Width = primaryScreen.WorkingArea.Width;
                    Left = 0;
                }

                if (Height > primaryScreen.WorkingArea.Height)
                {
                    Height = primaryScreen.WorkingArea.Height;
                    Top = 0;
                }
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Resets the scroll position, which can move once the scroll area is set above.
            HorizontalScroll.Value = HorizontalScroll.Minimum;
            VerticalScroll.Value = VerticalScroll.Minimum;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Unsubscribes so a reopened instance does not run FormLoad twice.
            Load -= new System.EventHandler(FormLoad);
            base.OnFormClosing(e);
        }

        protected virtual void Help()
        {
            // Uses the help file, navigator and keyword set up for this form in the designer.
            System.Windows.Forms.Help.ShowHelp(this, HelpProvider.HelpNamespace, HelpProvider.GetHelpNavigator(this), HelpProvider.GetHelpKeyword(this));
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "Teltetia.chm";
            this.helpProvider.Tag = "BasePage";
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.UseWindowsXPTheme = true;
            // 
            // BaseWindowView
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "BaseWindowView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
