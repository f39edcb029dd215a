/*
 * A PictureBox that lets the user drag a rectangle with the left button and paints it into the
 * displayed image in the ColorCrop color. CalculateScale turns mouse positions into image pixel
 * coordinates, taking the image as scaled to fit the control and centred, and the selection is
 * kept in those coordinates. Before each paint with a changed rectangle, Image is replaced by a
 * fresh clone of OriginalImage, so earlier frames do not pile up. Redraws go through a 10 ms
 * one-shot timer. OnSelectionChanged fires on press, on every move while dragging, and on release.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using TalsaNix;

namespace TalsaNix
{
    public class C_PictureBox : PictureBox
    {
        /// <summary>
        /// True only from a left press until release, or until Selection is set from code; the move
        /// handler checks it.
        /// </summary>
        private bool _selecting = false;						        //Pøíznak vybírání oblasti
        /// <summary>
        /// Kept in image pixels, not control pixels. Width and height turn negative when the user
        /// drags up or left.
        /// </summary>
        private Rectangle _selection;							        //Obdélník zvaku
        private double _scaleX = 1;										//X-ová zmìna velikosti obrázku (Zvìtšení/zmenšení)
        private double _scaleY = 1;                                     //Y-ová zmìna velikosti obrázku (Zvìtšení/zmenšení)
        /// <summary>
        /// The larger of _scaleX and _scaleY, which is the number of image pixels per control
        /// pixel.
        /// </summary>
        private double _imageScale = 1;
        private double _constX = 1;									    //X-ová velikost pixelu v pùvodním obrázku  (Velikost pixelu / zvìtšení-zmenšení)
        private double _constY = 1;                                     //Y-ová velikost pixelu v pùvodním obrázku  (Velikost pixelu / zvìtšení-zmenšení)

        /// <summary>
        /// Gap between the control edge and the fitted image, expressed in image pixels.
        /// </summary>
        private double _deltaX;
        private double _deltaY;    //Rozdíl velikosti kontrole a vykreslovaného obrázku         

        /// <summary>
        /// Unmarked copy from which every changed frame is redrawn; it is captured on the first
        /// paint that has an Image.
        /// </summary>
        private Image _originalImage;

        /// <summary>
        /// Clone of _originalImage currently shown as Image, released when replaced.
        /// </summary>
        private Image _shownClone;

        /// <summary>Událost pro zmìnu výbìru</summary>
        public event EventHandler OnSelectionChanged;

        /// <summary>
        /// Rectangle last drawn. When it is unchanged the image is not re-cloned, and Empty forces
        /// a re-clone, which ColorCrop uses.
        /// </summary>
        private Rectangle _lastRect = Rectangle.Empty;
        private Color _colorCrop = Color.OrangeRed;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerRefresh;

        public C_PictureBox()
        {
            InitializeComponent();
        }

        public C_PictureBox(IContainer container)
        {
            /// <summary>
            /// Required for Windows.Forms Class Composition Designer support
            /// </summary>
            container.Add(this);
            InitializeComponent();
        }

        [Browsable(true)]
        public Color ColorCrop
        {
            set
            {
                _colorCrop = value;
                _lastRect = Rectangle.Empty;
                Refresh();
            }
            get { return _colorCrop; }
        }

        public Image OriginalImage
        {
            get
            {
                return _originalImage;
            }
            set
            {
                _originalImage = value;
            }
        }

        /// <summary>
        /// Nastaveni a zjišteni velikosti a pozice vybrane oblasti.
        /// </summary>
        public Rectangle Selection
        {
            get
            {
                return _selection;
            }
            // Ends any drag and schedules a redraw, but does not raise OnSelectionChanged.
            set
            {
                _selection = value;
                _selecting = false;
                RefreshOnTimer();
            }
        }

        /// <summary>
        /// Several calls within 10 ms collapse into one Refresh, because the tick disables the
        /// timer again.
        /// </summary>
        private void RefreshOnTimer()
        {
            timerRefresh.Enabled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _selecting = true;

                Point mouse = CalculateScale(e.X, e.Y);
                _selection = new Rectangle(mouse, Size.Empty);
                SelectionChanged();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_selecting)
            {
                // Adds 3 control pixels before converting, so the far corner lands 3 × _imageScale
                // image pixels past the pointer.
                Point mouse = CalculateScale(e.X + 3, e.Y + 3);
                // Only size changes; the corner fixed on press stays the anchor.
                _selection.Width = mouse.X - _selection.X;
                _selection.Height = mouse.Y - _selection.Y;
                SelectionChanged();
                RefreshOnTimer();
            }
        }

        /// <summary>
        /// Výpoèet pøípadné pozice kurzoru vùèi pøekreslovanému obrázku
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        /// <returns></returns>
        private Point CalculateScale(int mouseX, int mouseY)
        {
            Point result = Point.Empty;

            try
            {
                SizeF newSize = SizeF.Empty;

                _scaleX = (double)Image.Width / (double)this.Width;
                _scaleY = (double)Image.Height / (double)this.Height;
				
                double mX = 0;
                double mY = 0;
                try
                {
                    if (_scaleY > _scaleX)
                    {
                        _imageScale = _scaleY;
                    }
                    else
                    {
                        _imageScale = _scaleX;
                    }

                        newSize = new SizeF((float)(Image.Width / _imageScale), (float)(Image.Height / _imageScale));

                        _constX = (double)newSize.Width / (double)this.Width;

                        _constY = (double)newSize.Height / (double)this.Height;


                    mX = (double)mouseX;
                    mY = (double)mouseY;

                }
                catch { }
                
                _deltaX = (this.Width - newSize.Width) / 2.0f * _imageScale;
                _deltaY = (this.Height - newSize.Height) / 2.0f * _imageScale;


                int iX = (int)(mX * _imageScale - _deltaX);
                int iY = (int)(mY * _imageScale - _deltaY);


                if (iX < 0)
                {
                    iX = 0;
                }

                if (iY < 0)
                {
                    iY = 0;
                }
                
                result = new Point(iX, iY);
            }
            catch
            {
            }

            return result;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _selecting = false;

            SelectionChanged();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // Taken only while _originalImage is null, so assigning a new Image later changes
                // nothing here unless OriginalImage is set as well.
                if (_originalImage == null && Image != null)
                {
                    _originalImage = (Image)Image.Clone();
                }


                	Rectangle rCrop = _selection;

                // Shrunk by one pixel because GDI+ DrawRectangle covers width+1 by height+1
                // pixels.
                rCrop.Width -= 1;
                rCrop.Height -= 1;
                
                // Only a changed rectangle restores the clean clone; with the same rectangle the
                // frame already drawn is kept.
                if (_lastRect != rCrop)
                {
                    
                    if (_originalImage != null)
                    {
                        Image oldImage = Image;
                        Image = (Image)_originalImage.Clone();
                        if (oldImage != null && oldImage == _shownClone)
                        {
                            oldImage.Dispose();
                        }
                        _shownClone = Image;
                    }

                }
				
                base.OnPaint(pe);

                using (Pen rectPen = new Pen(_colorCrop))


                if (Image != null)
                {
                    using (Graphics gi = Graphics.FromImage(Image))
                    {
                       // Draws into the image's own pixels after base.OnPaint. The frame shows on
                       // screen at the next paint and is part of Image as other code reads it.
                       gi.DrawRectangle(rectPen, rCrop);
                       _lastRect = rCrop;
                    }
                }

            }
            catch { }

}
										                   
	   public void SelectionChanged()
	   {
		   if (OnSelectionChanged != null)
			   OnSelectionChanged(this, new EventArgs());
	   }

	   /// <summary>
	   /// Fires once per enabling, because it switches itself off before refreshing.
	   /// </summary>
	   private void timerRefresh_Tick(object sender, EventArgs e)
	   {
           timerRefresh.Enabled = false;
		   this.Refresh();
	   }

	   protected override void Dispose(bool disposing)
	   {
		   if (disposing)
		   {
			   if (components != null) 
			   {
				   components.Dispose();
			   }
		   }
		   base.Dispose(disposing);
	   }

       #region Component Designer generated code
       /// <summary>
       /// The refresh timer starts enabled, so one Refresh follows about 10 ms after the control is
       /// created.
       /// </summary>
       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           this.timerRefresh = new System.Windows.Forms.Timer(this.components);
           ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
           this.SuspendLayout();
           // 
           // timerRefresh
           // 
           this.timerRefresh.Enabled = true;
           this.timerRefresh.Interval = 10;
           this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
           ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
           this.ResumeLayout(false);
       }
       #endregion

}
}
