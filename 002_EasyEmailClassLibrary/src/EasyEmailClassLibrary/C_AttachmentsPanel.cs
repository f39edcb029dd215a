using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;

namespace EasyEmailClassLibrary
{
    /// <summary>
    /// A flowing panel of C_Attachment tiles, one for each attachment of the message being edited
    /// or previewed. The panel's colours and flags are passed on to every tile.
    /// </summary>
    public class C_AttachmentsPanel : FlowLayoutPanel
    {
        private readonly List<Attachment> _attachments = new List<Attachment>();
        private Color _backgroundColor = Color.Empty;
        private Color _foregroundColor = Color.Empty;
        private bool _hideInline;
        private bool _preview = true;
        private bool _readOnly;

        public C_AttachmentsPanel()
        {
            AutoScroll = true;
        }

        public C_AttachmentsPanel(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// The attachments shown, in the order they were added.
        /// </summary>
        public List<Attachment> Attachments
        {
            get { return _attachments; }
        }

        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                foreach (C_Attachment tile in Tiles())
                    tile.BackgroundColor = value;
            }
        }

        public Color ForegroundColor
        {
            get { return _foregroundColor; }
            set
            {
                _foregroundColor = value;
                foreach (C_Attachment tile in Tiles())
                    tile.ForegroundColor = value;
            }
        }

        /// <summary>
        /// Hides the tiles of inline attachments (embedded images).
        /// </summary>
        public bool HideInline
        {
            get { return _hideInline; }
            set
            {
                _hideInline = value;
                foreach (C_Attachment tile in Tiles())
                {
                    tile.HideInline = value;
                    if (!value)
                        tile.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shows image previews in the tiles; false leaves only their titles.
        /// </summary>
        public bool Preview
        {
            get { return _preview; }
            set
            {
                _preview = value;
                foreach (C_Attachment tile in Tiles())
                    tile.Minimized = !value;
            }
        }

        /// <summary>
        /// The tiles cannot be selected for saving or removing.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                foreach (C_Attachment tile in Tiles())
                    tile.ReadOnly = value;
            }
        }

        /// <summary>
        /// Adds the attachment and a tile for it; hideInline hides the tile when the attachment is inline.
        /// </summary>
        public C_Attachment AddFromAttachment(Attachment attachment, bool hideInline)
        {
            C_Attachment tile = new C_Attachment(attachment, hideInline);
            if (_backgroundColor != Color.Empty)
                tile.BackgroundColor = _backgroundColor;
            if (_foregroundColor != Color.Empty)
                tile.ForegroundColor = _foregroundColor;
            tile.ReadOnly = _readOnly;
            tile.Minimized = !_preview;
            _attachments.Add(attachment);
            Controls.Add(tile);
            return tile;
        }

        /// <summary>
        /// Removes all attachments and tiles; dispose also disposes the attachments.
        /// </summary>
        public void AttachmentsClear(bool dispose)
        {
            List<C_Attachment> tiles = Tiles();
            Controls.Clear();
            foreach (C_Attachment tile in tiles)
                tile.DisposeAll(dispose);
            _attachments.Clear();
        }

        /// <summary>
        /// The tiles whose check box is checked.
        /// </summary>
        public List<C_Attachment> SelectedAttachments
        {
            get { return GetSelectedAttachments(false, false); }
        }

        /// <summary>
        /// The checked tiles, or every tile when all is set; inline attachments only when withInline is set.
        /// </summary>
        public List<C_Attachment> GetSelectedAttachments(bool all, bool withInline)
        {
            List<C_Attachment> result = new List<C_Attachment>();
            foreach (C_Attachment tile in Tiles())
            {
                if ((all || tile.checkBoxAttachment.Checked) && (withInline || !tile.IsInline))
                    result.Add(tile);
            }
            return result;
        }

        private List<C_Attachment> Tiles()
        {
            List<C_Attachment> tiles = new List<C_Attachment>();
            foreach (Control control in Controls)
            {
                C_Attachment tile = control as C_Attachment;
                if (tile != null)
                    tiles.Add(tile);
            }
            return tiles;
        }
    }
}
