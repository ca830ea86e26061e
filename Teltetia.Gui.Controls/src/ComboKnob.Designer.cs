using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D ;
using System.Drawing.Text;


namespace Teltetia.Gui.Controls
{
    public partial class ComboKnob
	{
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ComboKnob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ComboKnob";
            this.Size = new System.Drawing.Size(56, 78);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
