/*
 * A Windows Forms HTML editor for email bodies that lets the user insert images from disk and
 * shows a message's embedded images by saving its attachments to a temporary folder for this
 * instance. The public ShowEmbededImages must run after InnerHtml holds the message body, because
 * it looks for each attachment's content id in that HTML. It renames each matching cid: reference
 * to the saved file name, records the file in EmbededImagesUrl and collects unmatched attachments
 * in AttachmentsNoEmbeded. The private overload then replaces the cid: scheme in quoted src values
 * with the temporary folder path, so the editor loads the saved files.
 */
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.Mail;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using MSDN.Html.Editor;
using System.IO;

namespace SoldeDex
{
    public class C_EmailEditorControl : C_HtmlEditorControl
    {
        /// <summary>
        /// Folder for this instance: the system temp path plus a fixed subfolder and a random name
        /// with its extension removed. It is only created when ShowEmbededImages writes the first
        /// file.
        /// </summary>
        string _tempPath;
        private IContainer components;
        /// <summary>
        /// An empty value leaves the open dialog on its default folder.
        /// </summary>
        private string workingDirectory = string.Empty;
        public C_EmailEditorControl()
        {
            InitializeComponent();
            _embededImagesUrl = new SortedList<string, string>();
            this.AllowWebBrowserDrop = false;
            _tempPath = Path.GetTempPath() + @"EvraLia\EasyEmail\" + System.IO.Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
        }
        public SortedList<string, string> EmbededImagesUrl
        {
            get { return _embededImagesUrl; }
        }
        public List<Attachment> AttachmentsNoEmbeded
        {
            get { return _attachmentsNoEmbeded; }
        }

        /// <summary>
        /// Insert an image from file.
        /// </summary>
        public void InsertImage()
        {
            string fullFileName = "";
            string fileName = "";

            using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
            {
                dlgOpenFile.Title = "Select Image";
                dlgOpenFile.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
                dlgOpenFile.FilterIndex = 1;
                dlgOpenFile.RestoreDirectory = true;
                dlgOpenFile.CheckFileExists = true;
                if (workingDirectory != string.Empty)
                    dlgOpenFile.InitialDirectory = workingDirectory;

                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    fileName = System.IO.Path.GetFileName(dlgOpenFile.FileName);
                    fullFileName = System.IO.Path.GetFullPath(dlgOpenFile.FileName).ToString();
                    // The chosen folder is kept so the next InsertImage dialog opens there.
                    workingDirectory = System.IO.Path.GetDirectoryName(dlgOpenFile.FileName);

                    if (fileName != "")
                    {
                        base.InsertImage(fullFileName);
                    }
                }
            }
            // Focus goes back to the editor whether or not a file was chosen.
            this.Focus();
        }
        public string WorkingDirectory
        {
            get { return workingDirectory; }
            set { workingDirectory = value; }
        }
        public string TempPath
        {
            get { return _tempPath; }
            set { _tempPath = value; }
        }
        public void ShowEmbededImages(List<Attachment> value)
        {
            _embededAttachments = value;
            //deletes the files of the temporal directory.
            if (System.IO.Directory.Exists(_tempPath))
            {
                try
                {
                    // Files left by an earlier call are deleted first. A file that cannot be
                    // deleted is skipped silently, and so is any failure to list the folder.
                    string[] files = System.IO.Directory.GetFiles(_tempPath);

                    foreach (string file in files)
                    {
                        try
                        {
                            System.IO.File.Delete(file);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            // Both collections are rebuilt, so they only describe the attachments passed to this
            // call.
            _embededImagesUrl = new SortedList<string, string>();
            _attachmentsNoEmbeded = new List<Attachment>();
            foreach (Attachment embededAttach in _embededAttachments)
            {
                try
                {
                    // The name comes from Name, then from ContentDisposition.FileName if reading
                    // it succeeds. If that read throws, the empty catch keeps the Name-based path.
                    string fname = _tempPath + "\\" + AttachmentFileName(embededAttach.Name);
                    try
                    {
                        fname = _tempPath + "\\" + AttachmentFileName(embededAttach.ContentDisposition.FileName);
                    }
                    catch
                    { }
                    //Create the directory if it doesn't exist
                    var directory = Path.GetDirectoryName(fname);
                    if (!Directory.Exists(directory)) { Directory.CreateDirectory(directory); }

                    string embededFileName = System.IO.Path.GetFileName(fname).ToString();
                    // An empty name (for example from "." or "..") leaves fname ending in a
                    // backslash. A random name plus the media subtype is then appended, so
                    // "image/png" gives something like "k3xq0vzb.png".
                    if (string.IsNullOrEmpty(embededFileName))
                    {
                        string mediaType = embededAttach.ContentType.MediaType;
                        if (mediaType != null)
                        {
                            int slash = mediaType.IndexOf('/');
                            if (slash >= 0)
                                mediaType = mediaType.Substring(slash + 1);
                        }
                        fname = fname + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + "." + mediaType;
                    }
                    embededFileName = System.IO.Path.GetFileName(fname).ToString();

                    // Only the first case-insensitive match is replaced. For example,
                    // "cid:abc@host" becomes "cid:photo.png", and the map stores the lower-cased
                    // full path against "abc@host".
                    string ckey = "cid:" + embededAttach.ContentId;
                    int ckeyIndex = this.InnerHtml.IndexOf(ckey, StringComparison.CurrentCultureIgnoreCase);
                    if (ckeyIndex >= 0)
                    {
                        this.InnerHtml = this.InnerHtml.Remove(ckeyIndex, ckey.Length);
                        this.InnerHtml = this.InnerHtml.Insert(ckeyIndex, "cid:" + embededFileName);
                        _embededImagesUrl[fname.ToLower()] = embededAttach.ContentId;
                    }
                    else
                    {
                        // Attachments whose content id does not appear in the body are listed
                        // separately, but they are still written to disk below.
                        _attachmentsNoEmbeded.Add(embededAttach);
                    }
                    //Save the embeded images locally to show them on the editor.
                    embededAttach.ContentStream.Position = 0;
                    Byte[] bytes = new Byte[embededAttach.ContentStream.Length];
                    embededAttach.ContentStream.Read(bytes, 0, (int)embededAttach.ContentStream.Length);
                    // If any step for this attachment throws, the empty catch skips it and the
                    // loop moves on to the next one.
                    System.IO.File.WriteAllBytes(fname, bytes);
                }
                catch
                {
                }
            }
            // Only after all the files exist are the cid: references turned into local paths.
            this.InnerHtml = ShowEmbededImages(this.InnerHtml);
        }
        /// <summary>
        /// Gets or sets all embeded images.
        /// </summary>
        private List<Attachment> _embededAttachments = new List<Attachment>();
        private List<Attachment> _attachmentsNoEmbeded = new List<Attachment>();
        /// <summary>
        /// Image file (lower-case path) and its content id.
        /// </summary>
        private SortedList<string, string> _embededImagesUrl = new SortedList<string, string>();
        /// <summary>
        /// Surrounding angle brackets are trimmed, and only the last path component is kept. "."
        /// and ".." are turned into an empty string, so the result is a plain file name to append
        /// to _tempPath.
        /// </summary>
        private static string AttachmentFileName(string name)
        {
            string fileName = System.IO.Path.GetFileName(name.Trim('<', '>'));
            if (fileName == "." || fileName == "..")
                return string.Empty;
            return fileName;
        }
        /// <summary>
        /// Walks through every "src=" in order. After each one it looks for the next "cid: (or
        /// 'cid:) anywhere after it and replaces "cid:" with the temp folder path. For example,
        /// src="cid:photo.png" becomes src="&lt;temp folder&gt;\photo.png". prefixLength moves past
        /// the handled quote, or one character past "src=" when no cid: is found, so the loop
        /// always moves forward and stops when no "src=" is left. A null body is returned as null.
        /// </summary>
        private string ShowEmbededImages(string bodyHtml)
        {
            if (bodyHtml == null)
                return null;

            int prefixLength = 0;
            int stPos = 0;
            while (stPos >= 0)
            {
                stPos = bodyHtml.IndexOf("src=", prefixLength, StringComparison.CurrentCultureIgnoreCase);
                if (stPos >= 0)
                {
                    int ckeyIndex = bodyHtml.IndexOf("\"cid:", stPos, StringComparison.CurrentCultureIgnoreCase);
                    if (ckeyIndex < 0) //try with simple ' instean of ".
                    {
                        ckeyIndex = bodyHtml.IndexOf("'cid:", stPos, StringComparison.CurrentCultureIgnoreCase);
                    }
                    if (ckeyIndex >= 0)
                    {
                        _isEmbededImage = true;
                        // The 4 characters removed are "cid:", which start right after the quote
                        // at ckeyIndex.
                        bodyHtml = bodyHtml.Remove(ckeyIndex + 1, 4);
                        bodyHtml = bodyHtml.Insert(ckeyIndex + 1, _tempPath + @"\");
                        prefixLength = ckeyIndex + 1;
                    }
                    else //Not embeded image.
                    {
                        prefixLength = stPos + 1;
                    }
                }
            }
            return bodyHtml;
        }
        bool _isEmbededImage;

        /// <summary>
        /// Releases the designer's component container before the base class disposes of the
        /// editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: applies this control's resource values and font scaling while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(C_EmailEditorControl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "C_EmailEditorControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
