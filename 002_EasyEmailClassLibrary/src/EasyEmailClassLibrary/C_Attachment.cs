/*
 * Shows one System.Net.Mail attachment as a WinForms control: its file name as a link, a red
 * inline marker, a selection checkbox and, for image media types, a decoded preview. Assigning the
 * Attachment property drives everything else: it sets the name, applies the inline and read-only
 * visibility rules, captures the content stream and decodes it into a Bitmap. Clicks on the
 * picture, the inline label or the link all raise OnAttachmentClick with this control as the
 * argument. SaveAttachment and SaveAttachmentAs rewind the same shared content stream and write it
 * to disk, asking before an overwrite. DisposeAll releases the image and streams, and disposes the
 * attachment only when asked to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;
using System.Threading;
using SoldeDex.Properties;

namespace EasyEmailClassLibrary
{
    public partial class C_Attachment : UserControl
    {
        private SetVisible DoVisible = new SetVisible(() => { });
        public delegate void SetVisible();
        public void DoVisibleFun()
        {

        }

        // Define the event handlers. 
        public delegate void EventHandlerAttachmentClick(TEventHandlerArgs args);

        /// <summary>
        /// Carries the control that was clicked, so one handler subscribed to many attachment
        /// controls can tell which one raised the event.
        /// </summary>
        public class TEventHandlerArgs
        {
            private C_Attachment _attachment;

            public TEventHandlerArgs(C_Attachment attachment)
            {
                _attachment = attachment;
            }

            public C_Attachment Attachment
            {
                get { return _attachment; }
            }
        }

        #region Private variables
        private Attachment _attachment;
        /// <summary>
        /// The attachment's content stream, shared by image decoding and saving; both rewind it
        /// before reading because the other may have left it at the end.
        /// </summary>
        private Stream _msAttachment;
        private Stream streamImage = null;    // For freeing

        /// <summary>
        /// Volatile makes each read see the latest write from any thread, but it does not make a
        /// read-then-write sequence atomic.
        /// </summary>
        volatile private bool _isDone;
        volatile private bool _haveImage;
        volatile private bool _minimized;
        volatile private bool _hideInline;
        volatile private bool _readOnly;

        private byte[] _attachmentContent;

        /// <summary>
        /// Kept apart from pictureBoxImage.Image so the previous bitmap can be detached and
        /// disposed before a new one is decoded.
        /// </summary>
        private Image _image;

        /// <summary>
        /// Color.Empty until the setter runs; the designer colors stay in effect until then.
        /// </summary>
        private Color _backgroundColor = Color.Empty;
        private Color _foregroundColor = Color.Empty;

        /// <summary>
        /// Backing delegate for OnAttachmentClick, read by DoAttachmentClick; null while nobody is
        /// subscribed.
        /// </summary>
        private EventHandlerAttachmentClick mEventHandlerAttachmentClick;
        #endregion

        public C_Attachment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _hideInline is stored before Attachment is assigned because the setter calls
        /// SetInlineVisibility, which reads it; in the other order an inline attachment would be
        /// judged with the default false and stay visible.
        /// </summary>
        public C_Attachment(Attachment attachment, bool hideInline = true)
        {
            _isDone = false;

            InitializeComponent();

            _hideInline = hideInline;

            // Free old image
            if (pictureBoxImage.Image != null)
            {
                pictureBoxImage.Image.Dispose();
                pictureBoxImage.Image = null;
            }

            // The setter does the real work: name, visibility, stream capture, decoding, and it
            // sets _isDone at the end.
            Attachment = attachment;

            _msAttachment = Attachment.ContentStream;
        }

        /// <summary>
        /// Occurs when attachment is clicked.
        /// </summary>
        public event EventHandlerAttachmentClick OnAttachmentClick
        {
            // Updates the delegate without a lock: read the current list, combine, and
            // CompareExchange it in; if another thread changed the field meanwhile,
            // CompareExchange returns that newer list and the loop retries with it.
            add
            {
                EventHandlerAttachmentClick handler = mEventHandlerAttachmentClick;
                EventHandlerAttachmentClick handler2;
                do
                {
                    handler2 = handler;
                    EventHandlerAttachmentClick value2 = (EventHandlerAttachmentClick)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref mEventHandlerAttachmentClick, value2, handler2);
                }
                while (handler != handler2);
            }
            // Same retry loop as add; Delegate.Remove returns the list unchanged when the handler
            // is absent, so the loop then ends after one pass.
            remove
            {
                EventHandlerAttachmentClick handler = mEventHandlerAttachmentClick;
                EventHandlerAttachmentClick handler2;
                do
                {
                    handler2 = handler;
                    EventHandlerAttachmentClick value2 = (EventHandlerAttachmentClick)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref mEventHandlerAttachmentClick, value2, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Cannot save or open
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            // Reapplies visibility at once; true hides the checkbox panel even for attachments
            // that are not inline.
            set
            {
                _readOnly = value;

                SetInlineVisibility();
            }
        }

        /// <summary>
        /// Sets inline attachment not visible
        /// </summary>
        public bool HideInline
        {
            get { return _hideInline; }
            // When true, an inline attachment hides the whole control; when false, Visible is left
            // as it was.
            set
            {
                _hideInline = value;

                SetInlineVisibility();
            }
        }

        /// <summary>
        /// Check if attachment is inline
        /// </summary>
        public bool IsInline
        {
            get
            {
                // False when Attachment is null, via the static helper.
                bool ret = IsInlineAttachment(Attachment);

                return ret;
            }
        }

        /// <summary>
        /// Check if attachment is inline
        /// </summary>
        public static bool IsInlineAttachment(Attachment attachment)
        {
            // Any exception while reading ContentDisposition yields false, as does a null
            // attachment or disposition.
            bool ret = false;

            try
            {
                if (attachment != null && attachment.ContentDisposition != null)
                {
                    ret = attachment.ContentDisposition.Inline;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Is false till image is loaded
        /// </summary>
        public bool HaveImage
        {
            get { return _haveImage; }
            // Setting true shows the picture unless minimized; setting false leaves the picture
            // box visibility unchanged.
            set
            {
                _haveImage = value;

                try
                {
                    if (_haveImage)
                    {
                        if (!_minimized)
                        {
                            pictureBoxImage.Visible = true;
                        }
                        else
                        {
                            pictureBoxImage.Visible = false;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets only title visible
        /// </summary>
        public bool Minimized
        {
            get
            {
                return _minimized;
            }

            // Restoring shows the picture only if an image was decoded, so a non-image attachment
            // stays title only.
            set
            {
                _minimized = value;

                try
                {
                    if (_minimized)
                    {
                        pictureBoxImage.Visible = false;
                    }
                    else
                    {
                        if (_haveImage)
                        {
                            pictureBoxImage.Visible = true;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Checks if done
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            // The Attachment setter sets this true even when decoding failed, so it marks
            // completion, not success.
            set { _isDone = value; }
        }

        [Browsable(true)]
        // Background color of main control and everything
        public Color BackgroundColor
        {
            get { return _backgroundColor; }

            // labelInline is left out so it keeps its transparent background over the panel.
            set
            {
                _backgroundColor = value;

                this.BackColor = _backgroundColor;
                panelMain.BackColor = _backgroundColor;
                panelTitle.BackColor = _backgroundColor;
                panelLeft.BackColor = _backgroundColor;
                linkLabelName.BackColor = _backgroundColor;
                checkBoxAttachment.BackColor = _backgroundColor;
                pictureBoxImage.BackColor = _backgroundColor;
            }
        }

        [Browsable(true)]
        // Foreground color of main control and everything
        public Color ForegroundColor
        {
            get { return _foregroundColor; }

            // LinkColor and DisabledLinkColor are set too, otherwise the link keeps the designer's
            // WindowFrame color; labelInline stays red.
            set
            {
                _foregroundColor = value;

                panelTitle.ForeColor = _foregroundColor;
                linkLabelName.ForeColor = _foregroundColor;
                linkLabelName.LinkColor = _foregroundColor;
                linkLabelName.DisabledLinkColor = _foregroundColor;
                checkBoxAttachment.ForeColor = _foregroundColor;
            }
        }

        public Attachment Attachment
        {
            get { return _attachment; }
            // The name is cleared first so a null attachment shows no name. Every failure inside
            // the try is swallowed; with a null value the ContentStream access throws there, so
            // decoding is skipped and the old picture stays, yet _isDone still becomes true.
            set
            {
                _attachment = value;

                try
                {
                    linkLabelName.Text = null;
                    if (value != null)
                    {
                        linkLabelName.Text = GetAttachmentFileName(value);
                    }

                    SetInlineVisibility();

                    _msAttachment = _attachment.ContentStream;         // Does not decode data!

                    ImageFromAttachment(_msAttachment);                // This is decoding!
                }
                catch
                {
                }

                _isDone = true;
            }
        }

        /// <summary>
        /// Get Attachment file name from attachment properties
        /// </summary>
        /// <returns></returns>
        public static string GetAttachmentFileName(Attachment value)
        {
            // Tries four sources in order and returns the first non-empty result: Name,
            // ContentDisposition.FileName, then the "filename" and "name" disposition parameters,
            // each passed through C_Mime.GetEncodedFileName. A step that throws leaves fn
            // unchanged and the next check runs. If Name yields empty and FileName yields a
            // non-empty string, that string is returned from the second block; if all four yield
            // nothing, the last result is returned.
            string fn = C_Mime.GetEncodedFileName(value.Name);

            try
            {
                if (!string.IsNullOrEmpty(fn))
                {

                    return fn;
                }

                fn = C_Mime.GetEncodedFileName(value.ContentDisposition.FileName);
            }
            catch
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(fn))
                {

                    return fn;
                }

                fn = C_Mime.GetEncodedFileName(value.ContentDisposition.Parameters["filename"]);
            }
            catch
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(fn))
                {
                    return fn;
                }

                fn = C_Mime.GetEncodedFileName(value.ContentDisposition.Parameters["name"]);
            }
            catch
            {
            }

            return fn;
        }


        /// <summary>
        /// An inline attachment shows the red label and hides the checkbox panel so it cannot be
        /// selected. For example, inline with _hideInline true also sets Visible to false, while
        /// with _readOnly true the checkbox panel is hidden whatever the disposition.
        /// </summary>
        private void SetInlineVisibility()
        {
            bool isInline = IsInline;

            labelInline.Visible = isInline;
            panelLeft.Visible = !isInline;

            if (_readOnly)
            {
                panelLeft.Visible = false;
            }

            if (_hideInline)
            {
                this.Visible = !isInline;
            }
        }

        /// <summary>
        /// Removes a trailing "jpg" from an image name
        /// when it is not preceded by a dot
        /// </summary>
        /// <param name="repair"></param>
        /// <returns></returns>
        private static string RepairImageFileName(string repair)
        {
            if (repair != null && repair.EndsWith("jpg", StringComparison.CurrentCultureIgnoreCase))
            {
                if (!repair.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase))
                {
                    repair = repair.Substring(0, repair.Length - 3);
                }
            }

            return repair;
        }

        /// <summary>
        /// Decodes attachment if it is image
        /// </summary>
        /// <param name="_msAttachment"></param>
        private void ImageFromAttachment(Stream _msAttachment)
        {
            // The parameter shadows the field of the same name; the parameter is the stream
            // decoded here.
            if (Attachment != null)
            {
                if (Attachment.ContentStream != null)
                {
                    string mediaType = Attachment.ContentType.MediaType;

                    // Case-insensitive substring test, so "image/png" or "IMAGE/JPEG" are decoded
                    // and "application/pdf" is skipped.
                    if (mediaType != null && mediaType.ToLower().Contains("image"))
                    {
                        try
                        {


                            // Load data from attachment in picturebox
                            try
                            {
                                // Rewound because saving or an earlier decode may have read the
                                // stream to its end.
                                _msAttachment.Position = 0;

                                if (_image != null)
                                {
                                    // The old bitmap is detached before disposal so the picture
                                    // box never paints a disposed image.
                                    pictureBoxImage.Image = null;
                                    _image.Dispose();
                                }

                                _image = new Bitmap(_msAttachment);

                                pictureBoxImage.Image = _image;


                                // Sets the field, not HaveImage, so the picture box visibility is
                                // not changed here.
                                _haveImage = true;

                                // Image was bigger than picturebox, so we zoom it
                                if (pictureBoxImage.Image.PhysicalDimension.Width > pictureBoxImage.Width | pictureBoxImage.Image.PhysicalDimension.Height > pictureBoxImage.Height)
                                {
                                    // For example an 800x600 bitmap in a 120x80 box is zoomed to
                                    // fit; a 32x32 one is centered at its own size.
                                    pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                                }
                                else
                                {
                                    // Smaller image, center it
                                    pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                                }
                            }
                            catch
                            {
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

        }

        private void pictureBoxImage_SizeChanged(object sender, EventArgs e)
        {

        }

        private void linkLabelName_TextChanged(object sender, EventArgs e)
        {
            // Fires whenever the Attachment setter changes the name, so the name shows as the
            // tooltip on these three controls.
            toolTip.SetToolTip(linkLabelName, linkLabelName.Text);
            toolTip.SetToolTip(pictureBoxImage, linkLabelName.Text);
            toolTip.SetToolTip(panelMain, linkLabelName.Text);
        }

        private void pictureBoxImage_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {

        }

        private void linkLabelName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link raises the same event as the picture and the inline label.
            DoAttachmentClick();
        }

        public DialogResult SaveAttachment(string folder)
        {
            return SaveAttachment(this.Attachment, folder);
        }

        public DialogResult SaveAttachment(Attachment attachment, string folder)
        {
            // The attachment name is cut to its last path segment before joining, e.g. folder
            // "C:\tmp" and name "docs/a.pdf" give "C:\tmp\a.pdf"; passing true means an existing
            // file triggers a prompt.
            string filePath = folder + @"\" + GetFileNameOnly(GetAttachmentFileName(attachment));

            return SaveAttachmentAs(attachment, filePath, true);
        }

        private static string GetFileNameOnly(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }

            // Cuts after the last '\', '/' or volume separator, so "C:report.txt" becomes
            // "report.txt" on Windows; a name without any returns unchanged.
            int index = fileName.LastIndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar });

            return index >= 0 ? fileName.Substring(index + 1) : fileName;
        }

        public DialogResult SaveAttachmentAs(string filePath)
        {
            return SaveAttachmentAs(this.Attachment, filePath, true);
        }

        /// <summary>
        /// Returns None when no prompt was shown and the write was attempted, Yes after an approved
        /// overwrite, and No or Cancel when nothing was written. An exception is shown in a message
        /// box and the value set so far is still returned.
        /// </summary>
        public DialogResult SaveAttachmentAs(Attachment attachment, string filePath, bool checkFileExists)
        {
            DialogResult result = DialogResult.None;

            try
            {
                if (attachment != null)
                {
                    if (attachment.ContentStream != null)
                    {
                        // Check file on disk
                        if (checkFileExists)
                        {
                            if (File.Exists(filePath))
                            {
                                // Already on disk
                                result = MessageBox.Show(string.Format(Resources.FileExists, filePath), Resources.FileExistsTitle, MessageBoxButtons.YesNoCancel);
                            }
                        }

                        if (result == DialogResult.None || result == DialogResult.Yes)
                        {
                            // The stream is shared with image decoding, which leaves it at its
                            // end.
                            attachment.ContentStream.Position = 0;                       // Reset position

                            // The whole content goes into one array sized from Length, whose value
                            // is cast to int for the read.
                            byte[] data = new byte[attachment.ContentStream.Length];     // Create buffer

                            attachment.ContentStream.Read(data, 0, (int)attachment.ContentStream.Length);   // Read data

                            File.WriteAllBytes(filePath, data);                           // Write all
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return result;
        }

        private void pictureBoxImage_Click(object sender, EventArgs e)
        {
            // labelInline is wired to this same handler in the designer, so clicking the inline
            // marker also raises the event.
            DoAttachmentClick();
        }

        private void DoAttachmentClick()
        {
            // With no subscribers the click does nothing.
            if (mEventHandlerAttachmentClick != null)
            {
                mEventHandlerAttachmentClick(new TEventHandlerArgs(this));
            }
        }

        /// <summary>
        /// Hides the inherited Dispose only for calls made through a C_Attachment reference;
        /// through IDisposable or a base reference the designer's Dispose(bool) runs instead and
        /// DisposeAll is skipped.
        /// </summary>
        public new void Dispose()
        {
            DisposeAll(true);
        }

        /// <summary>
        /// With all false the attachment and its stream are only dropped, not disposed, so a caller
        /// that owns the attachment can keep using it; images and the extra stream are released
        /// either way.
        /// </summary>
        public void DisposeAll(bool all)
        {
            // Release
            if (_attachment != null)
            {
                if (all)
                {
                    _attachment.Dispose();
                }

                _attachment = null;
            }


            if (_image != null)
            {
                _image.Dispose();

                _image = null;
            }

            if (pictureBoxImage.Image != null)
            {
                pictureBoxImage.Image.Dispose();
                pictureBoxImage.Image = null;
            }

            if (streamImage != null)
            {
                streamImage.Close();
                streamImage.Dispose();
                streamImage = null;
            }

            if (_msAttachment != null)
            {
                if (all)
                {
                    _attachmentContent = null;

                    _msAttachment.Dispose();
                }

                _msAttachment = null;
            }

            // Runs the base disposal after the fields are cleared, then forces a collection.
            base.Dispose();

            // Force release
            GC.Collect();
        }

        private void DisposeControls(Control.ControlCollection Controls)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Control ctrl = Controls[i];

                if (ctrl.HasChildren)
                {
                    DisposeControls(ctrl.Controls);
                }

                ctrl.Controls.Clear();

                ctrl.Dispose();

                Controls.Remove(ctrl);

                ctrl = null;
            }
        }

        /// <summary>
        /// An inline attachment cannot stay checked: a check is reverted at once, and that second
        /// change finds the box already false, so no loop arises.
        /// </summary>
        private void checkBoxAttachment_CheckedChanged(object sender, EventArgs e)
        {
            // Prevent from saving inline attachment

            if (this.IsInline)
            {
                checkBoxAttachment.Checked = false;
            }
        }
    }
}
