using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A radio button hosted in a tool strip. Each hosted button sits in its own container, so the
    /// buttons of one tool strip are grouped here: checking one clears the others on the same strip.
    /// </summary>
    public class ToolStripRadioButton : ToolStripControlHost
    {
        public event EventHandler CheckedChanged;

        public ToolStripRadioButton()
            : base(new RadioButton())
        {
            RadioButton.AutoCheck = false;
            RadioButton.BackColor = System.Drawing.Color.Transparent;
            RadioButton.Click += OnRadioButtonClick;
            RadioButton.CheckedChanged += OnRadioButtonCheckedChanged;
        }

        public RadioButton RadioButton
        {
            get { return (RadioButton)Control; }
        }

        public bool Checked
        {
            get { return RadioButton.Checked; }
            set
            {
                RadioButton.Checked = value;
                if (value)
                {
                    ClearOtherButtons();
                }
            }
        }

        private void OnRadioButtonClick(object sender, EventArgs e)
        {
            if (!RadioButton.Checked)
            {
                Checked = true;
            }
        }

        private void ClearOtherButtons()
        {
            if (Owner == null)
            {
                return;
            }
            foreach (ToolStripItem item in Owner.Items)
            {
                ToolStripRadioButton other = item as ToolStripRadioButton;
                if (other != null && other != this && other.Checked)
                {
                    other.Checked = false;
                }
            }
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }
    }
}
