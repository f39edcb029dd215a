/*
 * Keeps a tile's normal and hover appearance in fields and applies one set or the other to the
 * child panels and labels. The MouseEnter and MouseLeave events of the title, description, icon
 * and tag labels, wired in InitializeComponent, go to SetEnterState or setLeaveState, so the whole
 * tile changes together. Every child's Click goes to panelMain_Click, which raises OnClickButton.
 * The constructor has to run InitializeComponent before setLeaveState, because both state methods
 * write to the child controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanraLix {

    /// <summary>
    ///   This class is used to create a 'Panel Button' look like Metro Hyper Link Button
    /// </summary>

    public partial class C_MetroLine : UserControl
        {
        /// <summary>
        /// Shown in labelLeft while the mouse is not over the tile; _imageOver is shown while it
        /// is.
        /// </summary>
        private Image _image=null;
        private Image _imageOver = null;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(true)]
        public Image Image { get => _image; set { _image = value; labelLeft.Image = value; }  }

        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public Image ImageOver { get => _imageOver; set => _imageOver = value; }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(true)]
        public int BorderWidth { get => panelBorder.Padding.All; set => panelBorder.Padding = new Padding(value); }

        Color _colorBorder = Color.Empty;
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public Color ColorBorder { get => _colorBorder; set { _colorBorder = value; panelBorder.BackColor = value; }  }
        
        Color _colorOverBack = Color.Empty;
        Color _colorOverFore = Color.Empty;
        Color _colorOverBorder = Color.Empty;
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public Color ColorOverBorder { get => _colorOverBorder; set => _colorOverBorder = value;  }
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public Color ColorOverBack { get => _colorOverBack; set => _colorOverBack = value;  }
         [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(true)]
        public Color ColorOverFore { get => _colorOverFore; set => _colorOverFore = value; }
        
        /// <summary>
        /// Handlers receive the clicked child control as sender, not the tile itself.
        /// </summary>
        public event EventHandler OnClickButton;

        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public string TextTitle { get => labelTitle.Text; set => labelTitle.Text = value; }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(true)]
        public string TextDescription { get => linkLabelDescription.Text; set => linkLabelDescription.Text = value; }

        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public string TextLeft { get => labelLeft.Text; set => labelLeft.Text = value; }

        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Browsable(true)]
        public string TextTag { get => labelTag.Text; set => labelTag.Text = value; }

        #region Event
        public C_MetroLine()
            {
            InitializeComponent();
            try
                {
                // Applies the normal look once so the border and icon match the stored values
                // before any mouse event.
                setLeaveState();
                }
            catch
                {

                }
            }

        private void pictureBoxLeft_MouseEnter(object sender, EventArgs e)
            {
            SetEnterState();
            }
        private void SetEnterState()
            {
            panelMain.BackColor = this.ColorOverBack;
            panelMain.ForeColor = this.ColorOverFore;
            panelBorder.BackColor = this.ColorOverBorder;
            // With ImageOver left null, the icon is blank while the mouse is over the tile.
            labelLeft.Image = this.ImageOver;
            }
        private void pictureBoxLeft_MouseLeave(object sender, EventArgs e)
            {
            setLeaveState();
            }

        private void setLeaveState()
            {
            // Restores from the stored fields and the tile's own BackColor and ForeColor, undoing
            // every change SetEnterState made.
            panelBorder.BackColor = this.ColorBorder;
            panelMain.BackColor = this.BackColor;
            panelMain.ForeColor = this.ForeColor;
            labelLeft.Image = this.Image;
            }

        protected override void OnBackColorChanged(EventArgs e)
            {
            base.OnBackColorChanged(e);
            // Keeps panelMain matching the tile; while hovering, this replaces the hover colour
            // until the next MouseEnter.
            panelMain.BackColor = this.BackColor;
            }

        protected override void OnForeColorChanged(EventArgs e)
            {
            base.OnForeColorChanged(e);
            panelMain.ForeColor = this.ForeColor;
            }
        private void panelMain_Click(object sender, EventArgs e)
            {
            // The wait cursor shows on the tile itself while the handlers run and is set back to
            // Default once they return.
            this.Cursor = Cursors.WaitCursor;
            if (OnClickButton != null)
                {
                OnClickButton.Invoke(sender, e);
                }
            this.Cursor = Cursors.Default;
            }


        #endregion
        }
    }
