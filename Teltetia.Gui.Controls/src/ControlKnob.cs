/*
 * Draws a rotary knob inside a tick scale and a segmented LED ring, and maps the knob's position
 * to a value by piecewise linear interpolation over a list of scale values. The position is held
 * as a fraction, 0 at StartAngle and 1 at FinishAngle, and a parallel list of evenly spaced angles
 * ties each value list entry to a large tick. A snapped copy of the fraction, rounded to small or
 * large tick divisions, is what painting and Value use unless SnapMode is None. Mouse drags turn
 * the fraction by the angle the cursor sweeps around the centre, while arrow keys and the wheel
 * step Value to the next tick through the division-number helpers. Position changes from
 * Percentage, Value and the input handlers go through AnglePerc, which refreshes the snapped copy
 * and repaints; user-driven changes raise ControlKnobValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Rotary knob control with a scale and an LED surround.
    /// </summary>
    public class ControlKnob : System.Windows.Forms.UserControl
    {
        #region variables

        /// <summary>
        /// The pen and brush fields below are recreated on each paint from the colour and width
        /// fields, and are disposed at the end of that paint.
        /// </summary>
        private Pen _markPen;
        private Pen _scaleBorderPen;
        private Color _scaleBorderColor;
        private Color _markColor;
        private SolidBrush _backgndBrush;
        private SolidBrush _scaleStringBrush;
        private LinearGradientBrush _blueBackBrush;
        private Font _scaleStringFont;
        
        /// <summary>
        /// Gradient stops for the two halves of the LED ring. Part1 covers StartAngle to the middle
        /// of the sweep and Part2 the middle to FinishAngle; the lit blends fill the whole ring,
        /// and the unlit blends repaint the stretch past the current angle.
        /// </summary>
        private System.Drawing.Drawing2D.ColorBlend _litLEDColourBlendPart1;
        private System.Drawing.Drawing2D.ColorBlend _litLEDColourBlendPart2;
        private System.Drawing.Drawing2D.ColorBlend _unlitLEDColourBlendPart1;
        private System.Drawing.Drawing2D.ColorBlend _unlitLEDColourBlendPart2;


        /// <summary>
        /// _arcDivAngle is the width in degrees of each separator wedge between LED segments;
        /// _arcDivSpace is the spacing between separators, set in DrawLED to one small division
        /// divided by LEDPerScaleDiv, 5 degrees with the defaults.
        /// </summary>
        private float _arcDivAngle;
        private float _arcDivSpace;
        /// <summary>
        /// Knob diameter in pixels, kept at twice KnobRadius by that property's setter.
        /// </summary>
        private int _knobWidth;
        private int _knobHeight;
        private int _knobRadius;
        private double _markerRadiusOffset;
        private float _markWidth;
        private bool _ScaleDrawInnerCircle;
        private bool _ScaleDrawOuterCircle;
        private float _scaleBorderWidth;
        private double _ledCircleOffset;
        private double _ledCircleWidth;
        private float _scaleWidth;
        /// <summary>
        /// Recomputed by UpdateValues before each paint as KnobRadius plus ScaleOffset, 45 with the
        /// defaults; _scaleSmallTickRadius and _scaleOuterRadius below add the tick length and
        /// ScaleWidth to the same base, giving 52 and 65.
        /// </summary>
        private float _scaleInnerRadius;
        private float _scaleOffset;
        private int _scaleStringShiftX;
        private int _scaleStringShiftY;
        private int _scaleStringOffset;
        private double _LEDWidth;
        private float _scaleSmallTickLength;
        private float _scaleSmallTickRadius;
        private float _scaleOuterRadius;
        private float _scaleBoldTickWidth;
        /// <summary>
        /// When null, DrawKnob paints a plain black disc of the knob's size; otherwise this bitmap
        /// is drawn centred in its place.
        /// </summary>
        private Bitmap _knobImage;
        /// <summary>
        /// Keeps the last argument given to the Value setter; the Value getter recomputes the value
        /// from the position instead of reading this.
        /// </summary>
        private double _value;
        
        private double _LargeDivisionCount;
        /// <summary>
        /// Snapped position in degrees, recomputed by UpdateValues from _SnapAnglePerc and used for
        /// painting whenever SnapMode is not None.
        /// </summary>
        private double _SnapAngleDeg;
        private double _startAngle;
        private double _finishAngle;
        /// <summary>
        /// Raw knob position as a fraction of the sweep, 0 at StartAngle and 1 at FinishAngle.
        /// _angleRad below holds the same position as an absolute angle in radians,
        /// counterclockwise from the positive x axis; the AnglePerc setter keeps the two in step.
        /// </summary>
        private double _anglePerc;
        private double _angleRad;
        /// <summary>
        /// Small and large tick spacing measured in large divisions: with 1/3 and 1 there are three
        /// small divisions per large one.
        /// </summary>
        private double _frequencySmallTicks;
        private double _largetickfreq;
        /// <summary>
        /// LED segments per small division, 3 by default; DrawLED divides one small division's
        /// angle by this to space the separators.
        /// </summary>
        private double _ledPerScaleDiv;
         
        /// <summary>
        /// Snapped counterpart of _anglePerc, produced by SnapToFrequency each time AnglePerc is
        /// set; Percentage, Value and painting use it unless SnapMode is None.
        /// </summary>
        private float _SnapAnglePerc;
        /// <summary>
        /// Distance from the centre within which a mouse press starts a drag; the constructor sets
        /// it to the outer edge of the LED ring, 110 pixels with the defaults.
        /// </summary>
        private int _knobFocusRadius;
        /// <summary>
        /// Cursor angle in degrees at the previous mouse event; each move turns the knob by the
        /// difference from it and then replaces it.
        /// </summary>
        private double _origAngle;
        /// <summary>
        /// True from a press inside KnobFocusRadius until the next mouse release; mouse moves turn
        /// the knob only while it is set.
        /// </summary>
        private bool _moveEnable;
        private SnapModes _snapMode;
        private SmoothingMode _lineSmoothing;
        private ScaleType _scaleMode;
        /// <summary>
        /// _valueList holds the scale values at the large ticks and is searched as ascending;
        /// _angleList holds the matching angles in degrees. Both need the same count, since the
        /// lookups find a position in one list and index the other with it.
        /// </summary>
        private List<double> _valueList;
        private List<double> _angleList;

        /// <summary>
        /// Signature of ControlKnobValueChanged: the control, where the change came from, and the
        /// new value.
        /// </summary>
        public delegate void ControlKnobValueChangedHandler(Object obj, EventSource src, double value);

        /// <summary>
        /// Raised with EventSource.User after mouse drags, arrow keys and wheel steps; setting
        /// Value or Percentage from code does not raise it.
        /// </summary>
        public event ControlKnobValueChangedHandler ControlKnobValueChanged;
        #endregion
        #region Constructor

        public ControlKnob()
        {
            // Every position change repaints the whole control through Refresh, so double
            // buffering keeps the knob from flickering while it is dragged.
            DoubleBuffered = true;

            // sets defaults and initalizes all the variables

             MarkColor = Color.DarkGoldenrod;
            MarkWidth = 2;
            _scaleBorderColor = Color.Black;
            _scaleBorderWidth = 1;

            LineSmoothing = SmoothingMode.HighQuality;

            ScaleMode = ScaleType.PieceWise;

            // Default scale of seven values over six large divisions; each large division spans a
            // different amount of value (40, 15, 10, 5, 10 and 5).
            _valueList = new List<double>();
            _angleList = new List<double>();
            _valueList.Add(-80);
            _valueList.Add(-40);
            _valueList.Add(-25);
            _valueList.Add(-15);
            _valueList.Add(-10);
            _valueList.Add(0);
            _valueList.Add(5);


            // default values
            LargeDivisionCount = 10;
            // One third gives three small divisions per large division; the code casts the ratio
            // of the large to the small frequency to an integer, 3 here.
            FrequencySmallTicks = 0.3333333333333333;
            FrequencyLargeTick = 1;
            LEDPerScaleDiv = 3;
            // StartAngle 225 and FinishAngle -45 give AngleRange -270: a clockwise sweep from the
            // lower left over the top to the lower right, with angles counted counterclockwise
            // from the positive x axis.
            StartAngle = 225;
            FinishAngle = -45;
            
            // The angle list is built from the value list and the start and finish angles, and is
            // rebuilt whenever ValueList, StartAngle or FinishAngle changes.
            _angleList.Clear();
            for (int i = 0; i < _valueList.Count; i++)
            {
                // With the defaults this gives 225, 180, 135, 90, 45, 0 and -45, one angle per
                // value list entry and one large tick every 45 degrees.
                _angleList.Add(StartAngle - Math.Abs(AngleRange) / (_valueList.Count - 1) * i);
            }
            // Ties the number of large divisions to the value list, 6 here, replacing the 10 set
            // above; DrawScale, DrawLED and SnapToFrequency count divisions from it.
            LargeDivisionCount = _valueList.Count - 1;
            KnobRadius = 40;
            MarkerRadiusOffset = 20;
            ScaleOffset = 5;
            ScaleSmallTickLength = 7;
            ScaleWidth = 20;
            ArcDivAngle = 0.6f;
            LEDCircleWidth = 15;
            LEDCircleOffset = 30;
            // The scale radii have to exist before the next line derives KnobFocusRadius from
            // _scaleOuterRadius: 65 + 30 + 15 = 110.
            UpdateValues();
            KnobFocusRadius = (int)(_scaleOuterRadius + LEDCircleOffset + LEDCircleWidth);
            _scaleStringShiftX = -6;
            _scaleStringShiftY = -3;
            _scaleStringOffset = 15;
            _scaleBoldTickWidth = 2;
            // Set while _snapMode still holds its default None, so the setter takes its plain
            // branch and leaves the position alone.
            SnapMode = SnapModes.ToSmallTicks;
            ScaleDrawInnerCircle = true;
            ScaleDrawOuterCircle = true;

            // Position 0 of each blend sits at the middle of the sweep and 1 at the end of the
            // ring, so part 1 fades from yellow to green toward StartAngle and part 2 from yellow
            // to red toward FinishAngle.
            _litLEDColourBlendPart1 = new ColorBlend(4);
            _litLEDColourBlendPart1.Colors = new Color[] {Color.Yellow, Color.Gold, Color.LimeGreen, Color.ForestGreen};
            _litLEDColourBlendPart1.Positions = new float[] {0.0F, 0.2F, 0.5F, 1.0F};

            _litLEDColourBlendPart2 = new ColorBlend(4);
            _litLEDColourBlendPart2.Colors = new Color[] { Color.Yellow, Color.Gold, Color.Crimson, Color.Red };
            _litLEDColourBlendPart2.Positions = new float[] { 0.0F, 0.3F, 0.7F, 1.0F};

            _unlitLEDColourBlendPart1 = new ColorBlend(4);
            _unlitLEDColourBlendPart1.Colors = new Color[] { Color.DarkGoldenrod, Color.DarkGoldenrod, Color.DarkOliveGreen, Color.DarkGreen };
            _unlitLEDColourBlendPart1.Positions = _litLEDColourBlendPart1.Positions;

            _unlitLEDColourBlendPart2 = new ColorBlend(4);
            _unlitLEDColourBlendPart2.Colors = new Color[] { Color.DarkGoldenrod, Color.DarkGoldenrod, Color.DarkRed, Color.Maroon };
            _unlitLEDColourBlendPart2.Positions = _litLEDColourBlendPart2.Positions;

            this.Focus();

            // starts rotation when control is clicked
            this.MouseDown +=
                new MouseEventHandler(this.ControlKnobMouseDown);
            // stops rotation when control is released
            this.MouseUp +=
                new MouseEventHandler(this.ControlKnobMouseUp);
            // rotates the control while the mouse is held down
            this.MouseMove +=
            new MouseEventHandler(this.ControlKnobMouseMove);
            
            // Starts at StartAngle; going through AnglePerc also fills in _angleRad and
            // _SnapAnglePerc, which painting and Value read.
            Percentage = 0;
        }

        #endregion

        #region Properties
 
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public SmoothingMode LineSmoothing
        {
            get { return _lineSmoothing; }
            set { _lineSmoothing = value;
            this.Invalidate();
            }
        }

        /// <summary>
        /// Sets list containing values that line up to the scale
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<double> ValueList
        {
            get { return _valueList; }
            // Assigning a new list rebuilds the angle list, but changing the returned list in
            // place does not. Keep LargeDivisionCount at the new count minus one, because
            // DrawScale indexes this list with positions up to LargeDivisionCount.
            set { _valueList = value; RebuildAngleList(); }
        }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public ScaleType ScaleMode
        {
            get { return _scaleMode; }
            set 
            {   _scaleMode = value;                      
            }
        }
        /// <summary>
        /// Stores the width without repainting; like most appearance setters here, it shows at the
        /// next paint.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float ScaleBoldTickWidth
        {
            get { return _scaleBoldTickWidth; }
            set { _scaleBoldTickWidth = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public SolidBrush ScaleStringBrush
        {
            // OnPaint replaces this field with a new white brush at the start of every paint.
            get { return _scaleStringBrush; }
            set 
            {   _scaleStringBrush = value;                      
            }
        }

        /// <summary>
        /// Font of scale strings.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public Font ScaleStringFont
        {
            // OnPaint replaces this field with a regular-style copy of the control's Font at the
            // start of every paint.
            get { return _scaleStringFont; }
            set 
            {   _scaleStringFont = value;                      
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public int ScaleStringShiftX
        {
            // Added to the label anchor in DrawScale before the anchor is moved ScaleStringOffset
            // pixels further out along the tick's angle; DrawString puts the text's top-left
            // corner at the result.
            get { return _scaleStringShiftX; }
            set { _scaleStringShiftX = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public int ScaleStringShiftY
        {
            get { return _scaleStringShiftY; }
            set { _scaleStringShiftY = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public int ScaleStringOffset
        {
            get { return _scaleStringOffset; }
            set { _scaleStringOffset = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
		public float ScaleBorderWidth
		{
			get { return _scaleBorderWidth; }
			set { _scaleBorderWidth = value; }
		}
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
		public Color ScaleBorderColor
		{
			get { return _scaleBorderColor; }
			set { _scaleBorderColor = value; }
		}

        /// <summary>
        /// Sets width of pointer
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float MarkWidth
        {
            get { return _markWidth; }
            set { _markWidth = value; }
        }

        /// <summary>
        /// Modes: 
        /// *None:No snap to, can go to any value. 
        /// *ToSmallTicks: Snaps to small ticks 
        /// *ToLargeTicks: Snaps to large ticks only (eg. 0db,10db, 20dB)
        /// 
        /// </summary>
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public SnapModes SnapMode
        {
            get { return _snapMode;
            }
            set
            {
                // snapping from large to small or visa versa
                if (_snapMode == SnapModes.ToLargeTicks || _snapMode == SnapModes.ToSmallTicks)
                {
                    _snapMode = value;
                    _anglePerc = _SnapAnglePerc;
                    // Same formula as the AnglePerc setter: fraction 0.5 gives 0.5 × -270 + 225 =
                    // 90 degrees.
                    _angleRad = _anglePerc * (AngleRange * Math.PI / 180) + StartAngle * Math.PI / 180;                 
                     }
                else
                {
                    _snapMode = value;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Sets the percentage of the _angleRad, from the percent you can determine what position the scale is at
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float Percentage
        {
            get
            {
                // Reports the fraction the knob is drawn at: the raw one without snapping,
                // otherwise the snapped one.
                if (SnapMode == SnapModes.None)
                    return (float)AnglePerc;                
                else                
                    return _SnapAnglePerc;
                
            }
            set
            {
                // Goes through AnglePerc, so the snapped fraction is recalculated and the control
                // repaints; values outside 0 to 1 are not clamped.
                AnglePerc = value;
            }
         }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public bool ScaleDrawOuterCircle
        {
            get { return _ScaleDrawOuterCircle; }
            set { _ScaleDrawOuterCircle = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public bool ScaleDrawInnerCircle
        {
            get { return _ScaleDrawInnerCircle; }
            set { _ScaleDrawInnerCircle = value; }
        }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public int KnobFocusRadius
        {
            get { return _knobFocusRadius; }
            set
            {
                _knobFocusRadius = value;
            }
        }

        /// <summary>
        /// Offset comparing to scaleinnerradius
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float ScaleOffset
        {
            // Gap in pixels between the knob's edge and the inner scale circle; UpdateValues adds
            // it to KnobRadius for all three scale radii.
            get { return _scaleOffset; }
            set
            {
                _scaleOffset = value;
            }
        }

        /// <summary>
        /// Length of small tick lengths
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float ScaleSmallTickLength
        {
            get { return _scaleSmallTickLength; }
            set
            {
                _scaleSmallTickLength = value;      
            }
        }

        /// <summary>
        /// Set offset of outerradius
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float ScaleWidth
        {
            get { return _scaleWidth; }
            set
            {
                _scaleWidth = value;
            }
        }
        /// <summary>
        /// offset of ledcircle 
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double LEDCircleOffset
        {
            get { return _ledCircleOffset; }
            set
            {
                // Gap in pixels between the outer scale circle and the inner edge of the LED ring;
                // KnobFocusRadius is derived from it once in the constructor.
                _ledCircleOffset = value;
            }
        }

        /// <summary>
        /// Set width of Ledcircle
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double LEDCircleWidth
        {
            get { return _ledCircleWidth; }
            set
            {
                _ledCircleWidth = value;
            }
        }
        /// <summary>
        /// Number of LED segments per small scale division
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double LEDPerScaleDiv
        {
            get { return _ledPerScaleDiv; }
            set
            {
                _ledPerScaleDiv = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double LEDWidth
        {
            get { return _LEDWidth; }
            set { _LEDWidth = value; }
        }

        /// <summary>
        /// Sets the angle of each arc in LED, Will not really mean anything unless largedivisioncount > 5. Dont make larger than 1 as gets weird.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public float ArcDivAngle
		{
			get { return _arcDivAngle; }
			set {
				// The separators are filled with this width centred on each separator angle, and
				// the unlit fills in DrawLED start half of it early.
				_arcDivAngle = value;
			}
		}

       
        /// <summary>
        /// Sets the angle at which the scale starts
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double StartAngle
		{
			get { return _startAngle; }
			set
			{                
                _startAngle = value;                
                RebuildAngleList();
			}
		}

        /// <summary>
        /// Determines biggest angle that can be swept to
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double FinishAngle
        {
            get { return _finishAngle; }
            set
            {                  
                _finishAngle = value;               
                RebuildAngleList();
            }
        }
        /// <summary>
        /// Gets the total AngleRange
        /// </summary>
        private double AngleRange
        {        get { return FinishAngle-StartAngle;}}

        /// <summary>
        /// Range is from 0 - 1, sets the position of knob
        /// </summary>
        private double AnglePerc
        {
            get            
            {
                return _anglePerc;
            }
            set
            {                
                // No range check here; the drag handler keeps the fraction within 0 to 1 itself.
                _anglePerc = value;

                // Fraction 0.5 with the defaults: 0.5 × -270 + 225 = 90 degrees, the top of the
                // dial, stored as π/2 radians.
                _angleRad = _anglePerc * (AngleRange * Math.PI / 180) + StartAngle * Math.PI / 180;
                // The snapped fraction is recalculated on every set, even with SnapMode None, so
                // it is already current if a snapping mode is chosen later.
                _SnapAnglePerc = SnapToFrequency(_anglePerc);                
                // Refresh repaints synchronously, so each drag step is drawn before the handler
                // continues.
                Refresh();
            }
        }


        /// <summary>
        ///  Sets the radius of the center knob, also sets height and width of knob
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public int KnobRadius
		{
			get { return _knobRadius; }
			set
			{
				_knobRadius = value;
				// Only the diameter fields follow at once; the scale radii built on KnobRadius are
				// recomputed by UpdateValues at the next paint.
				_knobHeight = _knobWidth = _knobRadius * 2;
			}
		}
		
        /// <summary>
        /// Radius of marker from center of circle., set a offset.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double MarkerRadiusOffset
        {
            get { return _markerRadiusOffset; }
            set { _markerRadiusOffset = value; }
        }
        /// <summary>
        /// Sets the colour of pointer
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public Color MarkColor
        {
            get { return _markColor; }
            set
            {
                _markColor = value;
            }
        }

        /// <summary>
        /// Sets number of lines on large scale, and in turn number of numbers on scale. 
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double LargeDivisionCount
        {
            get { return _LargeDivisionCount; }
            set { _LargeDivisionCount = value; }
        }

        /// <summary>
        /// Returns the first value of the value list
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double Minimum
        {
            get
            {
                // A null list reports 0, the default of double.
                if (_valueList != null)
                {

                    return _valueList[0];
                }
                else
                    return new double();

            }
        }
        /// <summary>
        /// Returns the last value of the value list
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double Maximum
        {
            get
            {
                if (_valueList != null)
                {
                
                    return _valueList[(_valueList.Count-1)];
                    
                }
                else
                    return new double();
                
            }
        }

        /// <summary>
        /// Sets frequency of small ticks, if fsmallticks < 1, only every 1/fsmallticks will have line and label
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double FrequencySmallTicks
        {
            get { return _frequencySmallTicks; }
            set { _frequencySmallTicks = value; }
        }
        /// <summary>
        /// eg  divisionCount=15.2, small tick freq = 0.2, therefore large tick freq, should be 5 because .2 * 5 = 1
        /// must match up with small tick freq
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public double FrequencyLargeTick
        {
            // The code casts the ratio FrequencyLargeTick / FrequencySmallTicks to an integer to
            // get small divisions per large tick, so a ratio that is not whole is truncated.
            get { return _largetickfreq; }
            set { _largetickfreq = value; }
        }
        /// <summary>
        /// Value property, not to be confused with _value. Uses a list containing pieces to determine Value, can also be used to 
        /// Set value of knob if snapmode is set to none. If snapmode is not set to none will display what the invisible value is
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Value
        {
            get
            {
                double angle;
                if (SnapMode == SnapModes.None)
                {
                    // Fraction to degrees; 0.5 gives 90 with the defaults.
                    angle = _anglePerc * AngleRange + StartAngle;

                    int i;
                    // Finds the segment whose interval (next angle, this angle] holds the angle.
                    // The list runs downward from StartAngle, so the search walks toward
                    // FinishAngle; when nothing matches, i ends at the last index.
                    for (i = 0; i < _angleList.Count - 1; i++)
                    {
                        if (angle <= _angleList[i] && angle > _angleList[i + 1])
                            break;
                    }
                    // Angle span of one segment, -45 with the defaults; it equals the list's step
                    // of -|AngleRange| / (count - 1) when AngleRange is negative.
                    double diff = AngleRange / (_valueList.Count - 1);


                    double value;
                    // The last index is reached only when no interval matched, for instance at
                    // exactly FinishAngle, fraction 1 or -45 degrees, and then the last value is
                    // returned, 5 with the defaults.
                    if (i != _valueList.Count - 1)
                    {
                        // Linear interpolation within the segment. diff is negative with a
                        // clockwise sweep, as is angle minus the segment start, so the
                        // fraction comes out positive. At 112.5 degrees: (112.5 - 135) / -45 =
                        // 0.5, so -25 + 0.5 * 10 = -20.
                        value = (angle - _angleList[i]) / diff * (_valueList[i + 1] - _valueList[i]) + _valueList[i];
                    }
                    else
                        value = _valueList[_valueList.Count - 1];
                    
                    return value; 
                }
                else
                {

                    // Same lookup on the snapped fraction, which is a whole number of small
                    // divisions, so the reported value is the value at a tick position.
                    angle = _SnapAnglePerc * AngleRange + StartAngle;
                    int i;
                    for (i = 0; i < _angleList.Count - 1; i++)
                    {
                        if (angle <= _angleList[i] && angle > _angleList[i + 1])
                            break;
                    }
                    double diff = AngleRange / (_valueList.Count - 1);


                    double value;
                    if (i != _valueList.Count - 1)
                    {
                        value = (angle - _angleList[i]) / diff * (_valueList[i + 1] - _valueList[i]) + _valueList[i];
                    }
                    else
                        value = _valueList[_valueList.Count - 1];

                    return value; 

                }




            }
            set
            {               
                _value = value;
                // The fraction comes from the value's division number rounded to the nearest small
                // division, so even with SnapMode None the knob lands on a small tick: -20 is
                // division 7.5, rounded to the even 8, fraction 8/18, about -18.33.
                AnglePerc = CalculateAnglePercentage(_value);
                
            }
        }

        #endregion

        #region Functions
         
        /// <summary>
        /// Rebuilds the angle list from the value list and the start and finish angles
        /// </summary>
        private void RebuildAngleList()
        {
            // Nothing is rebuilt while either list is null, for instance after ValueList was set
            // to null.
            if (_valueList == null || _angleList == null)
                return;
            _angleList.Clear();
            for (int i = 0; i < _valueList.Count; i++)
            {
                // The angles step down from StartAngle by |AngleRange| / (count - 1) whatever the
                // sign of AngleRange, so the list never ascends, and the segment searches rely on
                // that order. A list with a single entry makes the step a division by zero.
                _angleList.Add(StartAngle - Math.Abs(AngleRange) / (_valueList.Count - 1) * i);
            }
        }

        /// <summary>
        /// Recalculates the snap angle and the scale radii
        /// </summary>
        private void UpdateValues()
        {
            // Snapped fraction to degrees for painting; this has to run after _SnapAnglePerc
            // changes and before drawing, which OnPaint does first.
            _SnapAngleDeg = _SnapAnglePerc* AngleRange + StartAngle;           
            
            // Radii nest outward from the knob: inner scale circle, small tick tips, then the
            // outer scale circle where the large ticks end; DrawLED builds the LED ring further
            // out from _scaleOuterRadius.
            _scaleInnerRadius = KnobRadius + _scaleOffset;
            _scaleSmallTickRadius = KnobRadius + _scaleOffset + _scaleSmallTickLength;
            _scaleOuterRadius =KnobRadius  +_scaleOffset + _scaleWidth;
        }

        #endregion
        //##############################################################################################################################################################################//

        #region MainFunctions

        /// <summary>
        /// Main drawing function, Control knob contains knob label, scale, knob, and led surround
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = LineSmoothing;

            // Both are replaced on every paint, so the value text uses a regular-style copy of the
            // control's Font in white, whatever was assigned through ScaleStringFont or
            // ScaleStringBrush.
            _scaleStringFont = new Font(Font, FontStyle.Regular);
            _scaleStringBrush = new SolidBrush(Color.White);
            

            // The radii and the snapped angle in degrees must be current before any drawing method
            // reads them.
            UpdateValues();
            double currentangle;
            // switches between snapping and non snapping to set current position of knob
            if (SnapMode == SnapModes.None)
            {
                currentangle = ConvertToDegrees(_angleRad);
            }
            else
            {
                currentangle = _SnapAngleDeg;
            }

            _backgndBrush = new SolidBrush(BackColor);
            _markPen = new Pen(_markColor, _markWidth);
            _scaleBorderPen = new Pen(_scaleBorderColor, _scaleBorderWidth);
            PointF center = new PointF();


            // Integer division puts the centre on whole pixels; CalculateAngle and KnobClicked
            // compute the same centre from the client size, so drawing and mouse input agree.
            center.X = this.ClientRectangle.Width / 2;
            center.Y = this.ClientRectangle.Height / 2;

            
            // Order matters: the LED ring is painted first and its inside cleared with the
            // background, the scale then draws its ticks and fills its inner circle, and the knob
            // is painted last, on top.
            DrawLED(e.Graphics, currentangle, center);
            DrawScale(e.Graphics, center);
            DrawKnob(e.Graphics, currentangle, center);

            // Right-aligns the value in five characters with two decimals: 5 gives " 5.00" and
            // -18.333 gives "-18.33". It is measured with Font and drawn with the same-size
            // regular copy, centred on the knob.
            string value = string.Format("{0, 5:f2}", Value);
            SizeF sizef = g.MeasureString(value, Font);
            e.Graphics.DrawString((value), _scaleStringFont, _scaleStringBrush, center.X - (int)sizef.Width / 2, center.Y - (int)sizef.Height / 2);

            _backgndBrush.Dispose();
            _markPen.Dispose();
            _scaleBorderPen.Dispose();
            _scaleStringBrush.Dispose();
        }

        /// <summary>
        /// Draws the knob, mark, and jewel
        /// </summary>
		private void DrawKnob(Graphics g, double currentangle, PointF centre)
		{
            PointF outerPoint = new PointF();
            PointF markOffsetPoint = new PointF();

         
            // draws knob surround, main logo
            if (_knobImage == null)
            {
                // Without a bitmap the knob is a black disc of diameter 2 × KnobRadius, 80 pixels
                // by default.
                RectangleF ElbowRect = new RectangleF(centre.X - _knobWidth / 2, centre.Y - (_knobHeight / 2), _knobWidth, _knobHeight);
                g.FillEllipse(Brushes.Black, ElbowRect);
            }
            else
            {
                // The bitmap is centred by its own size, which need not match KnobRadius.
                g.DrawImage(_knobImage, new PointF(centre.X - _knobImage.Width / 2, centre.Y - _knobImage.Height / 2));
            }

            // calculates values for knob indicator
            markOffsetPoint.X = (int)(MarkerRadiusOffset * Math.Cos(ConvertToRadians(currentangle)));
            // The pointer runs along currentangle from MarkerRadiusOffset (20) out to KnobRadius
            // (40). The sine is subtracted from the centre's Y because screen Y grows downward, so
            // at 90 degrees the line runs from 20 to 40 pixels straight above the centre.
            markOffsetPoint.Y = (int)(MarkerRadiusOffset * Math.Sin(ConvertToRadians(currentangle)));
            outerPoint.X = (int)(KnobRadius * Math.Cos(ConvertToRadians(currentangle)) + centre.X);
            outerPoint.Y = (int)(centre.Y - KnobRadius * Math.Sin(ConvertToRadians(currentangle)));

            // draws knob indicator
            g.DrawLine(_markPen,
            (centre.X + markOffsetPoint.X),
            (centre.Y - markOffsetPoint.Y),
            outerPoint.X,
            outerPoint.Y);
        }


        /// <summary>
        /// Paints the LED ring between _scaleOuterRadius + LEDCircleOffset and that plus
        /// LEDCircleWidth, 95 to 110 pixels by default. Both halves are filled lit, the stretch
        /// from the current angle to FinishAngle is then painted unlit, thin separator wedges split
        /// the ring into segments, and the inside is cleared before the border lines and arcs are
        /// drawn.
        /// </summary>
        private void DrawLED(Graphics g,double currentangle, PointF centre)
        {
            // Angle of one small division: -270 / 6 × 1/3 = -15 degrees with the defaults.
            float tickDivAngle = (float)(AngleRange / LargeDivisionCount * FrequencySmallTicks);
            // innerradius and outerradius hold diameters, 190 and 220 by default; the rectangles
            // and CalculatePoint calls below halve them.
            float innerradius = (float)(2 * (_scaleOuterRadius + LEDCircleOffset));
            float outerradius = (float)(2 * (_scaleOuterRadius + LEDCircleOffset + LEDCircleWidth));

            Rectangle innerrect = new Rectangle(
                (int)(centre.X - innerradius / 2),
                (int)(centre.Y - innerradius / 2),
                (int)innerradius,
                (int)innerradius);

            Rectangle outerradiusrect = new Rectangle(
                (int)(centre.X - outerradius / 2),
                (int)(centre.Y - outerradius / 2),
                (int)outerradius,
                (int)outerradius);

            // End points of the two radial border lines at StartAngle and FinishAngle, from the
            // inner to the outer edge of the ring.
            PointF innerpointstart = CalculatePoint(innerradius / 2, StartAngle, centre);
            PointF outerpointstart = CalculatePoint(outerradius / 2, StartAngle, centre);

            PointF innerpointfinish = CalculatePoint(innerradius / 2, FinishAngle, centre);
            PointF outerpointfinish = CalculatePoint(outerradius / 2, FinishAngle, centre);

            // Half the sweep, 135 degrees by default; each lit half of the ring is filled with
            // this sweep.
            float ledangle = (float)(-AngleRange) / 2;
            
            // Height of the gradient rectangles: the outer diameter × (1 + cos(180 - |AngleRange|
            // / 2)) / 2, which reaches down to the level where the sweep ends on the outer circle.
            // By default 220 × (1 + cos 45°) / 2 ≈ 187.8 pixels, so xlength is about 0.854.
            double xlengthperc = (0.5) * (outerradius* (1 + Math.Cos(ConvertToRadians(180 - Math.Sqrt((AngleRange * AngleRange)) / 2))));
            double xlength = xlengthperc / outerradius;
            // Left and right halves of the outer square, cut to that height; their corners give
            // the gradient axes, from the top centre to the lower-left corner for part 1 and to
            // the lower-right corner for part 2.
            Rectangle ColourFourthRect = new Rectangle(
               (int)(centre.X - outerradius / 2),
               (int)(centre.Y - outerradius / 2),
               (int)(outerradius / 2),
               (int)(xlength * outerradius));

            Rectangle ColourThirdRect = new Rectangle(
               (int)(centre.X),
               (int)(centre.Y - outerradius / 2),
               (int)(outerradius / 2),
               (int)(xlength * outerradius));

            Point topLeft = new Point(
                ColourFourthRect.Left,
                ColourFourthRect.Bottom
            );
            Point topRight = new Point(
                ColourFourthRect.Right,
                ColourFourthRect.Top
            );
            Point bottomLeft = new Point(
                ColourThirdRect.Left,
                ColourThirdRect.Top
            );
            Point bottomRight = new Point(
                ColourThirdRect.Right,
                ColourThirdRect.Bottom
            );
            

            // The brushes below read these by index: 1 (top centre) to 0 for part 1, and 2 (top
            // centre) to 3 for part 2.
            Point[] rotatedRect = new Point[] { topLeft, topRight, bottomLeft, bottomRight };

            Matrix m = new Matrix();

            // Rotates the gradient axes so that the top-centre point moves to the middle of the
            // sweep: 90 minus the middle angle, where the middle is FinishAngle + |AngleRange| /
            // 2. The defaults put the middle at 90 degrees, so the rotation is 0.
            float YRotateAngle = (float)( 90 - (Math.Sqrt((AngleRange * AngleRange)) / 2 + FinishAngle));
            m.RotateAt(YRotateAngle, centre);//set rotation angle and axis

            m.TransformPoints(rotatedRect);//points after rotation

            

            // Both halves are filled fully lit first; the unlit fills below cover the part of the
            // ring past the current angle.
            LinearGradientBrush BrushLitPart1 = new LinearGradientBrush(rotatedRect[1], rotatedRect[0], Color.Gold, Color.DarkGreen);
            BrushLitPart1.InterpolationColors = _litLEDColourBlendPart1;
            LinearGradientBrush BrushLitPart2 = new LinearGradientBrush(rotatedRect[2], rotatedRect[3], Color.Gold, Color.Crimson);
            BrushLitPart2.InterpolationColors = _litLEDColourBlendPart2;

            // GDI+ angles run clockwise from the positive x axis. Part 1 starts at 360 - 225 =
            // 135, the lower left, and its 135-degree sweep ends at the top (270); part 2 starts
            // at 360 + 45 - 135 = 270 and ends at 405, the lower right.
            g.FillPie(BrushLitPart1, outerradiusrect, (float)(360 - StartAngle), ledangle);
            g.FillPie(BrushLitPart2, outerradiusrect, (float)(360 - FinishAngle - ledangle), ledangle);

            LinearGradientBrush BrushUnlitPart1 = new LinearGradientBrush(rotatedRect[1], rotatedRect[0], Color.DarkGoldenrod, Color.DarkGreen);
            LinearGradientBrush BrushUnlitPart2 = new LinearGradientBrush(rotatedRect[2], rotatedRect[3], Color.DarkGoldenrod, Color.Maroon);

            BrushUnlitPart1.InterpolationColors = _unlitLEDColourBlendPart1;
            BrushUnlitPart2.InterpolationColors = _unlitLEDColourBlendPart2;

            _blueBackBrush = new LinearGradientBrush(outerradiusrect, Color.DarkSlateBlue, Color.MidnightBlue, LinearGradientMode.Vertical);

            // Spacing between separators: one small division split LEDPerScaleDiv ways and made
            // positive for the clockwise GDI+ direction, -(-15 / 3) = 5 degrees by default.
            _arcDivSpace = -(float)(tickDivAngle / LEDPerScaleDiv);       
           float ledStartAngle;
            int i = 0;
            // 90 - YRotateAngle is the middle of the sweep in the control's own angles. A current
            // angle above it lies in part 1, so part 1 is unlit from the current angle to the
            // middle and all of part 2 is unlit; otherwise only part 2, from the current angle to
            // FinishAngle, is unlit.
            if (currentangle > 90 - YRotateAngle)
            {
                // Each unlit fill starts half a separator width early. At a current angle of 135,
                // part 1 is unlit from 224.7 to 269.7 and part 2 from 269.7 to 404.7.
                g.FillPie(BrushUnlitPart1, outerradiusrect, (float)(360 - currentangle) - ArcDivAngle / 2, (float)(currentangle - 90 + YRotateAngle));
                g.FillPie(BrushUnlitPart2, outerradiusrect, 270 + YRotateAngle - ArcDivAngle / 2, (float)(90 - YRotateAngle - FinishAngle));
            }
            else
            {
                g.FillPie(BrushUnlitPart2, outerradiusrect, (float)(360 - currentangle) - ArcDivAngle / 2, (float)((currentangle - FinishAngle)));
            }
            

            // Number of LED segments: 6 / (1/3) × 3 = 54 by default.
            int numberofarcspresent = (int)(LargeDivisionCount / FrequencySmallTicks *  LEDPerScaleDiv);
            // Separators are wedges ArcDivAngle wide, centred every _arcDivSpace degrees from one
            // step past StartAngle; by default at 140, 145, up to 405, where the last one lies on
            // FinishAngle.
            ledStartAngle = (float)(360 - StartAngle + _arcDivSpace);
            float tickanglestart = 0; 
            i = 0;
            for (; i < numberofarcspresent; i++)
            {
                tickanglestart = ledStartAngle + (_arcDivSpace)* i;
                g.FillPie(_blueBackBrush, outerradiusrect, tickanglestart - ArcDivAngle / 2, ArcDivAngle);
            }

            // Clears everything inside the ring's inner edge so only the ring remains; the scale
            // is drawn over this area afterwards.
            g.FillPie(_backgndBrush, innerrect, (float)(360 - StartAngle), (float)360);

            g.DrawLine( _scaleBorderPen, innerpointstart, outerpointstart);
            g.DrawLine(_scaleBorderPen, innerpointfinish, outerpointfinish);
            
            // draws big arc
            g.DrawArc(_scaleBorderPen,
                innerrect,
                (float)(360 - StartAngle),
                (float)(StartAngle - FinishAngle)
                );

            g.DrawArc(_scaleBorderPen,
               outerradiusrect,
               (float)(360 - StartAngle),
               (float)(StartAngle - FinishAngle)
               );

            _blueBackBrush.Dispose();
        }

        /// <summary>
        /// Draws the tick scale and its labels. Every tick is a line from the centre; the
        /// background fill of the inner scale circle afterwards leaves only the part between
        /// _scaleInnerRadius and the tick's tip.
        /// </summary>
        private void DrawScale(Graphics g, PointF centre)
        {
            float outerPointX, outerPointY;
            
              // Ticks are counted in small divisions, 6 / (1/3) = 18 by default, giving 19 tick
              // positions from StartAngle to FinishAngle in steps of -15 degrees.
              int tickcount = (int)(LargeDivisionCount / FrequencySmallTicks);
              double currentangle = 0;
              Pen BoldPen = new Pen(_scaleBorderColor, _scaleBoldTickWidth);
              for (int i = 0; i <= tickcount; i++)
              {
                  currentangle = StartAngle + AngleRange / (tickcount) * i;

                  // A tick is large when its index is a multiple of the small ticks per large
                  // tick, 3 by default, so ticks 0, 3, up to 18 are large and carry labels.
                  if (i % (FrequencyLargeTick / FrequencySmallTicks) == 0)
                  {
                      outerPointX = (float)(_scaleOuterRadius * Math.Cos(ConvertToRadians(currentangle)) + centre.X);
                      outerPointY = (float)(centre.Y - _scaleOuterRadius * Math.Sin(ConvertToRadians(currentangle)));

                      // Index of the large division for the label: tick 9 gives 9 / 18 × 6 = 3, so
                      // the label reads -15. The value is truncated to a whole number before it is
                      // printed.
                      double currentscalevalue = (double)i / (double)tickcount * LargeDivisionCount;
                      currentscalevalue = (int)_valueList[(int)currentscalevalue];
                      PointF stringboundary = new PointF(outerPointX + ScaleStringShiftX, outerPointY + ScaleStringShiftY);
                      // The label anchor is the tick tip shifted by ScaleStringShiftX and
                      // ScaleStringShiftY, then moved ScaleStringOffset pixels further out along
                      // the tick's angle.
                      PointF stringshiftpoints = CalculatePoint(ScaleStringOffset, currentangle, stringboundary);

                      g.DrawString(currentscalevalue.ToString(), Font,
                                   Brushes.Black, stringshiftpoints);

                      // Large ticks use the bold pen whenever a snapping mode is on and small
                      // ticks only in ToSmallTicks, so the bold lines mark the positions the knob
                      // can stop at.
                      if (SnapMode == SnapModes.ToLargeTicks || SnapMode == SnapModes.ToSmallTicks)
                      {
                          g.DrawLine(
                              BoldPen,
                              centre.X,
                              centre.Y,
                              outerPointX,
                              outerPointY);
                      }
                      else
                      {
                          g.DrawLine(
                             _scaleBorderPen,
                             centre.X,
                             centre.Y,
                             outerPointX,
                              outerPointY);
                      }
                  }
                  else
                  {
                      // Small ticks end at _scaleSmallTickRadius, short of the outer scale circle.
                      outerPointX = (int)(_scaleSmallTickRadius * Math.Cos(ConvertToRadians(currentangle)) + centre.X);
                      outerPointY = (int)(centre.Y - _scaleSmallTickRadius * Math.Sin(ConvertToRadians(currentangle)));
                      if (SnapMode == SnapModes.ToSmallTicks)
                      {
                          
                              g.DrawLine(
                                  BoldPen,
                                  centre.X,
                                  centre.Y,
                                  outerPointX,
                                  outerPointY);
                          }
                      else
                      {
                          g.DrawLine(
                              _scaleBorderPen,
                              centre.X,
                              centre.Y,
                              outerPointX,
                              outerPointY);
                      }
                  }
              }
              int OuterDiameter = (int)(2 * _scaleOuterRadius);
              int InnerDiameter = (int)(2 * _scaleInnerRadius);
              Rectangle innerRectInner = new Rectangle((int)(centre.X - _scaleInnerRadius), (int)(centre.Y - _scaleInnerRadius), InnerDiameter, InnerDiameter);
              Rectangle innerRectOuter = new Rectangle((int)(centre.X - _scaleOuterRadius), (int)(centre.Y - _scaleOuterRadius), OuterDiameter, OuterDiameter);
              
              // Covers the inner part of every tick line drawn from the centre; the knob is
              // painted over the middle afterwards.
              g.FillEllipse(_backgndBrush, innerRectInner);

              if (ScaleDrawOuterCircle)
              {
                   g.DrawArc(_scaleBorderPen,
                      innerRectOuter,
                      (float)(360 - StartAngle),
                      (float)(StartAngle - FinishAngle)
                      );

              }

              if (ScaleDrawInnerCircle)
              {
                  g.DrawArc(_scaleBorderPen,
                     innerRectInner,
                     (float)(360 - StartAngle),
                     (float)(StartAngle - FinishAngle)
                     );
              }
        }


        /// <summary>
        /// Snap to small and large tick functions
        /// </summary>
        private float SnapToFrequency(double Perc)
        {
            float retval;
            
            // Rounds a fraction to a whole small division, or for ToLargeTicks to a multiple of
            // the small divisions per large tick, and converts it back to a fraction through the
            // scale value. Fraction 0.45 gives 8.1, rounded to 8 (fraction 8/18); with
            // ToLargeTicks, 8 / 3 ≈ 2.67 rounds to 3, giving division 9 and fraction 0.5.
            int rounddifference = (int)(FrequencyLargeTick / FrequencySmallTicks);
            

            int smalldiv = (int)(Math.Sqrt(_LargeDivisionCount * _LargeDivisionCount) / FrequencySmallTicks);
            
           
           double perccalc = Perc * smalldiv;
            // decimal.Round rounds halves to even, so 7.5 becomes 8 and 8.5 also becomes 8.
            perccalc = (float)(double)decimal.Round((decimal)(perccalc));

            // checks to whether to snap knob to largetick or small ticks
            if (SnapMode == SnapModes.ToLargeTicks)
            {
                perccalc= Math.Round((float)perccalc / rounddifference) * rounddifference;
            }
            

            // Division 8 of 18 maps to the value -18.33 and back to division 8;
            // CalculateAnglePercentage rounds again, so the result stays on a whole division.
            float snappedValue = (float)CalculatePiecewiseValue(perccalc / smalldiv);
            retval = (float)(CalculateAnglePercentage(snappedValue));
             

            return retval;

        }
        #endregion

   //##############################################################################################################################################################################//

        #region calculationfunctions

       
        /// <summary>
        /// returns angle based on coordinates of mouse click,
        /// tests whether mouse click was within range of circle and then determines angle accordingly 
        /// </summary>
        private double CalculateAngle(float x, float y)
        {
            // Returns the cursor's angle around the centre in degrees from 0 to 360,
            // counterclockwise from the positive x axis with screen Y flipped, matching the angles
            // used for drawing. Each quadrant gets its own arctangent: directly above the centre
            // is 90, left 180, below 270 and right 0.
            PointF centre = new PointF();
            double angle=0;
            centre.X = this.ClientRectangle.Width / 2;
            centre.Y = this.ClientRectangle.Height / 2;

            if (x >= centre.X && y <= centre.Y)
            {
                angle = Math.Atan((double)(centre.Y - y) / (double)(x - centre.X));
            }
            if (x < centre.X && y <= centre.Y)
            {
                angle = Math.PI - Math.Atan((double)(centre.Y - y) / ((double)(centre.X - x)));
            }
            if (x < centre.X && y > centre.Y)
            {
                angle = Math.PI + Math.Atan((double)(y - centre.Y) / (double)(centre.X - x));
            }
            if (x >= centre.X && y > centre.Y)
            {
                angle = 2 * Math.PI - Math.Atan((double)(y - centre.Y) / (double)(x - centre.X));
            }
            
            return ConvertToDegrees(angle);
        }
        private PointF CalculatePoint(double radius, double angle, PointF centre)
        {
            PointF retval = new PointF();


            // Polar to screen coordinates around centre: the angle is in degrees counterclockwise
            // from the positive x axis, and Y is subtracted because screen Y grows downward.
            retval.X = (float)(radius * Math.Cos(((angle * Math.PI) / 180)) + centre.X);
            retval.Y = (float)(centre.Y - radius * Math.Sin(((angle * Math.PI) / 180)));


            return retval;
        }

        /// <summary>
        /// returns true if the mouse was clicked in the knob area
        /// </summary>
		private bool KnobClicked(int posx, int posy)
		{
            PointF centre = new PointF();
            
            centre.X = this.ClientRectangle.Width / 2;
            centre.Y = this.ClientRectangle.Height / 2;

			// Hit test on a circle of KnobFocusRadius around the control centre, so by default a
			// press anywhere out to the outer edge of the LED ring, 110 pixels, counts.
			double xdist = (posx - centre.X) * (posx - centre.X);
			double ydist = (posy - centre.Y) * (posy - centre.Y);
			
			if (Math.Sqrt(xdist + ydist) <= KnobFocusRadius)
			{
				return true;
			}
			
			return false;
		}

        /// <summary>
        /// Function to convert from degrees to radians
        /// </summary>
        public double ConvertToRadians(double degrees)
        {
            return (degrees * Math.PI) / 180;
        }
        /// <summary>
        /// Function to convert from radians to degrees
        /// </summary>
        public double ConvertToDegrees(double rad)
        {
            return (rad * 180) / Math.PI;
        }

        #endregion

     //##############################################################################################################################################################################//
        #region valuecalculation

        
        private double CalculatePiecewiseValue(double anglePerc)
        {
            // Same lookup as the Value getter for any fraction: find the segment holding the angle
            // and interpolate between its two values. Fraction 0.5 lands exactly on 90 degrees and
            // returns -15.
            double angle = anglePerc * AngleRange + StartAngle;
            
            int i;
            for (i = 0; i < _angleList.Count - 1; i++)
            {
                if (angle <= _angleList[i] && angle > _angleList[i + 1])
                    break;
            }
            double diff = AngleRange / (_valueList.Count - 1);



            double value;
            if (i != _valueList.Count - 1)
            {
                value = (angle - _angleList[i]) / diff * (_valueList[i + 1] - _valueList[i]) + _valueList[i];
            }
            else
                value = _valueList[_valueList.Count - 1];
            return value;

        }

        /// <summary>
        /// Clamps a value to the range of the value list
        /// </summary>
        private double FormatValue(double value)
        {
            // Searches the list as ascending: a value between the first and last entries passes
            // through, others are clamped to the nearer end. NaN fails every comparison and falls
            // to the last branch, which returns the first entry.
            if (value <= _valueList[_valueList.Count - 1] && value >= _valueList[0])
            {
              
                return value;
            }
            else if (value < _valueList[0])
            {
               
                return _valueList[0];
            }
            else if (value > _valueList[_valueList.Count - 1])
            {
               
                return _valueList[_valueList.Count - 1];
            }
            else
            {
               
                return _valueList[0];
            }

        }

        private float NearestLargeTickPoint(float value)
        {
            // Truncates toward zero onto a multiple of FrequencyLargeTick: with 1, 2.7 gives 2 and
            // -2.7 gives -2.
            return (float)((int)(value / FrequencyLargeTick) * FrequencyLargeTick);
        }

        /// <summary>
        /// arrowdirection is either increase or decrease
        /// </summary>
        private double NearestSmallTickValue(double value, Direction direction)
        {
            // Small divisions over the whole scale, 18 by default, counted from the value list.
            int smalldiv = (int)((_valueList.Count-1) / FrequencySmallTicks);
            
            // gets index in valuelist on array
            

            double divNumber = CalculatePiecewiseDivNumber(value);
            // Rounding leaves a whole division, so the step moves exactly one small division from
            // the nearest tick: -15 is at division 9, so increasing gives division 10 (about
            // -13.33) and decreasing gives division 8 (about -18.33).
            divNumber = (float)(double)decimal.Round((decimal)(divNumber));
            if (divNumber % 1 == 0)
            {
                if (direction == Direction.Increasing)
                    divNumber++;
                else
                    divNumber--;
            }
            else
            {
                divNumber = (int)divNumber;
                if(direction == Direction.Increasing)
                    divNumber++;
            }
            
            // A division outside 0 to 18 gives a fraction outside 0 to 1; no segment then matches,
            // and CalculatePiecewiseValue returns the last value.
            double frequency = divNumber/ smalldiv;
            return CalculatePiecewiseValue(frequency);

           
        }
        
        /// <summary>
        /// returns the AnglePercentage based on the index position of value in ValueList. No rounding performed
        /// </summary>
        private double CalculateAnglePercentage(double value)
        {   
            // Divides the rounded division number by the total small divisions, 18 by default, so
            // the fraction is a whole number of small divisions: -30 is at division 3 + 10/15 × 3
            // = 5, fraction 5/18.
            int numArcsInSmallGroups = (int)(((_valueList.Count - 1) / FrequencySmallTicks));
            return (float)(double)decimal.Round((decimal)(CalculatePiecewiseDivNumber(value)))/ (double)(numArcsInSmallGroups);
            

        }
        /// <summary>
        /// When passing in value from Value List, eg. 0,5,10, etc, returns the index position of these values in the array
        /// </summary>
        private double CalculatePiecewiseDivNumber(double value)
        {
            // Small divisions per large division, 3 by default; each value list segment spans
            // exactly this many.
            int numdivPerLarge = (int)(FrequencyLargeTick / FrequencySmallTicks);
                
            int i;
            // Finds the segment with list[i] ≤ value < list[i + 1]; a value at or above the last
            // entry matches none and leaves i at the last index.
            for (i = 0; i < _angleList.Count-1; i++)
            {
                if (value < _valueList[i+1] && value >= _valueList[i])
                    break;
            }
            // calculates where the angle is supposed to be compared to the angleList;
            double total=0;
            // The last entry sits at division (count - 1) × 3, 18 by default. Otherwise the
            // division is the segment's start plus the value's share of that segment in small
            // divisions: -20 is halfway from -25 to -15, so 2 × 3 + 0.5 × 3 = 7.5.
            if (i == _valueList.Count - 1)
            {
                total = (_valueList.Count - 1) * numdivPerLarge;
            }
            else
                total = (i) * numdivPerLarge + ((value - _valueList[i]) / (_valueList[i+1] - _valueList[i])) * numdivPerLarge;
            
            
            
            return total;
        }
        
        #endregion

     //##############################################################################################################################################################################//


        /// <summary>
        /// arrowdirection is either increase or decrease
        /// </summary>
        private double NearestLargeValue(double value, Direction direction)
        {


            // numdivPerLarge is the number of small divisions per large tick, 3 with the defaults.
            int numdivPerLarge = (int)(FrequencyLargeTick / FrequencySmallTicks);

            double count = _valueList.Count - 1;
            int smalldiv = (int)(count / FrequencySmallTicks);

            double divNumber = CalculatePiecewiseDivNumber(value);
            // Rounds to the nearest whole small division, halves to even, before looking for the
            // next large tick.
            divNumber = (double)decimal.Round((decimal)(divNumber));

            // Moves to the next multiple of 3 strictly above or below the rounded division: -20
            // (division 7.5, rounded to 8) goes up to 9 (-15) or down to 6 (-25), and -15 at
            // division 9 goes up to 12 (-10) or down to 6 (-25).
            if (direction == Direction.Increasing)
            {
                if (divNumber % numdivPerLarge == 0)
                {
                    divNumber = (int)divNumber + numdivPerLarge;
                }
                else
                {
                    divNumber = (int)(divNumber / numdivPerLarge) * numdivPerLarge + numdivPerLarge;
                }
            }
            else
            {
                if (divNumber % numdivPerLarge == 0)
                {
                    divNumber = (int)divNumber - numdivPerLarge;
                }
                else
                {
                    divNumber = (int)(divNumber / numdivPerLarge) * numdivPerLarge;

                }
            }
            // Converts back through the fraction, division 9 of 18 being 0.5; as with small ticks,
            // a division outside 0 to 18 comes back as the last value.
            double freq = (int)divNumber / (double)smalldiv;
            return CalculatePiecewiseValue(freq);

        }

        #region events

        
        private void OnKnobValueChanged(Object obj, EventSource src, double value)
        {
            // The event carries this control and the current Value, read fresh from the position,
            // not the obj and value arguments.
            if (ControlKnobValueChanged != null)
                ControlKnobValueChanged(this, src, Value);
        }

        #endregion
        
        #region EventFunctions


        /// <summary>
        /// changes the pointer over the knob and rotates the knob while the mouse is held down
        /// </summary>
		private void ControlKnobMouseMove(object sender, MouseEventArgs e)
		{

			// The hand cursor shows over the hit area and throughout a drag, even after the cursor
			// leaves that area.
			if (KnobClicked(e.X, e.Y) == true || _moveEnable)
				this.Cursor = Cursors.Hand;
			else
				this.Cursor = Cursors.Arrow;

			// if mouse was clicked, and button is held down, rotate knob
            if (_moveEnable == true)
			{
				// Angles are taken around the control centre, so the knob turns by the angle the
				// cursor sweeps, wherever within the hit area the press started.
				double newAngle = CalculateAngle(e.X, e.Y);
				
				//calculates the angle the cursor has rotated by
				double diff = newAngle - _origAngle;

				// Wraps the step across the 0/360 seam: moving from 350 to 10 degrees gives a raw
				// difference of -340, which becomes 10 - (350 - 360) = 20.
				if (diff > 180)
					diff = newAngle - 360 - _origAngle;
				if (diff < -180)
					diff = newAngle - (_origAngle - 360);


				//calculates the new angle percentage based on the angle passed by CalculateAngle from the cursor
                double anglePerc = (ConvertToDegrees(_angleRad) - StartAngle + diff) / AngleRange;
			
				// just a clipping mechanism, so that the knob doesnt do weird things when you move the
				// mouse quickly

				if (AnglePerc > 0 && AnglePerc < 1)
				{
					// Away from the end stops the new fraction is applied, clamped to 0 or 1. The
					// step starts from _angleRad, the unsnapped position, so small drags add up
					// until snapping moves the drawn knob. From 90 degrees (0.5), a 15-degree
					// counterclockwise step gives (90 - 225 + 15) / -270 ≈ 0.444.
					if (anglePerc < 1 && anglePerc > 0)
					{
						AnglePerc = anglePerc;
						// Zeroing diff after each update keeps the end-stop checks below from
						// acting on this movement as well.
						diff = 0;
					}

					if (anglePerc >= 1)
					{
						AnglePerc = 1;
						diff = 0;
					}

					if (anglePerc <= 0)
					{
						AnglePerc = 0;
						diff = 0;
					}
				}

				// At an end stop the knob only leaves it when the cursor turns back toward the
				// range: with a clockwise sweep (AngleRange negative), fraction 1 at FinishAngle
				// needs a counterclockwise step (diff > 0), and fraction 0 at StartAngle needs a
				// clockwise one.
				if (AngleRange <= 0)
				{
					if (AnglePerc == 1 && diff > 0)
					{
						AnglePerc = anglePerc;
						diff = 0;
					}
					if (AnglePerc == 0 && diff < 0)
					{
						AnglePerc = anglePerc;
						diff = 0;
					}
				}
				else
				{
					if (AnglePerc == 1 && diff < 0)
					{
						AnglePerc = anglePerc;
						diff = 0;
					}
					if (AnglePerc == 0 && diff > 0)
					{
						AnglePerc = anglePerc;
						diff = 0;
					}
				}
				
				// The reference angle moves on every event, so each step is measured from the
				// previous event, not from the press.
				_origAngle = CalculateAngle(e.X, e.Y);

                // Raised on every move during a drag, including moves that leave the value
                // unchanged.
                OnKnobValueChanged(this, EventSource.User, Value); 
            }
		}
		
        /// <summary>
        /// eventfunction saves initial position of mouse and allows online the rotation of the knob on mouse click
		/// </summary>
		private void ControlKnobMouseDown(object sender, MouseEventArgs e)
		{

			// Records the starting angle; a press outside KnobFocusRadius leaves dragging off.
			_origAngle = CalculateAngle(e.X, e.Y);
			_moveEnable = KnobClicked(e.X, e.Y);
            // Focus is needed for arrow keys to reach OnKeyDown.
            this.Focus();

		}

        /// <summary>
        /// eventfunction, when mouse released stops the rotation and resets the pointer
        /// </summary>
		private void ControlKnobMouseUp(object sender, MouseEventArgs e)
		{
			_moveEnable = false;
			this.Cursor = Cursors.Arrow;
		}

        /// <summary>
        /// Handles arrow key input when a key is pressed
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Holding Shift steps by large ticks; otherwise the step follows SnapMode, and None
            // steps by small ticks, like ToSmallTicks.
            SnapModes Snap = SnapMode;

        	double value = Value;
        	if (e.Shift)
            {
                Snap = SnapModes.ToLargeTicks;
            }
            else
                Snap = SnapMode;

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right)
            {
                // No step at the last value. Each step rounds to the nearest division, moves one
                // tick, clamps to the list's range with FormatValue, and sets Value, which rounds
                // to a small division again and repaints.
                if (Value != ValueList[ValueList.Count - 1])
                {
                   
                    if (Snap == SnapModes.ToLargeTicks)
                    {
                        value = NearestLargeValue(value, Direction.Increasing);
                        value = FormatValue(value);
                        Value = value;
                   }
                    else
                    {
                        value = NearestSmallTickValue(value, Direction.Increasing);
                        value = FormatValue(value);
                        Value = value;
                   }

                    // Raised once per key press, after the new value is set.
                    OnKnobValueChanged(this, EventSource.User, Value); 
                }
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
            {
                // This guard is needed besides FormatValue: a step below division 0 maps to a
                // fraction below 0, which matches no segment and yields the last value, 5 by
                // default, which lies inside the range and passes the clamp.
                if (Value != ValueList[0])
                {
                    if (Snap == SnapModes.ToLargeTicks)
                    {
                       value = NearestLargeValue(value, Direction.Decreasing);
                       value = FormatValue(value);
                       Value = value;
                   }
                    else
                    {
                        value = NearestSmallTickValue(value, Direction.Decreasing);
                        value = FormatValue(value);
                        Value = value;
                   }

                    OnKnobValueChanged(this, EventSource.User, Value); 
                    
                }
            }
            
        }
        
        /// <summary>
        /// Handles mouse wheel input when Mousewheel event is performed
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            SnapModes Snap = SnapMode;
            
            double value = Value;
            // Only Shift on its own switches to large ticks here, since ModifierKeys must equal
            // Keys.Shift exactly; OnKeyDown also accepts Shift together with other modifiers.
            if (ModifierKeys == Keys.Shift)
            {
                
                Snap = SnapModes.ToLargeTicks;
               
            }
            else
                Snap = SnapMode;
           
            // sets direction of mouse wheel value changes
            Direction dir;
            // rolled up
            if (e.Delta / 120f > 0)
            {
                dir = Direction.Increasing;

            }
            // rolled down
            else
            {
                dir = Direction.Decreasing;
            
            
            }
            // A zero Delta does nothing. Each event moves one tick whatever its magnitude, so a
            // Delta of 240 still moves a single step.
            if (e.Delta != 0)
            {
                // Only decreasing at the first value is blocked, for the same reason as in
                // OnKeyDown; increasing past the last value comes back as the last value, so the
                // knob stays where it is.
                if (value != ValueList[0] || dir != Direction.Decreasing)
                {
                    if (Snap == SnapModes.ToLargeTicks)
                    {
                        value = NearestLargeValue(value, dir);
                        value = FormatValue(value);
                        Value = value;
                   }
                    else
                    {
                        value = NearestSmallTickValue(value, dir);
                        value = FormatValue(value);
                        Value = value;
                   }

                    OnKnobValueChanged(this, EventSource.User, Value); 
                    
                }
            }
        }
        /// <summary>
        /// Asks the dialog manager to pass arrow keys and characters to the control
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler sets the usual dialog code first; adding DLGC_WANTARROWS and
            // DLGC_WANTCHARS keeps the dialog manager from using the arrow keys for focus
            // navigation, so they reach OnKeyDown.
            base.WndProc(ref m);
            if (m.Msg == (int)WinMsg.WM_GETDLGCODE)
                m.Result = new IntPtr((int)DialogCodes.DLGC_WANTARROWS
                     | (int)DialogCodes.DLGC_WANTCHARS
                     | m.Result.ToInt32());

        }
        #endregion


        #region enums
        /// <summary>
        /// Step direction for NearestSmallTickValue and NearestLargeValue, chosen from the key
        /// pressed or the sign of the wheel delta.
        /// </summary>
        public enum Direction
        {
            Increasing,
            Decreasing,
        }
        
        /// <summary>
        /// Windows message numbers; WndProc here reads WM_GETDLGCODE.
        /// </summary>
        private enum WinMsg
        {
            WM_GETDLGCODE = 0x0087, // Asks the control which input it wants to process
            WM_SETREDRAW = 0x000B, // Disables WM_PAINT (Use for optimization)


            WM_CANCELMODE = 0x001F, // Used to step out of the sizing and moving modal loop
            WM_NOTIFY = 0x004E,
            WM_KEYDOWN = 0x100, // Sent to the focus window when the user presses a nonsystem key
            WM_KEYUP = 0x101, // Sent to the focus window when the user releases a nonsystem key.
            WM_CHAR = 0x102, // Sent to the focus window when the WM_KEYDOWN message is translated by the 
            // TranslateMessage function.
            WM_SYSKEYDOWN = 0x104, // Sent to the focus window when the user holds down the ALT key and then presses another key
            WM_SYSKEYUP = 0x105, // Sent to the focus window when the user releases a key that was pressed while the ALT key was held down
            WM_COMMAND = 0x0111,
            WM_MENUCHAR = 0x120,
            WM_MOUSEMOVE = 0x200, // Posted to a window when the cursor moves
            WM_LBUTTONDOWN = 0x201, // Posted when the user presses the left mouse button

            WM_MOUSELAST = 0x020A, // PostsWhen the mouse wheel rotates.

            WM_USER = 0x0400,
            WM_REFLECT = WM_USER + 0x1C00
        }

        /// <summary>
        /// Flags a control returns for WM_GETDLGCODE; DLGC_WANTALLKEYS and DLGC_WANTMESSAGE share
        /// the value 0x0004.
        /// </summary>
        private enum DialogCodes
        {
            DLGC_WANTARROWS = 0x0001,		/* Control wants arrow keys		*/
            DLGC_WANTTAB = 0x0002,		/* Control wants tab keys		*/
            DLGC_WANTALLKEYS = 0x0004,		/* Control wants all keys		*/
            DLGC_WANTMESSAGE = 0x0004,		/* Pass message to control		*/
            DLGC_HASSETSEL = 0x0008,		/* Understands EM_SETSEL message	*/
            DLGC_DEFPUSHBUTTON = 0x0010,		/* Default pushbutton			*/
            DLGC_UNDEFPUSHBUTTON = 0x0020,		/* Non-default pushbutton		*/
            DLGC_RADIOBUTTON = 0x0040,		/* Radio button				*/
            DLGC_WANTCHARS = 0x0080,		/* Want WM_CHAR messages		*/
            DLGC_STATIC = 0x0100,		/* Static item: don't include		*/
            DLGC_BUTTON = 0x2000		/* Button item: can be checked		*/

        }

        //possible modes for SnapModes override
        public enum SnapModes
        {
            /// <summary>
            /// Besides snapping, the mode chooses which ticks DrawScale draws with the bold pen.
            /// </summary>
            None,
            ToSmallTicks,
            ToLargeTicks
        }
        public enum ScaleType
        {
            /// <summary>
            /// PieceWise matches the piecewise linear lookups between value list entries.
            /// </summary>
            PieceWise
        }
        #endregion

    }
}
