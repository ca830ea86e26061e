/*
 * Scrolls a gradient panel's child controls in fixed 16-pixel steps, using buttons on whichever
 * edges have content outside the client area. CheckResize runs on every layout and after every
 * step. It hides any child that crosses an edge and sets the four OverFlow properties from both
 * those hits and the net scroll offsets. Each property creates its button on first need, adds it
 * to Controls and wires its Click handler; after that it only toggles visibility. A click shifts
 * every non-button child by ButtonWidth, updates the offset count and rechecks.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Base
{
    public class GradientPanelSlider : GradientPanel
    {
        /// <summary>
        /// Both the scroll step and the button thickness; the right and bottom buttons sit 21
        /// pixels in from the far edge, which is this width plus the 5-pixel margin used on the
        /// left and top.
        /// </summary>
        private const int ButtonWidth = 16;
        /// <summary>
        /// Net horizontal and vertical shift of the children in pixels, positive after moving them
        /// right or down.
        /// </summary>
        private int leftRightCount = 0;
        private int upDownCount = 0;

        private bool _OverFlowLeft = false;
        private bool _OverFlowRight = false;
        private bool _OverFlowTop = false;
        private bool _OverFlowBottom = false;

        private OverFlowButton btnLeft = null;
        private OverFlowButton btnRight = null;
        private OverFlowButton btnTop = null;
        private OverFlowButton btnBottom = null;

        public bool OverFlowLeft
        {
            get { return _OverFlowLeft; }
            set
            {
                // The button is created only the first time overflow is reported; its top and
                // height are a third of the panel height, so in a 90-pixel panel it spans pixels
                // 30 to 60.
                if (btnLeft == null & value)
                {
                    btnLeft = new OverFlowButton();

                    btnLeft.Left = 5;
                    btnLeft.Width = ButtonWidth;

                    btnLeft.Top = this.Height / 3;
                    btnLeft.Height = this.Height / 3;
                    btnLeft.Anchor = AnchorStyles.Left;
                    Controls.Add(btnLeft);
                    btnLeft.Visible = true;

                    btnLeft.Click +=new EventHandler(btnLeft_Click);
                }

                if (btnLeft != null)
                {
                    btnLeft.Visible = value;
                }
                _OverFlowLeft = value;
            }
        }

        void btnLeft_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            // OverFlowButton children are skipped so the scroll buttons stay fixed while the
            // content moves right by one step.
            foreach (Control c in this.Controls)
            {
                if (!(c is OverFlowButton))
                {
                    c.Left += ButtonWidth;
                }
            }
            // After one left click leftRightCount is 16, which keeps the right button shown in
            // CheckResize so the user can step back.
            leftRightCount += ButtonWidth;
            this.ResumeLayout();
            CheckResize();
        }

        public bool OverFlowRight
        {
            get { return _OverFlowRight; }
            set
            {
                if (btnRight == null & value)
                {
                    btnRight = new OverFlowButton();

                    btnRight.Left = this.Width - (21);
                    btnRight.Width = ButtonWidth;

                    btnRight.Top = (this.Height / 3);
                    btnRight.Height = this.Height / 3;
                    btnRight.Anchor = AnchorStyles.Right;
                    Controls.Add(btnRight);
                    btnRight.Visible = true;

                    btnRight.Click +=new EventHandler(btnRight_Click);
                }

                if (btnRight != null)
                {
                    btnRight.Visible = value;
                }
                _OverFlowRight = value;
            }
        }

        void btnRight_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            foreach (Control c in this.Controls)
            {
                if (!(c is OverFlowButton))
                {
                    c.Left -= ButtonWidth;
                }
            }
            // Moving content left makes the count negative, which keeps the left button available.
            leftRightCount -= ButtonWidth;
            this.ResumeLayout();
            CheckResize();
        }      

        public bool OverFlowTop
        {
            get { return _OverFlowTop; }
            set
            {
                if (btnTop == null & value)
                {
                    btnTop = new OverFlowButton();

                    btnTop.Top = 5;
                    btnTop.Height = ButtonWidth;

                    btnTop.Left = this.Width / 3;
                    btnTop.Width = this.Width / 3;
                    btnTop.Anchor = AnchorStyles.Top;
                    Controls.Add(btnTop);
                    btnTop.Visible = true;

                    btnTop.Click +=new EventHandler(btnTop_Click);
                }

                if (btnTop != null)
                {
                    btnTop.Visible = value;
                }
                _OverFlowTop = value;
            }
        }

        void btnTop_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            foreach (Control c in this.Controls)
            {
                if (!(c is OverFlowButton))
                {
                    c.Top += ButtonWidth;
                }
            }
            upDownCount += ButtonWidth;
            this.ResumeLayout();
            CheckResize();
        }

        public bool OverFlowBottom
        {
            get { return _OverFlowBottom; }
            set
            {
                if (btnBottom == null & value)
                {
                    btnBottom = new OverFlowButton();

                    btnBottom.Left = this.Width / 3;
                    btnBottom.Width = this.Width / 3;

                    btnBottom.Height = ButtonWidth;
                    btnBottom.Top = (this.Height - 21);
                    btnBottom.Anchor = AnchorStyles.Bottom;
                    Controls.Add(btnBottom);
                    btnBottom.Click +=new EventHandler(btnBottom_Click);
                    btnBottom.Visible = true;
                }

                if (btnBottom != null)
                {
                    btnBottom.Visible = value;
                }
                _OverFlowBottom = value;
            }
        }

        void btnBottom_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            foreach (Control c in this.Controls)
            {
                if (!(c is OverFlowButton))
                {
                    c.Top -= ButtonWidth;
                }
            }
            upDownCount -= ButtonWidth;
            this.ResumeLayout();
            CheckResize();
        }

        public GradientPanelSlider() : base()
        {
            this.Layout += new LayoutEventHandler(GradientPanelSlider_Layout);
        }

        private void GradientPanelSlider_Layout(object sender, LayoutEventArgs e)
        {
            CheckResize();
        }       

        /// <summary>
        /// These locals shadow the properties of the same names and collect this pass's edge hits;
        /// the properties are assigned only after the loop.
        /// </summary>
        private void CheckResize()
        {
            bool OverFlowBottom = false;
            bool OverFlowTop = false;
            bool OverFlowLeft = false;
            bool OverFlowRight = false;

            this.SuspendLayout();

            foreach (Control c in this.Controls)
            {
                // Every control, including the scroll buttons, is made visible first; the buttons'
                // final visibility is then set by the OverFlow property setters below.
                c.Visible = true;
                if (!(c is OverFlowButton))
                {
                    // A child crossing any edge, even partly, is hidden, and one child can flag
                    // several edges.
                    if (c.Top < 0)
                    {
                        c.Visible = false;
                        OverFlowTop = true;
                    }

                    if (c.Left < 0)
                    {
                        c.Visible = false;
                        OverFlowLeft = true;
                    }

                    if (c.Bottom > this.ClientRectangle.Height)
                    {
                        c.Visible = false;
                        OverFlowBottom = true;
                    }

                    if (c.Right > this.ClientRectangle.Width)
                    {
                        c.Visible = false;
                        OverFlowRight = true;
                    }
                }
            }

            // Overflow on an edge is also reported while the net offset is nonzero in the matching
            // direction; a leftRightCount of -32 keeps the left button visible even if no child
            // crosses the left edge.
            this.OverFlowLeft = OverFlowLeft | (leftRightCount < 0);
            this.OverFlowRight = OverFlowRight | (leftRightCount > 0);

            this.OverFlowTop = OverFlowTop | (upDownCount < 0);
            this.OverFlowBottom = OverFlowBottom | (upDownCount > 0);
            this.ResumeLayout();
            this.Refresh();
        }
    }

    /// <summary>
    /// Plain Button subclass whose type lets the slider tell its scroll buttons apart from content.
    /// </summary>
    public class OverFlowButton : Button
    {
        public OverFlowButton() : base()
        {            
           
        }        
    }
}
