/*
 * A user control that shows a heading and an italic description on a gradient background; both
 * texts can be read or replaced through the two properties.
 */
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
	public partial class InterrogatingNetworkPanel : UserControl
	{
	    public InterrogatingNetworkPanel()
	    {
            InitializeComponent();            
	    }

        /// <summary>
        /// Reads and writes the bold heading label's text.
        /// </summary>
        public string HeadingLabel
        {
            get
            {
                return headingLabel.Text;
            }
            set
            {
                headingLabel.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes the italic description label's text.
        /// </summary>
        public string DescriptionLabel
        {
            get
            {
                return descriptionLabel.Text;
            }
            set
            {
                descriptionLabel.Text = value;
            }
        }
	}
}
