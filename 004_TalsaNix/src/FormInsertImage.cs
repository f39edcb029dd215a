/*
 * Picks the image the campaign editor inserts or puts in place of the selected one: a file chosen
 * through openFileDialog (the caller sets its starting folder) or an address typed into
 * textBoxPath. A file that exists is shown as a preview.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormInsertImage : I_Form
    {
        public FormInsertImage()
        {
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxPath.Text = openFileDialog.FileName;
            }
        }

        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = textBoxPath.Text.Trim().Length > 0;
            Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            try
            {
                if (File.Exists(textBoxPath.Text))
                {
                    // Loaded through a copy, so the file is not kept locked.
                    using (Image image = Image.FromFile(textBoxPath.Text))
                    {
                        pictureBoxPreview.Image = new Bitmap(image);
                    }
                }
            }
            catch
            {
                // Not an image the preview can show; the path is still taken.
            }
        }
    }
}
