/*
 * Shows a one-byte ID as one or two rotary switch pictures together with a hexadecimal spinner,
 * and keeps the two in step. The HexId setter and the spinner handler both store the byte and call
 * RecalcArrows. RecalcArrows draws each nibble's arrow, rotated by 22.5 degrees per step, onto the
 * switch image. A click on the picture is turned into an angle, the angle into a nibble, and the
 * nibble is merged into HexId. ValueChanged is raised only for clicks and spinner edits.
 * _blockHexEvents stops the spinner's echo whenever the code itself sets the spinner's value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Teltetia.Gui.Controls.Properties;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class HexIdControl : UserControl
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Double-switch or single-switch indicator.
        /// </summary>
        private bool _isSingleSwitch;

        /// <summary>
        /// The stored ID. In single-switch mode only the low nibble is used, and the spinner limits
        /// it to 0-15.
        /// </summary>
        private byte _hexId;
        /// <summary>
        /// Set while code writes the spinner, so OnHexSpinnerValueChanged does not treat that write
        /// as a user edit.
        /// </summary>
        private bool _blockHexEvents;
        private Bitmap imageHexSwitchImage = null; //Either single switch image or double switch image
        private Bitmap arrow = null;
        private Bitmap msbArrow = null;
        private Bitmap lsbArrow = null;
        /// <summary>
        /// Drawing surfaces over the switch image and the two arrow bitmaps. RecalcArrows creates
        /// them on each call, and they are kept as fields so the Disposed handler can release any
        /// that are left.
        /// </summary>
        private Graphics g = null;
        private Graphics msbg = null;
        private Graphics lsbg = null;

        /// <summary>
        /// Contains the background picture box.
        /// </summary>
        private PictureBox _picBox = null;

        /// <summary>
        /// The hex label shown to the left of the spinner.
        /// </summary>
        private Label _hexLabel;

        private HexNumericUpDown _hexSpinner;
        private IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HexIdControl()
        {
            // Order matters: InitializeComponent creates the child controls, Localize gives
            // _picBox its background image, and LayoutControl sizes _picBox from that image, so
            // LayoutControl must come last of the three.
            InitializeComponent();
            Localize();
            LayoutControl();
            _blockHexEvents = false;
            HexId = 0;
            IsSingleSwitch = false;

            // The handlers are attached after the first HexId and IsSingleSwitch assignments, so
            // setting up the control raises no ValueChanged.
            _picBox.MouseClick += OnPicBoxMouseClick;
            _hexSpinner.ValueChanged += OnHexSpinnerValueChanged;
            Disposed += HexIdControl_Disposed;
        }

        /// <summary>
        /// Handle the disposal of the control.
        /// </summary>
        private void HexIdControl_Disposed(object sender, EventArgs e)
        {
            if (imageHexSwitchImage != null)
            {
                imageHexSwitchImage.Dispose();
                imageHexSwitchImage = null;
            }

            if (arrow != null)
            {
                arrow.Dispose();
                arrow = null;
            }

            if (g != null)
            {
                g.Dispose();
                g = null;
            }

            if (msbArrow != null)
            {
                msbArrow.Dispose();
                msbArrow = null;
            }

            if (lsbArrow != null)
            {
                lsbArrow.Dispose();
                lsbArrow = null;
            }

            if (lsbg != null)
            {
                lsbg.Dispose();
                lsbg = null;
            }

            if (msbg != null)
            {
                msbg.Dispose();
                msbg = null;
            }

            if (_picBox != null)
            {
                _picBox.Dispose();
                _picBox = null;
            }
        }

        /// <summary>
        /// Localize the resources for this control.
        /// </summary>
        private void Localize()
        {
            _hexLabel.Text = Teltetia.Resource.Resources.IdHexId;
            _msbLabel.Text = Teltetia.Resource.Resources.IdMsb;
            _lsbLabel.Text = Teltetia.Resource.Resources.IdLsb;
            _picBox.BackgroundImage = Teltetia.Gui.Controls.Properties.Resources.ImageHexSwitches;
        }

        /// <summary>
        /// Lay out the picture box containing the switches.
        /// Other layout of subcontrols is embedded in the .Desginer file.
        /// </summary>
        private void LayoutControl()
        {
            // The picture box takes the image's size, and the labels are then centred over the
            // left and right halves. Each label's centre is its half's midpoint, moved inward by 2
            // pixels.
            _picBox.Size = _picBox.BackgroundImage.Size;

            //  Center the text above each switch
            int switchWidth = _picBox.Width / 2;
            _msbLabel.Left = _picBox.Left + switchWidth / 2 - _msbLabel.Width / 2 + 2;
            _lsbLabel.Left = _picBox.Right - switchWidth / 2 - _lsbLabel.Width / 2 - 2;

            //  Add space between switch and spinner (kinda gross)
            _hexSpinner.Top = _picBox.Bottom + 8;
            _hexLabel.Top = _hexSpinner.Top;
        }

        /// <summary>
        /// Draw the arrows in the at the positions of the switches.
        /// </summary>
        private void RecalcArrows()
        {
            if (imageHexSwitchImage != null)
            {
                imageHexSwitchImage.Dispose();
                imageHexSwitchImage = null;
            }

            // Each call starts again from the resource image for the current mode, so arrows from
            // the previous value are not carried over.
            if (!_isSingleSwitch)
            {
                imageHexSwitchImage = Teltetia.Gui.Controls.Properties.Resources.ImageHexSwitches;
            }
            else
            {
                imageHexSwitchImage = Teltetia.Gui.Controls.Properties.Resources.ImageHexSwitch;
            }

            if (arrow != null)
            {
                arrow.Dispose();
                arrow = null;
            }

            arrow = Teltetia.Gui.Controls.Properties.Resources.ImageHexArrow;
            // White pixels in the arrow become transparent, so only the arrow shape covers the
            // switch picture.
            arrow.MakeTransparent(Color.White);

            if (g != null)
            {
                g.Dispose();
                g = null;
            }

            g = Graphics.FromImage(imageHexSwitchImage);

            //  Arrow for least significant bit is always calculated (it's used for single switch)
            double angle;
            if (!_isSingleSwitch)
            {
                //  Each step of the nibble corresponds to a 22.5 degree angle
                double angle1 = ((byte)((HexId >> 4) & 0x0f)) * 22.5;
                if (msbArrow != null)
                {
                    msbArrow.Dispose();
                    msbArrow = null;
                }

                msbArrow = new Bitmap(arrow.Width, arrow.Height);
                if (msbg != null)
                {
                    msbg.Dispose();
                    msbg = null;
                }

                msbg = Graphics.FromImage(msbArrow);
                Matrix m = new Matrix();
                // The rotation is about the arrow's centre, so the arrow turns in place inside a
                // bitmap of the same size.
                m.RotateAt((float)angle1, new PointF(arrow.Width / 2f, arrow.Height / 2f));
                msbg.Transform = m;
                msbg.DrawImageUnscaled(arrow, 0, 0);
                msbg.Dispose();

                //  The left center arrow goes at 28,28
                g.DrawImageUnscaled(msbArrow, 28, 28);
                msbArrow.Dispose();
                msbg.Dispose();
            }

            angle = ((byte)(HexId & 0x0f)) * 22.5;

            if (lsbArrow != null)
            {
                lsbArrow.Dispose();
                lsbArrow = null;
            }

            lsbArrow = new Bitmap(arrow.Width, arrow.Height);
            if (lsbg != null)
            {
                lsbg.Dispose();
                lsbg = null;
            }

            lsbg = Graphics.FromImage(lsbArrow);
            Matrix m1 = new Matrix();
            m1.RotateAt((float)angle, new PointF(arrow.Width / 2f, arrow.Height / 2f));
            lsbg.Transform = m1;
            lsbg.DrawImageUnscaled(arrow, 0, 0);
            lsbg.Dispose();

            //  The right center arrow goes at 119,28
            g.DrawImageUnscaled(lsbArrow, 119, 28);

            g.Dispose();
            // The composed image replaces the picture box background, so the new arrows show on
            // the next paint.
            _picBox.BackgroundImage = imageHexSwitchImage;
            arrow.Dispose();
            lsbArrow.Dispose();
            lsbg.Dispose();
        }

        /// <summary>
        /// Process a click on the Hex panel
        /// </summary>
        private void ProcessHexSwitchMouseClick(int rx, int ry)
        {
            // In single-switch mode, clicks on the left part of the picture are ignored, because
            // only the right switch is shown.
            if (rx < 90 && IsSingleSwitch)
            {
                return;
            }

            uint quadrant = 0;
            int qx = rx;
            int qy = ry;
            bool isWideSwitch = true;

            //  Possibly shift to the narrow (LSB) switch
            if (rx > 90)
            {
                qx -= 90;
                isWideSwitch = false;
            }

            //  quadrant is:
            //  2 1
            //  3 4
            if (qx > 46)
            {
                if (qy < 46)
                {
                    quadrant = 1;
                }
                else
                {
                    quadrant = 4;
                }
            }
            else
            {
                if (qy < 46)
                {
                    quadrant = 2;
                }
                else
                {
                    quadrant = 3;
                }
            }

            double a;
            double b;
            double c;
            // b and c are the horizontal and vertical distances from (46,46). c is measured
            // upward, so the angle grows counter-clockwise from the rightward direction.
            switch (quadrant)
            {
                case 1:
                    b = Convert.ToDouble(qx - 46);
                    c = Convert.ToDouble(46 - qy);

                    break;
                case 2:
                    b = Convert.ToDouble(46 - qx);
                    c = Convert.ToDouble(46 - qy);
                    break;
                case 3:
                    b = Convert.ToDouble(46 - qx);
                    c = Convert.ToDouble(qy - 46);
                    break;
                case 4:
                    b = Convert.ToDouble(qx - 46);
                    c = Convert.ToDouble(qy - 46);
                    break;
                default:
                    return;
            }

            a = Math.Sqrt(b * b + c * c);

            // Only clicks in the ring between radius 23 and radius 41 around the centre count.
            // Clicks outside it change nothing.
            if ((a < 23) || (a > 41))
            {
                return;
            }

            double degrees;
            switch (quadrant)
            {
                case 1:
                    // Each quadrant maps asin(c/a) onto 0-360 degrees. Example: rx=120, ry=20
                    // becomes qx=30 in quadrant 2 with b=16, c=26 and a≈30.5, which gives about
                    // 121.6 degrees.
                    degrees = ((180.0 / Math.PI) * Math.Asin((c / a)));
                    break;
                case 2:
                    degrees = (180.0 - (180.0 / Math.PI) * Math.Asin((c / a)));
                    break;
                case 3:
                    degrees = (180.0 / Math.PI) * Math.Asin((c / a)) + 180;
                    break;
                case 4:
                    degrees = 360 - (180.0 / Math.PI) * Math.Asin((c / a));
                    break;
                default:
                    return;
            }

            //  Arc of the pie.
            double s = 11.25;

            //  Q function - cute
            byte q = 8;

            //  Found flag
            bool bn = false;

            //  The value of the switch.
            byte A = 0;

            //  Till we get our answer
            while (!bn)
            {
                if (degrees < s)
                {
                    A = q;
                    bn = true;
                    break;
                }
                else
                {
                    if (q > 0)
                    {
                        q--;
                    }
                    else
                    {
                        q = 0xf;
                    }

                    if (q == 8)
                    {
                        if (degrees >= (360.0 - (s)) && degrees <= 360.0)
                        {
                            A = 8;
                            bn = true;
                            break;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                s += 22.5;
            }

            //  Do the incrementing
            if (isWideSwitch)
            {
                // The new nibble replaces the high nibble and keeps the low one. Example: 0x3A
                // with A=5 becomes 0x5A.
                byte bb = HexId;
                bb &= 0x0f;
                bb |= (A <<= 4);
                HexId = bb;
                OnValueChanged();
            }
            else
            {
                // The new nibble replaces the low nibble and keeps the high one. Example: 0x3A
                // with A=3 becomes 0x33.
                byte bb = HexId;
                bb &= 0xf0;
                bb |= A;
                HexId = bb;
                OnValueChanged();
            }
        }

        /// <summary>
        /// The Hex Id setter.
        /// It can be any width, for LSB-only id's, the range is 0-15.
        /// </summary>
        public byte HexId
        {
            get
            {
                return _hexId;
            }
            set
            {
                _hexId = value;
                // Writing the spinner raises its ValueChanged event. The block stops that event
                // from being raised again as a user edit. In single-switch mode, a value above 15
                // exceeds the spinner Maximum, and NumericUpDown throws.
                _blockHexEvents = true;
                _hexSpinner.Value = _hexId;
                RecalcArrows();
                _blockHexEvents = false;
            }
        }

        /// <summary>
        /// Is this ID a single switch?
        /// </summary>
        public bool IsSingleSwitch
        {
            get
            {
                return _isSingleSwitch;
            }
            set
            {
                _isSingleSwitch = value;
                _blockHexEvents = true;
                if (_isSingleSwitch)
                {
                    _hexSpinner.Maximum = 15;
                }
                else
                {
                    _hexSpinner.Maximum = 255;
                }

                HexId = (byte)(_hexSpinner.Value);
                _blockHexEvents = false;
            }
        }

        /// <summary>
        /// Fires when the Hex spinner is changed.
        /// </summary>
        private void OnHexSpinnerValueChanged(object sender, EventArgs e)
        {
            if (_blockHexEvents)
            {
                return;
            }

            // The field is written directly and not through HexId, so the value is not written
            // back into the spinner.
            _hexId = (byte)_hexSpinner.Value;
            RecalcArrows();
            OnValueChanged();
        }

        /// <summary>
        /// Fires when the switch panel is clicked.
        /// </summary>
        private void OnPicBoxMouseClick(object sender, MouseEventArgs e)
        {
            ProcessHexSwitchMouseClick(e.X, e.Y);
        }

        /// <summary>
        /// Fires when the value changed.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                // Raised only by switch clicks and spinner edits. Code that sets HexId or
                // IsSingleSwitch raises nothing.
                ValueChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container. The bitmaps and drawing surfaces are released by
            // HexIdControl_Disposed, which runs on Disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private Label _msbLabel;
        private Label _lsbLabel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _hexLabel = new System.Windows.Forms.Label();
            _hexSpinner = new HexNumericUpDown();
            _picBox = new System.Windows.Forms.PictureBox();
            _msbLabel = new System.Windows.Forms.Label();
            _lsbLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(_hexSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _hexLabel
            // 
            this._hexLabel.AutoSize = true;
            this._hexLabel.Location = new System.Drawing.Point(10, 136);
            this._hexLabel.Name = "_hexLabel";
            this._hexLabel.Size = new System.Drawing.Size(35, 13);
            this._hexLabel.TabIndex = 2;
            this._hexLabel.Text = "IdHex";
            // 
            // _hexSpinner
            // 
            this._hexSpinner.Digits = ((ushort)(2));
            this._hexSpinner.Hexadecimal = true;
            this._hexSpinner.Location = new System.Drawing.Point(70, 132);
            this._hexSpinner.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this._hexSpinner.Name = "_hexSpinner";
            this._hexSpinner.Size = new System.Drawing.Size(60, 20);
            this._hexSpinner.TabIndex = 4;
            // 
            // _picBox
            // 
            this._picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._picBox.Location = new System.Drawing.Point(10, 24);
            this._picBox.Name = "_picBox";
            this._picBox.Size = new System.Drawing.Size(160, 100);
            this._picBox.TabIndex = 0;
            this._picBox.TabStop = false;
            // 
            // _msbLabel
            // 
            this._msbLabel.AutoSize = true;
            this._msbLabel.Location = new System.Drawing.Point(29, 6);
            this._msbLabel.Name = "_msbLabel";
            this._msbLabel.Size = new System.Drawing.Size(39, 13);
            this._msbLabel.TabIndex = 6;
            this._msbLabel.Text = "IdMSB";
            // 
            // _lsbLabel
            // 
            this._lsbLabel.AutoSize = true;
            this._lsbLabel.Location = new System.Drawing.Point(123, 6);
            this._lsbLabel.Name = "_lsbLabel";
            this._lsbLabel.Size = new System.Drawing.Size(36, 13);
            this._lsbLabel.TabIndex = 7;
            this._lsbLabel.Text = "IdLSB";
            // 
            // HexIdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lsbLabel);
            this.Controls.Add(this._msbLabel);
            this.Controls.Add(this._hexSpinner);
            this.Controls.Add(this._hexLabel);
            this.Controls.Add(this._picBox);
            this.Name = "HexIdControl";
            this.Size = new System.Drawing.Size(188, 158);
            ((System.ComponentModel.ISupportInitialize)(this._hexSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
