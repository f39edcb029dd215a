/*
 * Builds a flat, tile-style Windows Forms button whose face is made of child panels, labels and
 * picture boxes laid out inside a border inset. Color, size mode and part visibility are kept in
 * fields and pushed onto those children. ResizePanels recomputes the inset layout when the size,
 * border width, bottom-panel visibility or the button's own visibility changes. Mouse events from
 * the button and each child go to the same handlers. These handlers keep one hovered button among
 * its siblings by toggling IsMouseOver, and recolor the border on press. A keyboard shortcut works
 * by hooking the containing form's KeyDown and forwarding it into the button's own KeyDown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LanraLix
{
    public partial class C_MetroButton : Button
    {
        /// <summary>
        /// These visibility flags are kept apart from the children's Visible properties. A child's
        /// Visible reads false while any ancestor is hidden, so only the flags hold the requested
        /// state, and ResizePanels reapplies them.
        /// </summary>
        private bool _panelMainVisible = true;
        private bool _panelTextVisible = true;
        private bool _panelBottomVisible = true;
        private bool _pictureBoxBigVisible = true;
        private bool _pictureBoxBottomVisible = true;
        /// <summary>
        /// True while this button shows the mouse-over border; MouseEnterButton and
        /// MouseLeaveButton keep it false on the siblings.
        /// </summary>
        private bool _isMouseOver = false;
        /// <summary>
        /// When true, leaving the button keeps its highlight, so the last hovered button stays
        /// marked until another sibling's MouseEnter clears it.
        /// </summary>
        private bool _rememberLastSelected = false;

        /// <summary>
        /// The constructor sets MetroColor to Teal, so this Magenta default is replaced before the
        /// button is used.
        /// </summary>
        private MetroColorNames _metroColor = MetroColorNames.Magenta;
        private MetroSizeMode _metroSizeType = MetroSizeMode.Undefined;


        /// <summary>
        /// Last fixed size applied by MetroSizeType; the Button and Undefined modes leave it
        /// unchanged.
        /// </summary>
        private Size _metroSize = new System.Drawing.Size(0, 0);
        private Color _mouseOverBorderColor = Color.FromArgb(255, 33, 89, 103);
        private Color _clickBorderColor = Color.FromArgb(255, 140, 208, 227);
        private Keys _shortcutKey;
        /// <summary>
        /// Backing value returned by LabelDescriptionAlign, so that getter does not read the label
        /// itself.
        /// </summary>
        private ContentAlignment _labelDescriptionTextAlign = ContentAlignment.TopLeft;
        /// <summary>
        /// The form whose KeyDown is currently subscribed, or null; SetParentFormKeyDown uses it to
        /// unhook the old form before hooking a new one.
        /// </summary>
        private Form _parentForm = null;
        
        /// <summary>
        /// Transparent means "no own color": when the hover ends, IsMouseOver then paints the
        /// border in the parent's BackColor so it blends in.
        /// </summary>
        private Color _borderColor = Color.Transparent;
        /// <summary>
        /// Border width; ResizePanels also uses it to inset the panels by one pixel more than this
        /// value.
        /// </summary>
        private int _borderSizeFlat = 2;
        private bool _focusOnClick = true;
        /// <summary>
        /// Read only when MetroSizeType is set to UserDefined; the default matches the size set in
        /// InitializeComponent.
        /// </summary>
        private Size _userDefinedSize = new System.Drawing.Size(336, 154);

        /// <summary>
        /// Each member's value is read by the MetroColor setter as an RGB number in its low three
        /// bytes, with full alpha added there.
        /// </summary>
        public enum MetroColorNames
        {
            /// <summary>
            ///Magenta very popular 
            /// </summary>
            Magenta = 5518766,
            /// <summary>
            /// Blue very popular
            /// </summary>
            Blue = 2785518,
            /// <summary>
            /// Green very popular
            /// </summary>
            Green = 38937,
            /// <summary>
            /// Brown very popular
            /// </summary>
            Brown = 13846823,
            /// <summary>
            /// Fuchsia very popular
            /// </summary>
            Fuchsia = 11868996,
            /// <summary>
            /// Teal very popular
            /// </summary>
            Teal = 20837,
            /// <summary>
            /// Black very popular
            /// </summary>
            Black = 0x202020,


            /// <summary>
            /// Magenta - magenta pallete http://flatuicolorpicker.com/magenta-2/
            /// </summary>
            Magenta2 = 16711831,
            
            /// <summary>
            /// 	Purple - purple pallete http://flatuicolorpicker.com/purple-2/
            /// </summary>
            Purple2_1 = 7214430,
            
            /// <summary>
            /// 	Purple - purple pallete http://flatuicolorpicker.com/purple-2/
            /// </summary>
            Purple2_2 = 5790137,
            

            /// <summary>
            /// Teal - teal pallete - http://flatuicolorpicker.com/teal-2/
            /// </summary>
            Teal2_1 = 5157817,
            
            
            /// <summary>
            /// Teal - teal pallete - http://flatuicolorpicker.com/teal-2/
            /// </summary>
            Teal2_2 = 13978932,

            /// <summary>
            /// Lime pallete - http://flatuicolorpicker.com/lime-2/
            /// </summary>
            Lime2 = 9876018,

            /// <summary>
            /// Brown pallete - http://flatuicolorpicker.com/brown-2/
            /// </summary>
            Brown2 = 10046481,


            /// <summary>
            /// Pink pallete - http://flatuicolorpicker.com/pink-2/
            /// </summary>
            Pink2 = 15102392,
             
            /// <summary>
            /// Orange pallete - http://flatuicolorpicker.com/orange-2/
            /// </summary>
            Orange2 = 14586647,

            /// <summary>
            /// Blue pallete - http://flatuicolorpicker.com/blue-2/
            /// </summary>
            Blue2 = 1810914,

            /// <summary>
            /// Red pallete - http://flatuicolorpicker.com/red-2/
            /// </summary>
            Red2 = 15012864,

            /// <summary>
            /// Green pallete - http://flatuicolorpicker.com/green-3/
            /// </summary>
            Green2 = 3381555,

            /// <summary>
            /// Marine pallete - http://flatuicolorpicker.com/marine-2/
            /// </summary>
            Marine2 = 215176,

            /// <summary>
            /// DarkPurple pallete - http://flatuicolorpicker.com/dark-purple-2/
            /// </summary>
            DarkPurple2 = 2492720,
            
            /// <summary>
            /// Placed one past the last color. The MetroColor setter treats it as a marker that
            /// keeps the current BackColor rather than as a color.
            /// </summary>
            Disabled = DarkPurple2+1
            
        }

        /// <summary>
        /// Use differnt panels
        /// </summary>
        public enum MetroSizeMode
        {
            /// <summary>
            /// Size 247;119
            /// </summary>
            Big,
            /// <summary>
            /// Size 119;119
            /// </summary>
            Small,
            /// <summary>
            /// Size 119;50
            /// </summary>
            HalfBig,
            /// <summary>
            /// Size 50;50
            /// </summary>
            HalfSmall,
            /// <summary>
            /// your size
            /// </summary>
            Button,
            /// <summary>
            /// 0;0 you must set manually
            /// </summary>
            ButtonWithoutPanels,
            /// <summary>
            /// UserDefinedSize = new Size(336,154) you can set
            /// </summary>
            UserDefined,
            /// <summary>
            /// Size 336;154
            /// </summary>
            Undefined
        }


        /// <summary>
        /// Builds the child controls first, then overrides several visual settings. Any exception
        /// thrown by these later steps is caught and ignored.
        /// </summary>
        public C_MetroButton():base()
        {
            InitializeComponent();
            
            
            try
            {
                // With the Selectable style off, the control is not selectable through the
                // standard selection path; FocusOnClick still calls Focus explicitly.
                this.SetStyle(ControlStyles.Selectable, false);
                this.ForeColor = Color.White;
                this.FlatStyle = FlatStyle.Flat;

                this.Cursor = Cursors.Hand;


                // Goes through the property setter, so BackColor and both flat hover and press
                // colors are set together.
                MetroColor = MetroColorNames.Teal;

            }
            catch
            {
            }

        }

        /// <summary>
        /// The color you want
        /// </summary>
        [Browsable(true)]
        public MetroColorNames MetroColor
        {
            get { return _metroColor; }
            set
            {
                _metroColor = value;
                if (value != MetroColorNames.Disabled)
                {
                    // Hex-formats the enum's int as eight digits, drops the top byte and prefixes
                    // FF for opaque alpha. For example, 0x00ABCDEF becomes "00ABCDEF", then
                    // "ABCDEF", then "FFABCDEF", which FromArgb turns into an opaque color.
                    Color clr = Color.FromArgb(int.Parse("FF" + value.ToString("X").Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier));
                    this.BackColor = clr;
                    // Setting the hover and press colors equal to BackColor stops the flat button
                    // from changing its fill on hover or press; feedback comes from the border
                    // only.
                    FlatAppearance.MouseOverBackColor = clr;
                    FlatAppearance.MouseDownBackColor = clr;

                }
                else
                {
                    // Disabled leaves BackColor as it was and only aligns the hover and press
                    // fills with it.
                    FlatAppearance.MouseOverBackColor = this.BackColor;
                    FlatAppearance.MouseDownBackColor = this.BackColor;
                }
                
            }
        }

        /// <summary>
        /// Changing this alone does not resize the button; MetroSizeType must be set to UserDefined
        /// again, because that setter copies the value.
        /// </summary>
        [Browsable(true), Localizable(true)]
        public Size UserDefinedSize
        {
            get { return _userDefinedSize; }
            set { _userDefinedSize = value; }
        }
        
        /// <summary>
        /// Set it's size
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set PanelMainVisible and PanelBottomVisible to False if you want to use Button mode")]
        public MetroSizeMode MetroSizeType
        {
            get { return _metroSizeType; }
            set
            {
                _metroSizeType = value;
                // Fixed modes set MinimumSize and MaximumSize to the same size before Size. This
                // pins the control so later layout or user resizing cannot change it.
                switch (value)
                {
                    case MetroSizeMode.Big:
                        _metroSize = new Size(247, 119);
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;

                        break; ;
                    case MetroSizeMode.Small:
                        _metroSize = new Size(119, 119);
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;
                        break;

                    case MetroSizeMode.HalfBig:
                        _metroSize = new Size(119, 50); ;
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;
                        // The half modes hide the main and bottom panels. PanelBottomVisible also
                        // runs ResizePanels, and it runs again after the switch.
                        PanelMainVisible = false;
                        PanelBottomVisible = false;
                        break;

                    case MetroSizeMode.HalfSmall:
                        _metroSize = new Size(50, 50);
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;
                        PanelMainVisible = false;
                        PanelBottomVisible = false;
                        break;

                    case MetroSizeMode.Button:
                        // Freezes whatever size the button has now, without changing _metroSize.
                        this.MinimumSize = this.Size;
                        this.MaximumSize = this.Size;
                        break;

                    case MetroSizeMode.ButtonWithoutPanels:
                        // In Windows Forms a zero MinimumSize and MaximumSize impose no bound. So
                        // this mode unpins the size after collapsing it to zero, and the size must
                        // then be set afterwards.
                        _metroSize = new Size(0, 0);
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;
                        PanelMainVisible = false;
                        PanelBottomVisible = false;
                        break;

                    case MetroSizeMode.UserDefined:
                        // Copies the current UserDefinedSize, so this mode is pinned to that size
                        // at the moment it is chosen.
                        _metroSize = _userDefinedSize;
                        this.MinimumSize = this._metroSize;
                        this.MaximumSize = this._metroSize;
                        this.Size = this._metroSize;
                        break;

                    // Undefined only stores the mode; the size stays as it is and only the layout
                    // is refreshed.
                    default:
                        break;

                }
                // Runs for every mode so the panels fit the new size and border inset.
                ResizePanels();
            }
        }

        /// <summary>
        /// Returning false stops the base button from drawing a focus rectangle over the tile.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }


        #region Properties panel bottom
        #region private
        /// <summary>
        /// Writes straight to the bottom panel's height; ResizePanels reads that height to place
        /// the bottom panel and shrink the main panel.
        /// </summary>
        [Browsable(true), Localizable(true)]
        private int PanelBottomHeight
        {
            get { return _panelBottom.Height; }
            set { _panelBottom.Height = value; }
        }

        #endregion
        #region pictureBox (Bottom)

        [Browsable(true), Localizable(true)]
        public Image PictureBoxBigImage
        {
            get { return _pictureBoxBig.Image; }
            set { _pictureBoxBig.Image = value; }
        }
        [Browsable(true), Localizable(true)]
        public Image PictureBoxBottomImage
        {
            get { return _pictureBoxBottom.Image; }
            set { _pictureBoxBottom.Image = value; }
        }
        [Browsable(true), Localizable(true)]
        public PictureBoxSizeMode PictureBoxBigSizeMode
        {
            get { return _pictureBoxBig.SizeMode; }
            set { _pictureBoxBig.SizeMode = value; }
        }
        [Browsable(true), Localizable(true)]
        public PictureBoxSizeMode PictureBoxBottomSizeMode
        {
            get { return _pictureBoxBottom.SizeMode; }
            set { _pictureBoxBottom.SizeMode = value; }
        }
        #endregion

        /// <summary>
        /// Flat Style border width
        /// </summary>
        [Browsable(true)]
        public int BorderSizeFlat
        {
            get { return _borderSizeFlat; }
            set
            {
                // ResizePanels runs after the border size is applied, because the panel inset is
                // derived from this width.
                _borderSizeFlat = value;
                this.SetFlatBorderSize();
                this.ResizePanels();
            }
        }

        /// <summary>
        /// Keys for shortcut keyboard
        /// </summary>
        [Browsable(true), Localizable(true)]
        public Keys ShortcutKey
        {
            get { return _shortcutKey; }
            set { _shortcutKey = value; }
        }


        /// <summary>
        /// False - The source of the keyboard events are not used in the Select() Focus[]. You can use in case of set more buttons on a form. When you want to control only one button  - so true and You can use a litle bit fast.
        /// </summary>
        [Browsable(true)]
        public bool FocusOnClick
        {
            // Read by MouseDown and the shortcut handler; when true, both call Focus on the button
            // before or after raising Click.
            get { return _focusOnClick; }
            set { _focusOnClick = value; }
        }

        /// <summary>
        /// Always MouseOver column will take the last chosent button otherwise only for that which is currently in MouseOverMode = true
        /// </summary>
        [Browsable(true)]
        public bool RememberLastSelected
        {
            get { return _rememberLastSelected; }
            set { _rememberLastSelected = value; }
        }

        /// <summary>
        /// Border color mouse over - use "flat border" for set up more intensive look
        /// true - drow borders if someone is IsMouseOver for this button
        /// </summary>
        [Browsable(false)]
        public bool IsMouseOver
        {
            get { return _isMouseOver; }
            set
            {
                // Setting true shows the mouse-over border color. Setting false restores either
                // BorderColor or the parent's BackColor, depending on whether BorderColor is
                // Transparent.
                _isMouseOver = value;
                if (_isMouseOver)
                {
                    this.FlatAppearance.BorderColor = this._mouseOverBorderColor;
                    this.SetFlatBorderSize();
                }
                else
                {
                    if (this.Parent != null)
                    {
                        if (_borderColor == Color.Transparent)
                            this.FlatAppearance.BorderColor = this.Parent.BackColor;
                        else
                            this.FlatAppearance.BorderColor = _borderColor;

                        // A button losing its hover state also gives focus back to its parent, so
                        // focus does not stay on a tile that is no longer highlighted.
                        if (this.Focused)
                            this.Parent.Focus();
                    }
                    else
                    {
                        // Without a parent there is no background to blend into, so the border
                        // keeps the mouse-over color.
                        this.FlatAppearance.BorderColor = this._mouseOverBorderColor;
                    }
                    // Child panels and labels cover the button's face, so they are repainted for
                    // the border change to show; the true branch above does not do this.
                    InvalidateRecursive(this);
                }
            }
        }
        private void SetFlatBorderSize()
        {
            this.FlatAppearance.BorderSize = this.BorderSizeFlat;
        }

        /// <summary>
        /// BorderColor This color shown if property IsMouseOver = false
        /// </summary>
        [Browsable(true)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// These getters hand out the child controls themselves. Changes made through them bypass
        /// the stored flags and fields, and ResizePanels later reapplies the stored visibility
        /// flags over them.
        /// </summary>
        [Browsable(true), Localizable(true)]
        public Panel PanelMain
        {
            get { return _panelMain; }
        }

        [Browsable(true)]
        public Color MouseOverBorderColor
        {
            get { return _mouseOverBorderColor; }
            set { _mouseOverBorderColor = value; }

        }
        [Browsable(true)]
        public Color ClickBorderColor
        {
            get { return _clickBorderColor; }
            set { _clickBorderColor = value; }

        }

        [Browsable(true), Localizable(true)]
        public Panel PanelText
        {
            get { return _panelText; }
        }

        [Browsable(true), Localizable(true)]
        public Label LabelTitle
        {
            get { return _labelTitle; }
        }

        [Browsable(true), Localizable(true)]
        public Label LabelDescription
        {
            get { return _labelDescription; }
        }

        [Browsable(true), Localizable(true)]
        public PictureBox PictureBoxBig
        {
            get { return _pictureBoxBig; }
        }

        [Browsable(true), Localizable(true)]
        public PictureBox PictureBoxBottom
        {
            get { return _pictureBoxBottom; }
        }

        [Browsable(true), Localizable(true)]
        public Panel PanelBottom
        {
            get { return _panelBottom; }
        }
        [Browsable(true), Localizable(true)]
        public Label LabelBottom
        {
            get { return _labelBottom; }
        }

        [Browsable(true), Localizable(true)]
        public bool PanelTextVisible
        {
            get { return _panelTextVisible; }
            set
            {
                // Changes visibility only; no relayout, because the text panel fills its parent.
                _panelTextVisible = value; _panelText.Visible = value;
            }
        }
        [Browsable(true), Localizable(true)]
        public bool PanelMainVisible
        {
            get { return _panelMainVisible; }
            set
            {

                _panelMainVisible = value; _panelMain.Visible = value;
            }
        }
        [Browsable(true), Localizable(true)]
        public bool PanelBottomVisible
        {
            get { return _panelBottomVisible; }
            set
            {
                // The main panel's height depends on whether the bottom strip is shown, so the
                // layout is recomputed here, unlike the other visibility setters.
                _panelBottomVisible = value; _panelBottom.Visible = value;
                this.ResizePanels();
            }
        }
        [Browsable(true), Localizable(true)]
        public bool PictureBoxBigVisible
        {
            get { return _pictureBoxBigVisible; }
            set { _pictureBoxBigVisible = value; _pictureBoxBig.Visible = value; }
        }
        [Browsable(true), Localizable(true)]
        public bool PictureBoxBottomVisible
        {
            get { return _pictureBoxBottomVisible; }
            set { _pictureBoxBottomVisible = value; _pictureBoxBottom.Visible = value; }
        }


        [Browsable(true), Localizable(true)]
        public DockStyle PictureBoxBigDock
        {
            get { return _pictureBoxBig.Dock; }
            set { _pictureBoxBig.Dock = value; }
        }

        [Browsable(true), Localizable(true)]
        public bool LabelBottomVisible
        {
            // Unlike the other visibility properties this one reads the live control, so it
            // returns false whenever the bottom panel is hidden.
            get { return _labelBottom.Visible; }
            set { _labelBottom.Visible = value; }
        }

        [Browsable(true)]
        public ContentAlignment LabelBottomAlign
        {
            get { return _labelBottom.TextAlign; }
            set { _labelBottom.TextAlign = value; }
        }
        [Browsable(true)]
        public ContentAlignment LabelTitleAlign
        {
            get { return _labelTitle.TextAlign; }
            set { _labelTitle.TextAlign = value; }

        }
        [Browsable(true)]
        public ContentAlignment LabelDescriptionAlign
        {
            get { return _labelDescriptionTextAlign; }
            // Stored in a field as well as on the label, so the getter reports the last value set
            // here, not a value set through LabelDescription directly.
            set { _labelDescriptionTextAlign = value; _labelDescription.TextAlign = value; }

        }

        [Browsable(true), Localizable(true)]
        public string TextTitle
        {
            get { return _labelTitle.Text; }
            set { _labelTitle.Text = value; }
        }
        [Browsable(true), Localizable(true)]
        public string TextDescription
        {
            get { return _labelDescription.Text; }
            set { _labelDescription.Text = value; }
        }
        [Browsable(true), Localizable(true)]
        public string TextBottom
        {
            get { return _labelBottom.Text; }
            set { _labelBottom.Text = value; }
        }
 
        #endregion




        #region events MouseOver
        /// <summary>
        /// Client area mouse hover event handler
        /// </summary>
        /// <param name="sender">The object that sends the event</param>
        /// <param name="e">The event data for the event</param>
        private void C_MetroButton_MouseHover(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// First clears IsMouseOver on every C_MetroButton sharing the parent, this one included,
        /// then sets it on this one, so only this sibling keeps the hover border.
        /// </summary>
        private void MouseEnterButton()
        {
            if (this.Parent != null)
            {
                foreach (Control control in this.Parent.Controls)
                {
                    C_MetroButton temp = control as C_MetroButton;
                    if (temp != null)
                        temp.IsMouseOver = false;
                }
            }
            this.IsMouseOver = true;
        }

        /// <summary>
        /// Depth first: each child's own children are invalidated before the child itself. Owner
        /// itself is not invalidated.
        /// </summary>
        private static void InvalidateRecursive(Control Owner)
        {
            foreach (Control item in Owner.Controls)
            {
                InvalidateRecursive(item);
                item.Invalidate();
            }
        }

        #endregion







        #region events Mouse

        private void C_MetroButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releasing the mouse replaces the click border color set in MouseDown with the mouse-over
        /// color.
        /// </summary>
        private void C_MetroButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.IsMouseOver = true;
        }
        private void C_MetroButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the click border color at once and repaints the children so it is visible
            // through them.
            this.FlatAppearance.BorderColor = this.ClickBorderColor;
            InvalidateRecursive(this);

            // When sender is not a C_MetroButton, the press came from one of the child panels,
            // labels or picture boxes. Click is then raised here on press, because the button's
            // own click handling sees no click on a covered area.
            C_MetroButton caller = sender as C_MetroButton;
            if (caller == null)
            {
                this.OnClick(e);
            }

            
            if (this._focusOnClick)
                this.Focus();
        }

        #endregion


        /// <summary>
        /// Uses an inset w equal to the border width plus one on each side. With the default border
        /// 2 (w = 3) and size 336x154, the bottom panel gets Left 3, Width 330 and Top 154 - 30 - 3
        /// = 121. The main panel gets Left 3, Top 3, Width 330 and Height 154 - 30 - 6 = 118.
        /// </summary>
        private void ResizePanels()
        {
            // Reapplies the stored visibility flags so the children match the properties even
            // after a child was changed directly.
            _panelMain.Visible = this.PanelMainVisible;
            _panelText.Visible = this.PanelTextVisible;
            _pictureBoxBottom.Visible = this.PictureBoxBottomVisible;
            _pictureBoxBig.Visible = this.PictureBoxBigVisible;

            int w = _borderSizeFlat + 1;
            _panelBottom.Left = w;
            _panelBottom.Width = this.Size.Width - 2 * w;
            _panelBottom.Top = this.Height - _panelBottom.Height - w;

            _panelMain.Left = w;
            _panelMain.Top = w;

            _panelMain.Width = this.Size.Width - 2 * w;

            // Places the text panel just right of the big picture's right edge.
            _panelText.Left = _pictureBoxBig.Left + _pictureBoxBig.Width;

            if (_panelBottomVisible)
                _panelMain.Height = this.Height - _panelBottom.Height - 2 * w;
            else
            {
                // Without the bottom strip the main panel takes the full inner height (148 for a
                // 154-high button with w = 3), and the description label is stretched to match.
                _panelMain.Height = this.Height - 2 * w;
                _labelDescription.Height = _panelMain.Height;
            }

        }

        private void C_MetroButton_MouseLeave(object sender, EventArgs e)
        {

            MouseLeaveButton();
        }

        private void MouseLeaveButton()
        {

            // With RememberLastSelected set, this button and its siblings are left as they are.
            if (!_rememberLastSelected)
                this.IsMouseOver = false;
            // Runs after this button is cleared, so with RememberLastSelected off no sibling keeps
            // a hover border once the mouse leaves.
            if (!_rememberLastSelected && this.Parent != null)
            {
                foreach (Control control in this.Parent.Controls)
                {
                    C_MetroButton temp = control as C_MetroButton;
                    if (temp != null)
                        temp.IsMouseOver = false;
                }
            }
        }

        private void C_MetroButton_ParentChanged(object sender, EventArgs e)
        {
            SetParentFormKeyDown();
        }

        /// <summary>
        /// Set MetroButton on Key Down function
        /// </summary>
        private void SetParentFormKeyDown()
        {
            // When the button's form changes, the handler moves from the old form to the new one.
            Form form = this.FindForm();
            // Only acts when the containing form differs from the stored one, so a form is never
            // subscribed twice. Removal works with a new delegate because delegates compare by
            // target and method.
            if (form != _parentForm)
            {
                if (_parentForm != null)
                    _parentForm.KeyDown -= new KeyEventHandler(_parentForm_KeyDown);

                _parentForm = form;

                if (_parentForm != null)
                    _parentForm.KeyDown += new KeyEventHandler(_parentForm_KeyDown);
            }
        }

        /// <summary>
        /// Forwards the form's key press into this button's KeyDown, where C_MetroButton_KeyDown
        /// checks it against ShortcutKey. Every button hooked to the same form sees every such key.
        /// </summary>
        private void _parentForm_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        private void Parent_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        private void Parent_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void C_MetroButton_MouseEnter(object sender, EventArgs e)
        {
            MouseEnterButton();
        }

        private void C_MetroButton_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Each time the button becomes visible it drops any hover state, re-checks which
                // form to hook for the shortcut, and recomputes the layout.
                this.IsMouseOver = false;
                SetParentFormKeyDown();

                ResizePanels();
            }


        }

        private void C_MetroButton_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so the match is exact. For example, a ShortcutKey of
            // Control plus S fires only for Ctrl+S, not for S alone.
            if (e.KeyData == _shortcutKey)
            {
                if (_focusOnClick)
                    this.Focus();
                // Raises Click with the key event data, so the shortcut behaves like a click for
                // Click subscribers.
                this.OnClick(e);
            }
        }

        private void C_MetroButton_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void C_MetroButton_SizeChanged(object sender, EventArgs e)
        {
            // Every size change, including those made by MetroSizeType, re-fits the panels to the
            // new bounds.
            this.ResizePanels();
        }

    }
}
