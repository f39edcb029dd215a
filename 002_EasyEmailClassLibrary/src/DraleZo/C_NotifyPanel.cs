/*
 * Shows a count as a small coloured badge. Setting NumericValue runs ShowNumericValue, which
 * writes the label text, shows or hides the panel, and picks a background through the Color
 * property. The Color setter then chooses black or white text with BWColor so the digits stay
 * readable on that background. HideIfZero, NumLimit and WarningColor are only read during that
 * update, so changing them takes effect on the next NumericValue assignment.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace DraleZo
{
    public partial class C_NotifyPanel : UserControl
    {

        private int _numericValue = 0;
        private Color _color = Color.Empty;
        private Color _warningColor = Color.Empty;
        private bool _hideIfZero = true;
        private int _numLimit = 1000;
       public C_NotifyPanel()
        {
            InitializeComponent();
            // Starts with a blank label until NumericValue is first assigned.
            NotifyText = " ";
           
        }
        [DefaultValue(true)]
        [Browsable(true)]
        public bool HideIfZero
        {
            get
            {
                return _hideIfZero;
            }
            set
            {
                _hideIfZero = value;
            }
        }
        [DefaultValue(1000)]
        [Browsable(true)]
        public int NumLimit
        {
            get
            {
                return _numLimit;
            }
            set
            {
                _numLimit = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public int NumericValue
        {
            get
            {
                return _numericValue;
            }
            set
            {
                _numericValue = value;
                ShowNumericValue();
            }

        }
        /// <summary>
        /// The checks run in sequence and later ones overwrite the text. With NumLimit 1000, a
        /// value of 1500 shows M, 12000 shows H, and -3 shows E because the negative check runs
        /// last. Zero either hides the panel (HideIfZero) or shows a blank label, and it keeps the
        /// panel's current BackColor. Any nonzero value, negatives included, takes WarningColor.
        /// </summary>
        private void ShowNumericValue()
        {
            NotifyText = _numericValue.ToString();
            if (_hideIfZero)
            {
                if (_numericValue == 0)
                    this.Visible = false;
                else
                    this.Visible = true;
            }
            else
            {
                // When zero is not hidden, the digit is blanked so an empty badge shows instead of
                // a 0.
                if (_numericValue == 0)
                    NotifyText = " ";

            }
            if (_numericValue == 0)
                Color = this.BackColor;
            else
                Color = WarningColor;

            if (_numericValue >= _numLimit)
            {
                // Values from NumLimit up to ten times NumLimit minus one show M, and anything
                // larger shows H.
                if (_numericValue < _numLimit * 10)
                    NotifyText = "M";
                else
                    NotifyText = "H";
            }
            if (_numericValue < 0)
                NotifyText = "E";//Error
        }


        [DefaultValue("-")]
        [Browsable(true)]
        public string NotifyText
        {
            set
            {
                labelNotifyText.Text = value;
            }
            get { return labelNotifyText.Text; }
        }

        Color InvertMeAColour(Color ColourToInvert)
        {
            return Color.FromArgb((byte)~ColourToInvert.R, (byte)~ColourToInvert.G, (byte)~ColourToInvert.B);
        }
        /// <summary>
        /// Returns black text when any single channel exceeds 200, and white otherwise. For
        /// example, yellow (255,255,0) gets black and dark blue (0,0,139) gets white.
        /// </summary>
        Color BWColor(Color color)
        {
            if (color.R > 200 | color.G > 200 | color.B > 200)
                return Color.Black;
            else
                return Color.White;

        }



        [Browsable(true)]
        [DefaultValue(typeof(Color), "Color.Empty")]
        public Color WarningColor
        {
            get
            {
                return _warningColor;
            }
            set
            {
                _warningColor = value;
            }

        }

        [DefaultValue(typeof(Color), "Color.Empty")]
        [Browsable(true)]
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                try
                {
                    _color = value;
                    this.BackColor = _color;
                    // The text colour follows the new background. The label is set separately
                    // because the designer gave it its own ForeColor, so it does not inherit the
                    // panel's.
                    this.ForeColor = BWColor(_color);
                    labelNotifyText.ForeColor = this.ForeColor;
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores the owning panel in the label's Tag, so code holding only the label can reach the
        /// panel.
        /// </summary>
        private void labelNotifyText_MouseClick(object sender, MouseEventArgs e)
        {
            labelNotifyText.Tag = this;
        }
       
    }
}
