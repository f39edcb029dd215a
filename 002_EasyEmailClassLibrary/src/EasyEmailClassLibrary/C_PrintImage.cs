/*
 * Prints one image. PrintImage stores the image in the img field, shows a printer dialog and then
 * a print preview, and prints only if both return OK. Print_Handler is attached to the document's
 * PrintPage event. It draws the stored image at a 5-unit offset, first shrinking it if it is
 * larger than the printable area. The handler replaces img with the shrunken copy, so a later
 * render in the same job, such as printing after the preview, draws the already scaled image.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EasyEmailClassLibrary
{
    public class C_PrintImage : Component
    {
        private Image  img;
        /// <summary>
        /// GetThumbnailImage requires an abort callback. ThumbnailAbort always returns false, so
        /// scaling is never cancelled.
        /// </summary>
        private Image.GetThumbnailImageAbort thumbnail_callback = new Image.GetThumbnailImageAbort(ThumbnailAbort);
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public C_PrintImage()
        {
            ///
            /// Required for Windows Forms Class Composition Designer support
            ///
            InitializeComponent();
        }
        public C_PrintImage(IContainer container)
        {
            ///
            /// Required for Windows Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }
        static bool ThumbnailAbort()
        {
            return false;

        }
        private void Print_Handler(object sender, PrintPageEventArgs e)
        {
            try
            {
                // VisibleClipBounds gives the drawable area of the page in the Graphics object's
                // current units.
                RectangleF rectF = e.Graphics.VisibleClipBounds;


                int left_margin = 5;
                int top_margin = 5;


                if ((img.Width > rectF.Width) | (img.Height > rectF.Height))
                {
                    // The smaller of the two ratios makes both dimensions fit and keeps the aspect
                    // ratio. For example, a 2000×1000 image on an 800×1100 area gives
                    // min(1095/1000, 795/2000) = 0.3975 and is drawn at 795×397.
                    double ms = Math.Min(((rectF.Height - top_margin) / img.Height), ((rectF.Width - left_margin) / img.Width));
                    img = img.GetThumbnailImage((int)(img.Width * ms), (int)(img.Height * ms), thumbnail_callback, System.IntPtr.Zero);
                }
                e.Graphics.DrawImage(img, new Rectangle(left_margin, top_margin, img.Width, img.Height));


            }
            catch (Exception x)
            {
                // Drawing errors are shown in a message box using the PrintError resource text
                // instead of being thrown out of the event.
                MessageBox.Show(String.Format(SoldeDex.Properties.Resources.PrintError, x.Message));
            }     
        }

        public void PrintImage(string imagefilename)
        {

            // The image loaded from the file is disposed when PrintImage returns, after the
            // dialogs and printing have finished.
            using (Image imageResult = Image.FromFile(imagefilename))
            {
                PrintImage(imageResult);
            }
        }
        public void PrintImage(Image image)
        {
            img = image;
            using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
            using (PrintDialog printerSetupDlg = new PrintDialog())
            using (PrintPreviewDialog ppD = new PrintPreviewDialog())
            {
            doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Print_Handler);

            printerSetupDlg.Document = doc;

            // Cancelling the printer dialog returns before the preview. The using blocks still
            // dispose the document and both dialogs.
            if (printerSetupDlg.ShowDialog() != DialogResult.OK) return;


            ppD.Document = doc;
            ppD.ShowIcon = false;

            // The preview renders pages through the same handler. Printing happens only if the
            // preview dialog returns OK.
            if (ppD.ShowDialog() != DialogResult.OK) return;

            doc.Print();
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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



        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
