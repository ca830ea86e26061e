using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Properties;

namespace Teltetia.Gui.Splash
{
    /// <summary>
    /// Borderless start-up screen showing the splash image and a line of progress text while
    /// Program initialises the services.
    /// </summary>
    public class SplashForm : Form
    {
        private Label infoLabel;

        public SplashForm()
        {
            InitializeComponent();
            Icon = Resources.teltetia32;
        }

        /// <summary>
        /// Shows the progress text; must be called on the thread that created the form.
        /// </summary>
        public void ShowInfo(string text)
        {
            infoLabel.Text = text;
            infoLabel.Refresh();
        }

        private void InitializeComponent()
        {
            Image splashImage = Resources.SplashScreen;
            this.infoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.BackColor = System.Drawing.Color.Transparent;
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(splashImage.Width, 20);
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SplashForm
            // 
            this.BackgroundImage = splashImage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = splashImage.Size;
            this.Controls.Add(this.infoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Teltetia";
            this.ResumeLayout(false);
        }
    }
}
