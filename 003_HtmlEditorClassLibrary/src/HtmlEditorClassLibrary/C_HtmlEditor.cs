/*
 * Turns a hosted WebBrowser into an HTML editor by switching its MSHTML document into design mode,
 * or shows the HTML as a plain page in read-only mode. Content enters through TextHtml, which
 * rewrites the body's contenteditable attribute in the raw source, resets the browser and writes
 * the source into a fresh document. The IHTMLDocument2 cached there is shared by every selection,
 * search, insert and properties helper. Those helpers therefore work only after TextHtml has been
 * set. Toolbar and menu handlers funnel into ExecCommand or into dialogs that act on text or
 * control ranges taken from the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mshtml;

namespace HtmlEditorClassLibrary
{
    public partial class C_HtmlEditor : UserControl
    {
        /// <summary>
        /// Selection type names as MSHTML reports them in selection.type; IsStringEqual compares
        /// them without case, so "Control" and "control" both match.
        /// </summary>
        private const string SELECT_TYPE_TEXT = "text";
        private const string SELECT_TYPE_CONTROL = "control";
        private const string SELECT_TYPE_NONE = "none";
        /// <summary>
        /// Browser command name used for inserting images, also by ReplaceImage when no image is
        /// selected, and passed as the operation name of HtmlEditorException.
        /// </summary>
        private const string HTML_COMMAND_INSERT_IMAGE = "InsertImage";
        /// <summary>
        /// Compared case-insensitively with element.tagName, so "img" and "IMG" both identify an
        /// image.
        /// </summary>
        private const string IMAGE_TAG = "IMG";
        /// <summary>
        /// Source as last set through TextHtml, after the contenteditable rewrite but before
        /// ChangeContentEditable; Updated compares the live DocumentText against it.
        /// </summary>
        private string _originalText;
        /// <summary>
        /// Source for the current document; the getter returns it in read-only mode, while in
        /// editable mode it is written into the browser and is replaced by EditHtmlSource.
        /// </summary>
        private string _textHtml = "<html></html>";
        private bool _readOnly;
        /// <summary>
        /// When true, PreviewKeyDown rewrites a plain Enter as Shift+Enter; it is always the
        /// opposite of the check mark on toolStripMenuItemStandard.
        /// </summary>
        private bool _newLineBr = true;
        private bool _updated;
        /// <summary>
        /// Whether the browser had focus at the moment TextHtml was last set; Navigated and
        /// ProgressChanged read it to decide whether to act on focus.
        /// </summary>
        private bool _isFocused;
        /// <summary>
        /// Checked before every AddEvent call in this class, so with it off no diagnostic strings
        /// are built.
        /// </summary>
        private bool _logEvents;
        private List<string> _loggedEvents = new List<string>();
        /// <summary>
        /// Stays Color.Empty unless set; copied onto the buttons of the properties, link and table
        /// dialogs.
        /// </summary>
        private Color _buttonBgColor = Color.Empty;

        /// <summary>
        /// MSHTML view of the browser document, replaced each time TextHtml is set; while it is
        /// null, helpers that read it fall into their catch blocks and return null or false.
        /// </summary>
        private IHTMLDocument2 _ihtmlDocument;
        /// <summary>
        /// One search window per control, recreated only after it has been disposed, so the
        /// OnSearch handler is attached once per window.
        /// </summary>
        private FormSearch formSearchReplace;
        /// <summary>
        /// Reused properties window; ShowProperties recreates it only after it has been disposed.
        /// </summary>
        private FormProperties _formProperties;

        // store to restore focus when loading and edit messages
        private Control _controlReturnFocus;

        public C_HtmlEditor()
        {
            // Wires browser events, loads an empty editable document and fills the font and size
            // lists; any exception is swallowed, which can leave the lists partly filled.
            InitializeComponent();
            try
            {
                webBrowserEditor.GotFocus += webBrowserEditor_GotFocus;
                webBrowserEditor.Navigated += webBrowserEditor_Navigated;

                // Null runs the full TextHtml setter: the attribute rewrite fails on null and is
                // swallowed, an empty body is written and design mode is switched on, so
                // _ihtmlDocument exists before any user action.
                TextHtml = null;

                // fonts
                foreach (System.Drawing.FontFamily fontFamily in System.Drawing.FontFamily.Families)
                {
                    toolStripComboBoxFont.Items.Add(fontFamily.Name);
                }
                // The combo box is sorted, so FindString returns the first entry starting with the
                // preset name, or -1 if no installed font matches; a valid index raises
                // SelectedIndexChanged, which sends FontName to the document.
                toolStripComboBoxFont.SelectedIndex = toolStripComboBoxFont.FindString("Calibri");

                // font size
                for (int i = 1; i < 8; ++i)
                {
                    // Sizes 1 to 7 as strings; FontSize passes the chosen text unchanged to the
                    // browser FontSize command.
                    toolStripComboBoxFontSize.Items.Add(i.ToString());
                }
                // Selecting "3" raises SelectedIndexChanged, so that size is applied to the
                // document as well.
                toolStripComboBoxFontSize.SelectedIndex = toolStripComboBoxFontSize.FindString("3"); ;
            }
            catch { }
        }

        ///events and properties

        private void webBrowserEditor_GotFocus(object sender, EventArgs e)
        {
        }

        public bool LogEvents
        {
            get { return _logEvents; }
            set { _logEvents = value; }
        }

        public List<string> LoggedEvents
        {
            // Returns the live list rather than a copy; entries accumulate until a caller clears
            // it.
            get { return _loggedEvents; }
        }

        public void AddEvent(string eventStr)
        {
            try
            {
                // Each entry gets two CR/LF pairs appended, so entries read as separate paragraphs
                // when joined.
                _loggedEvents.Add(eventStr + "\r\n\r\n");
            }
            catch { }
        }



        /// <summary>
        /// Get and set buttons background color
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Color ButtonBgColor
        {
            get { return _buttonBgColor; }
            set
            {
                _buttonBgColor = value;
            }
        }

        /// <summary>
        /// Get and set toolbar background color
        /// </summary>
        [System.ComponentModel.Description("Toolbar background color")]
        [System.ComponentModel.Category("RuntimeDisplay")]
        public Color ToolbarBackColor
        {
            // Reads and writes the tool strip's color directly; nothing is stored in this control.
            get { return toolStripButtons.BackColor; }
            set { toolStripButtons.BackColor = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string SelectedText
        {
            get
            {
                // Returns the plain text of the current text selection, or null when a control
                // such as an image is selected, when the range is not a text range, or when no
                // document is loaded yet.
                string text = null;
                try
                {
                    IHTMLSelectionObject selection = _ihtmlDocument.selection;
                    if (selection != null)
                    {
                        IHTMLTxtRange range = selection.createRange() as IHTMLTxtRange;
                        if (range != null)
                        {
                            text = range.text;
                        }
                    }
                }
                catch { }
                return text;
            }
            set
            {
                try
                {
                    // Replaces the selected text with the given plain text, not markup; does
                    // nothing in read-only mode or when a control is selected, because the soft
                    // cast then yields null.
                    if (!_readOnly)
                    {
                        IHTMLSelectionObject selection = _ihtmlDocument.selection;
                        if (selection != null)
                        {
                            IHTMLTxtRange range = selection.createRange() as IHTMLTxtRange;
                            if (range != null)
                            {
                                range.text = value;
                            }
                        }
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Get the selected control element
        /// </summary>
        /// <returns></returns>
        private IHTMLControlRange GetControlRange()
        {
            IHTMLSelectionObject selection;
            // Returns the selected controls (images, tables and similar) as a control range, or
            // null when the selection is text or empty, or when any call throws.
            IHTMLControlRange range = null;

            try
            {
                selection = _ihtmlDocument.selection;
                if (LogEvents)
                {
                    if (_ihtmlDocument != null)
                    {
                        AddEvent("ihtmlDocument OK");
                    }
                    else
                    {
                        AddEvent("ihtmlDocument is null");
                    }
                    if (selection != null)
                    {
                        AddEvent("Selection type=" + selection.type);
                    }
                    else
                    {
                        AddEvent("Selection is null");
                    }
                }

                // For a control selection the cast is direct; other selection types fall through
                // to the soft cast below.
                if (IsStringEqual(selection.type, SELECT_TYPE_CONTROL))
                {
                    if (LogEvents)
                    {
                        AddEvent("selection.type, SELECT_TYPE_CONTROL, OK");
                    }
                    range = (IHTMLControlRange)selection.createRange();
                    if (LogEvents && range != null)
                    {
                        AddEvent("Range OK");
                    }
                }

                // A second attempt for selections whose type string did not read as control; the
                // soft cast turns a text range into null instead of returning the wrong range
                // type.
                if (range == null && selection != null)
                {
                    if (LogEvents && range != null)
                    {
                        AddEvent("Range not found");
                    }
                    object range1 = selection.createRange();
                    range = range1 as IHTMLControlRange;
                }

                if (LogEvents && range != null)
                {
                    AddEvent("Range result OK");
                }
            }
            catch (Exception ex)
            {
                if (LogEvents)
                {
                    AddEvent(ex.ToString());
                }
                // Any COM or cast failure, including a document that is not loaded, is reported as
                // null, so callers need only one null check.
                range = null;
            }

            return range;
        }

        /// <summary>
        /// Get the selected text element
        /// </summary>
        /// <returns></returns>
        private IHTMLTxtRange GetTextRange()
        {
            IHTMLSelectionObject selection;
            // Returns a text range for a text selection or for a caret with nothing selected, and
            // null for a control selection or on failure; ExecuteCommandRange and InsertTable
            // treat null as nothing to act on.
            IHTMLTxtRange range = null;

            try
            {
                selection = _ihtmlDocument.selection;
                if (IsStringEqual(selection.type, SELECT_TYPE_TEXT) || IsStringEqual(selection.type, SELECT_TYPE_NONE))
                {
                    range = (IHTMLTxtRange)selection.createRange();
                }
            }
            catch (Exception)
            {
                range = null;
            }

            return range;
        }

        private bool FindText(string textToFind, int startPos = 1073741823, int mode = 0, bool forward = true, string replaceText = null)
        {
            // Searches from the current selection, selects the next match and, when replaceText is
            // given, overwrites it; returns true only when a match was found.
            bool found = false;
            IHTMLSelectionObject selection;
            IHTMLTxtRange range = null;
            try
            {
                selection = _ihtmlDocument.selection;
                // the TextRange to search. focus should be in doc
                range = (IHTMLTxtRange)selection.createRange();
                // Falls back to the whole body when the selection yields no range.
                if (range == null)
                {
                    IHTMLBodyElement body = (IHTMLBodyElement)_ihtmlDocument.body;
                    if (body != null)
                    {
                        range = body.createTextRange();
                    }
                }
                if (range != null)
                {
                    // uses a few methods on the range to select the first match.
                    if (forward)
                    {
                        // Collapsing to the end of the current selection makes a forward search
                        // start after the previous match, so repeated searches step through
                        // successive matches instead of finding the same one again.
                        range.collapse(false);
                    }
                    else
                    {
                        // Collapsing to the start makes a backward search begin before the current
                        // selection.
                        range.collapse(true);
                    }
                    // mode is passed unchanged as the findText flags chosen in the search form;
                    // startPos is how many characters to search, a negative count searching
                    // backward.
                    if (range.findText(textToFind, forward ? startPos : -startPos, mode))
                    {
                        found = true;
                        range.select();
                        if (replaceText != null)
                        {
                            // Plain-text replacement of the match just selected; a null
                            // replaceText means find only.
                            range.text = replaceText;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A control selection makes the cast above throw; that and any other failure count
                // as not found.
                range = null;
            }
            return found;
        }

        public void InsertImage(string imageLocation)
        {
            // Same as ReplaceImage: changes the selected image's source if one is selected,
            // otherwise inserts a new image at the text selection.
            ReplaceImage(imageLocation);
        }

        public void ReplaceImage(string imageLocation)
        {
            // Points the src of the first image among the selected controls at the new location;
            // when no image is selected or no control range exists, runs the browser InsertImage
            // command on the text selection instead.
            try
            {
                HTMLImg image = null;
                IHTMLControlRange range = GetControlRange();
                bool exec = false;

                if (range != null)
                {
                    try
                    {
                        // A control selection can hold several elements; only the first image
                        // among them is changed.
                        for (int i = 0; i < range.length; i++)
                        {
                            image = range.item(i) as HTMLImg;
                            if (image != null)
                            {
                                exec = true;
                                image.src = imageLocation;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                if (!exec)
                {
                    // ExecuteCommandRange skips silently if the command is unsupported or disabled
                    // here, and any exception it rethrows is swallowed by the outer catch.
                    this.ExecuteCommandRange(HTML_COMMAND_INSERT_IMAGE, imageLocation);
                }
            }
            catch { }
        }

        public void ChangeProperties(bool findParent)
        {
            // Finds an element whose properties can be edited and opens the properties window for
            // it, or shows a message when none qualifies. With a control selection each selected
            // element is tried, then its nearest supported ancestor. With a text selection and
            // findParent set, the caret's element is tried and then its ancestors. With findParent
            // false and no control selected, nothing is tried and the message is shown.
            try
            {
                if (LogEvents)
                {
                    AddEvent("Start");
                }
                IHTMLControlRange range = GetControlRange();
                IHTMLTxtRange textRange = GetTextRange();
                IHTMLElement element = null;

                if (LogEvents)
                {
                    if (range != null)
                    {
                        AddEvent("Range input OK");
                    }
                    if (textRange != null)
                    {
                        AddEvent("TXT Range input OK");
                    }
                }

                bool isObject = false;
                // A null control range means the selection is text or empty.
                if (range == null)
                {
                    if (findParent && textRange != null)
                    {
                        element = textRange.parentElement();
                        // For example, with the caret inside a table cell, parentElement is the
                        // cell; IsSupportedElement accepts it and the cell's properties are shown
                        // without climbing.
                        if (IsSupportedElement(element))
                        {
                            isObject = ShowElementProperties(element);
                        }
                        if (!isObject)
                        {
                            // FindParentElement returns the element itself if it is already
                            // supported, otherwise its nearest supported ancestor or null.
                            element = FindParentElement(element);
                            isObject = ShowElementProperties(element);
                        }
                        if (LogEvents)
                        {
                            if (element != null)
                            {
                                AddEvent("Element found in text range OK");
                            }
                            else
                            {
                                AddEvent("Element not found in text range");
                            }
                            AddEvent("Is object " + isObject.ToString());
                        }
                    }
                }
                else
                {
                    // The loop stops at the first selected element that could be shown.
                    for (int i = 0; i < range.length; ++i)
                    {
                        try
                        {
                            try
                            {
                                element = range.item(i);
                                isObject = ShowElementProperties(element);
                                if (LogEvents)
                                {
                                    if (element != null)
                                    {
                                        AddEvent("Root Element found OK");
                                    }
                                    else
                                    {
                                        AddEvent("Element not found in root");
                                    }
                                    AddEvent("Root element Is object " + isObject.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                if (LogEvents)
                                {
                                    AddEvent(ex.ToString());
                                }
                            }

                            if (!isObject)
                            {
                                // When the selected control is not handled itself, its nearest
                                // supported ancestor, such as an enclosing table, is tried.
                                element = FindParentElement(element);
                                if (element != null)
                                {
                                    isObject = ShowElementProperties(element);
                                }
                                if (LogEvents)
                                {
                                    if (element != null)
                                    {
                                        AddEvent("Parent Element found OK");
                                    }
                                    else
                                    {
                                        AddEvent("Parent Element not found");
                                    }
                                    AddEvent("Parent element Is object " + isObject.ToString());
                                }
                            }
                        }
                        catch { }
                        if (isObject) { break; }
                    }
                }

                // ShowElementProperties also returns true for phrase elements such as bold text,
                // so the message is suppressed for them even though no window opens.
                if (!isObject)
                {
                    MessageBox.Show(Properties.Resources.NoObjectIsSelected);
                }

                if (LogEvents)
                {
                    try
                    {
                        if (element != null)
                        {
                            AddEvent("Element type=" + element.GetType().ToString());
                        }
                        else
                        {
                            AddEvent("Element = null");
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                if (LogEvents)
                {
                    AddEvent(ex.ToString());
                }
            }
            if (LogEvents)
            {
                AddEvent("End");
            }
        }

        /// <summary>
        /// Find a parent element that can be shown in the properties form. Max 100 loops.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>Element.</returns>
        private IHTMLElement FindParentElement(IHTMLElement element)
        {
            // Walks up parentElement until an element IsSupportedElement accepts, and returns that
            // element. Returns null when the top of the document is passed, the element reached
            // after 100 steps if none qualified, or the current element if a COM call throws. A
            // null input comes back as null.
            if (element != null)
            {
                for (int i = 0; i < 100; i++)
                {
                    // find de object
                    try
                    {
                        if (IsSupportedElement(element))
                        {
                            break;
                        }
                        element = element.parentElement;
                        if (element == null)
                        {
                            break;
                        }
                        else
                        {
                            if (LogEvents)
                            {
                                AddEvent(string.Format("Find Element type={0}, Id={1}, OuterHtml={2}",
                                    element.GetType().ToString(), element.id, element.outerHTML));
                            }
                        }
                    }
                    catch { break; }
                }
            }
            return element;
        }

        /// <summary>
        /// Show the properties of the DOM element
        /// </summary>
        /// <param name="element">DOM element object.</param>
        /// <returns>False is not a supported element.</returns>
        private bool ShowElementProperties(IHTMLElement element)
        {
            // Opens the properties window for an image, table or table cell and returns true; also
            // returns true for a phrase element without showing anything. For any other type it
            // returns false and hands the type, id and a yyMMddHHmm time stamp to
            // C_FunctionsHtmlEditor.SetUserValue under "UnknownDesignObject". A handled element
            // clears that value with null.
            bool found = false;
            try
            {
                HTMLImg elemImg = null;
                HTMLTable elemTable = null;
                HTMLTableCell elemCell = null;
                HTMLPhraseElement elemBold = null;
                if (element != null)
                {
                    elemImg = element as HTMLImg;
                    elemTable = element as HTMLTable;
                    elemBold = element as HTMLPhraseElement;
                    elemCell = element as HTMLTableCell;
                    if (LogEvents)
                    {
                        AddEvent(string.Format("Show Element type={0}, Id={1}, OuterHtml={2}",
                            element.GetType().ToString(), element.id, element.outerHTML));
                        if (element.parentElement != null)
                        {
                            AddEvent(string.Format("Show Parent Element type={0}, Id={1}, OuterHtml={2}",
                                element.parentElement.GetType().ToString(), element.parentElement.id, element.parentElement.outerHTML));
                        }
                    }
                    if (elemImg != null)
                    {
                        found = true;
                        ShowProperties(elemImg);
                    }
                    if (elemTable != null)
                    {
                        found = true;
                        ShowProperties(elemTable);
                    }
                    if (elemCell != null)
                    {
                        found = true;
                        ShowProperties(elemCell);
                    }
                    try
                    {
                        if (!found)
                        {
                            string temp = string.Format("Ty={0}, Id={1}, Ti={2}",
                                 element.GetType().ToString(), element.id, DateTime.Now.ToString("yyMMddHHmm"));
                            C_FunctionsHtmlEditor.SetUserValue("UnknownDesignObject", temp);
                        }
                        else
                        {
                            C_FunctionsHtmlEditor.SetUserValue("UnknownDesignObject", null);
                        }
                    }
                    catch { }
                    // Checked after the SetUserValue call, so a phrase element is recorded as
                    // unknown yet still reported as found.
                    if (elemBold != null)
                    {
                        found = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (LogEvents)
                {
                    AddEvent(ex.ToString());
                }
            }
            return found;
        }

        /// <summary>
        /// Returns True for a supported properties editing element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool IsSupportedElement(IHTMLElement element)
        {
            // True for table cells, rows, tables and images; used as the stop condition when
            // climbing parents and as the first check on the caret's element.
            bool result = false;

            if (element is IHTMLTableCell || element is HTMLTableRow || element is HTMLTable || element is HTMLImg)
            {
                result = true;
            }

            return result;
        }

        private void ShowProperties(object obj)
        {
            // Keeps one topmost properties window owned by this control: creates it on first use
            // or after it was closed and disposed, hands it the object and the button color, and
            // shows it only if hidden, so selecting another element retargets the open window.
            try
            {
                if (_formProperties == null || _formProperties.IsDisposed)
                {
                    _formProperties = new FormProperties();
                }
                _formProperties.TopMost = true;
                _formProperties.ObjectProperties = obj;
                _formProperties.ButtonBgColor = ButtonBgColor;
                if (!_formProperties.Visible)
                {
                    _formProperties.Show(this);
                }
            }
            catch { }
        }

        public void InsertImagePrompt()
        {
            // Opens the image dialog prefilled from the selected image, then inserts an image at
            // the text selection and sets its alt text and alignment. If a non-image control is
            // selected, the thrown HtmlEditorException is caught by the outer catch, so the dialog
            // never appears.
            try
            {
                string alt = string.Empty;
                string href = string.Empty;
                ImageAlignOption imageAlign = ImageAlignOption.Left;
                IHTMLElement element = null;

                element = GetFirstControl();
                if (element != null)
                {
                    if (IsStringEqual(element.tagName, IMAGE_TAG))
                    {
                        IHTMLImgElement image = (IHTMLImgElement)element;
                        href = image.href;
                        alt = image.alt;
                        if (image.align != null)
                        {
                            // The stored align text is parsed without case, for example "middle"
                            // becomes Middle and an unknown value falls back to Left.
                            imageAlign = (ImageAlignOption)TryParseEnum(
                                typeof(ImageAlignOption), image.align, ImageAlignOption.Left);
                        }
                    }
                    else
                    {
                        throw new HtmlEditorException("Can only Insert an Image over a previous Image.", HTML_COMMAND_INSERT_IMAGE);
                    }
                }

                using (EnterImageForm promptImageInsertForm = new EnterImageForm())
                {
                    promptImageInsertForm.ImageLink = href;
                    promptImageInsertForm.ImageText = alt;
                    promptImageInsertForm.ImageAlign = imageAlign;
                    DefineDialogProperties(promptImageInsertForm);

                    if (promptImageInsertForm.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        href = promptImageInsertForm.ImageLink;
                        alt = promptImageInsertForm.ImageText;
                        imageAlign = promptImageInsertForm.ImageAlign;

                        // An empty link inserts nothing, even after OK.
                        if (href != string.Empty)
                        {
                            this.ExecuteCommandRange(HTML_COMMAND_INSERT_IMAGE, href);
                            // Reads the first selected control after the insert; if it is not an
                            // image, alt and align are left unset.
                            element = GetFirstControl();
                            if (element != null)
                            {
                                if (alt == string.Empty)
                                {
                                    // Without alt text the link itself becomes the alt text.
                                    alt = href;
                                }
                                if (IsStringEqual(element.tagName, IMAGE_TAG))
                                {
                                    IHTMLImgElement image = (IHTMLImgElement)element;
                                    image.alt = alt;
                                    // Left is the dialog default and is never written as an
                                    // attribute; other values are lowercased, for example TextTop
                                    // becomes "texttop".
                                    if (imageAlign != ImageAlignOption.Left)
                                    {
                                        image.align = imageAlign.ToString().ToLower();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private object TryParseEnum(Type enumType, string stringValue, object defaultValue)
        {
            // Case-insensitive parse that returns defaultValue instead of throwing, for example
            // "RIGHT" gives Right while "" or "x" give the default.
            object result = defaultValue;
            ///ALTERNATIVE FOR Enum.TryParse (not present in .NET 2.0, so here's a workaround)
            try
            {
                result = Enum.Parse(enumType, stringValue, true);
            }
            catch (System.Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        //Common appearance settings for all dialogs
        private void DefineDialogProperties(Form dialog)
        {
            // Copies the host form's font, colors, cursor and text direction onto the dialog and
            // centers it on its parent; ParentForm must not be null, or a NullReferenceException
            // reaches the caller.
            dialog.Font = this.ParentForm.Font;
            dialog.ForeColor = this.ParentForm.ForeColor;
            dialog.BackColor = this.ParentForm.BackColor;
            dialog.Cursor = this.ParentForm.Cursor;
            dialog.RightToLeft = this.ParentForm.RightToLeft;
            dialog.StartPosition = FormStartPosition.CenterParent;
        }

        private IHTMLElement GetFirstControl()
        {
            IHTMLSelectionObject selection;
            IHTMLControlRange range;
            // Returns the first element of a control selection, or null for text, empty or failed
            // selections; InsertImagePrompt uses it both before the dialog and right after
            // inserting.
            IHTMLElement element = null;
            try
            {
                //Object that may be returned
                selection = _ihtmlDocument.selection;
                if (IsStringEqual(selection.type, SELECT_TYPE_CONTROL))
                {
                    range = (IHTMLControlRange)selection.createRange();
                    if (range.length > 0)
                    {
                        element = range.item(0); //Get selected object
                    }
                }
            }
            catch (Exception)
            {
                element = null;
            }

            return element;
        }

        //Verifies if a command is active in region, then executes it
        private void ExecuteCommandRange(string command, object data)
        {
            // A control selection gives a null text range, so the command goes to the document,
            // which acts on the selected control. Without a browser document the image goes into
            // the held source.
            if (webBrowserEditor.Document == null && command == HTML_COMMAND_INSERT_IMAGE)
            {
                InsertHtml(string.Format("<img src=\"{0}\">", data));
                return;
            }
            IHTMLTxtRange range = GetTextRange();
            if (range == null)
            {
                ExecCommand(command, false, data);
                return;
            }
            ExecuteCommandRange(range, command, data);
        }

        //Verifies if a command is active in region, then executes it
        private void ExecuteCommandRange(IHTMLTxtRange range, string command, object data)
        {
            // Runs the command only when the range exists and the browser reports the command as
            // supported and enabled, otherwise returns silently; exceptions propagate to the
            // caller.
            try
            {
                //Verifies the selection exists, and the command is supported and enabled
                if ((range != null) &&
                    (range.queryCommandSupported(command)) &&
                    (range.queryCommandEnabled(command)))
                {
                    range.execCommand(command, false, data);
                }
            }
            catch (Exception ExceptionObject)
            {
                throw ExceptionObject;
            }
        }

        /// <summary>
        /// Makes a comparison between two strings.
        /// </summary>
        /// <param name="tagText">Tag text.</param>
        /// <param name="tagType">Tag type.</param>
        /// <returns>True if they are equal.</returns>
        private bool IsStringEqual(string tagText, string tagType)
        {
            // Compares ignoring case under the current culture; two nulls count as equal, while a
            // null against a non-null string does not.
            if (string.Compare(tagText, tagType, true) == 0)
            {
                return true;
            }

            return false;
        }

        public void ShowTextHtml(string textHtml, Control controlReturnFocus = null)
        {
            // Remembers which control should regain focus, then loads the source; ReturnFocus
            // focuses that control after writing and on every later DocumentCompleted.
            _controlReturnFocus = controlReturnFocus;
            TextHtml = textHtml;
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Browsable(false)]
        public string TextHtml
        {
            get
            {
                // Editable mode returns the live browser source including user edits; read-only
                // mode, or a browser without a document (no rendering engine, as under Mono),
                // returns the stored source, and never null.
                if (!_readOnly && webBrowserEditor.Document != null)
                {
                    return webBrowserEditor.DocumentText;
                }
                else
                {
                    if (_textHtml != null)
                    {
                        return _textHtml;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            set
            {
                try
                {
                    // In editable mode this puts contenteditable="true" on the body tag; in
                    // read-only mode the attribute is only removed. A null source makes the helper
                    // fail internally and come back as null.
                    value = SetContentEditableAttribute(value);
                    _textHtml = value;
                    _isFocused = this.webBrowserEditor.Focused;
                    webBrowserEditor.Parent = panelWebBrowser;
                    // Patches any remaining ContentEditable= value in _textHtml to true or false;
                    // _originalText on the next line is taken from value, which this patch does
                    // not change.
                    ChangeContentEditable();
                    _originalText = value;
                    // Read-only mode allows navigation so that Navigating can hand clicked links
                    // to the default handler; editable mode blocks it.
                    webBrowserEditor.AllowNavigation = _readOnly;

                    // Resets the browser to a minimal page first, so that Document and DomDocument
                    // refer to a fresh document before design mode is changed.
                    webBrowserEditor.DocumentText = "<html></html>";

                    if (!_readOnly)
                    {
                        object mshtml = webBrowserEditor.Document.DomDocument;
                        // The cast assumes the browser hosts MSHTML; every selection helper in
                        // this class reads the resulting interface.
                        _ihtmlDocument = (IHTMLDocument2)mshtml;

                        if (LogEvents)
                        {
                            if (_ihtmlDocument != null)
                            {
                                AddEvent("_ihtmlDocument starting OK");
                            }
                            else
                            {
                                AddEvent("_ihtmlDocument starting False");
                                try
                                {
                                    AddEvent("Type of DomDocument" + mshtml.GetType());
                                }
                                catch { }
                            }
                        }
                        // Waits only if the reset page is still loading, for at most 30 seconds.
                        WaitForComplete();
                        if (this.webBrowserEditor.Document != null)
                        {
                            // Compared in lowercase, so any casing of "on" counts as already on.
                            if (_ihtmlDocument.designMode.ToLower() != "on")
                            {
                                _ihtmlDocument.designMode = "On";
                            }
                        }
                        // Writes the source only when it differs from what the browser holds; an
                        // empty source gets a blank body instead, and design mode is set again in
                        // that branch.
                        if (!string.IsNullOrEmpty(_textHtml) && !_textHtml.Equals(this.webBrowserEditor.DocumentText))
                        {
                            webBrowserEditor.Document.OpenNew(false).Write(_textHtml);
                            // DoEvents lets the browser process the write before the next step.
                            Application.DoEvents();
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(_textHtml))
                            {
                                webBrowserEditor.Document.OpenNew(false).Write("<html><body></body></html>");
                                Application.DoEvents();
                            }
                            _ihtmlDocument.designMode = "On";
                        }
                    }
                    else
                    {
                        // Read-only path: design mode off, source written, page fully refreshed,
                        // then an early return that skips SetEditableAttribude and ReturnFocus.
                        if (this.webBrowserEditor.Document != null)
                        {
                            object mshtml = webBrowserEditor.Document.DomDocument;
                            _ihtmlDocument = (IHTMLDocument2)mshtml;
                            if (_ihtmlDocument.designMode.ToLower() != "off")
                            {
                                _ihtmlDocument.designMode = "Off";
                            }
                        }
                        webBrowserEditor.Document.OpenNew(false).Write(_textHtml);
                        webBrowserEditor.Refresh(WebBrowserRefreshOption.Completely);
                        return;
                    }

                    // Null becomes empty before the final write.
                    if (_textHtml == null)
                    {
                        _textHtml = string.Empty;
                    }
                    // The source is written again and the page refreshed, after which the body
                    // attribute is set on the live DOM to match _readOnly.
                    webBrowserEditor.Document.OpenNew(false).Write(_textHtml);
                    webBrowserEditor.Refresh(WebBrowserRefreshOption.Completely);
                    SetEditableAttribude();
                    //To return focus o other control
                    ReturnFocus();
                }
                catch { }
            }
        }

        /// <summary>
        /// Wait for the browser to complete reading the message text to html.
        /// </summary>
        private void WaitForComplete()
        {
            // Waits only if the document is still loading. It then pumps window messages until the
            // document reports complete or interactive, or 30 seconds pass. It always ends by
            // returning focus.
            if (_ihtmlDocument.readyState == "loading")
            {
                DateTime start = DateTime.Now;
                while (_ihtmlDocument.readyState != "complete" && _ihtmlDocument.readyState != "interactive")
                {
                    Application.DoEvents();
                    // 30 seconds for slow computers
                    if (DateTime.Now > start.AddSeconds(30))
                    {
                        break;
                    }
                }
            }
            ReturnFocus();
        }

        /// <summary>
        /// Restore the focus to it's original place
        /// </summary>
        private void ReturnFocus()
        {
            // Re-enables the browser panel, then moves focus to the control passed to
            // ShowTextHtml; a null target leaves focus where it is.
            panelWebBrowser.Enabled = true;
            if (_controlReturnFocus != null)
            {
                _controlReturnFocus.Focus();
            }
        }

        public void Body_KeyPress(object sender, HtmlElementEventArgs args)
        {
        }

        [System.Runtime.InteropServices.DispId(0)]
        public void OnDocumentKeyPress(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Allows the editing in teh browser, dependind of the reading only
        /// </summary>
        private void ChangeContentEditable()
        {
            try
            {
                // Sets the first ContentEditable= value in _textHtml, matched in any case, to the
                // bare word true or false. The old value runs up to the next space and is replaced
                // only if at most 7 characters long, enough for "false" in quotes. For example, in
                // read-only mode contenteditable="true" followed by a space becomes
                // contenteditable=false. With no later space the length is negative, Remove throws
                // and the text is left as it was.
                if (_textHtml != null)
                {
                    bool editable = !_readOnly;
                    string result = "ContentEditable=";
                    int pos = _textHtml.IndexOf(result, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        int posFin = _textHtml.IndexOf(" ", pos + result.Length);
                        int largo = posFin - pos - result.Length;
                        if (largo <= 7)
                        {
                            _textHtml = _textHtml.Remove(pos + result.Length, largo);
                            _textHtml = _textHtml.Insert(pos + result.Length, editable.ToString().ToLower());
                        }
                    }
                }
            }
            catch { }
        }

        //Add a handler exposed for the event
        public new event EventHandler DocumentCompleted;

        //Update the event

        private void webBrowserEditor_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Re-raises the browser's DocumentCompleted to users of this control with the browser
            // as sender, then restores focus, so every completed load hands focus back to the
            // caller's control.
            if (DocumentCompleted != null)
            {
                DocumentCompleted(sender, e);
            }
            ReturnFocus();
        }

        /// <summary>
        /// Let Edit HTML.
        /// </summary>
        private void EditHtmlSource()
        {
            try
            {
                // Shows the browser's current source in a modal text dialog. On OK in editable
                // mode, the edited source replaces the document and _textHtml. _originalText is
                // not touched, so Updated then reports true when the text differs. In read-only
                // mode the text box is read-only and the result is ignored.
                FormTextEditor f = new FormTextEditor();
                f.textBoxSource.ReadOnly = _readOnly;
                f.textBoxSource.Text = webBrowserEditor.Document != null ? webBrowserEditor.DocumentText : _textHtml;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (!_readOnly)
                    {
                        _textHtml = f.textBoxSource.Text;
                        webBrowserEditor.Document.OpenNew(false);
                        webBrowserEditor.Document.Write(_textHtml);
                    }
                }
            }
            catch { }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Updated
        {
            get
            {
                // Recomputed on every read, so a value assigned through the setter is overwritten
                // by the next read. It is true when the browser source differs from the source
                // last set through TextHtml. If _originalText is null, the comparison throws and
                // false is returned.
                _updated = false;
                try
                {
                    if (_textHtml != null)
                    {
                        _updated = !_originalText.Equals(webBrowserEditor.Document != null ? webBrowserEditor.DocumentText : _textHtml);
                    }
                }
                catch { }
                return _updated;
            }
            set
            {
                _updated = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public System.Windows.Forms.BorderStyle WebBrowserBorderStyle
        {
            get { return panelWebBrowser.BorderStyle; }
            set { panelWebBrowser.BorderStyle = value; }
        }

        ///End of routines and event handlers


        //Write result of encapsulation to properties of control
        [System.ComponentModel.Browsable(true)]
        public bool NewLineBr
        {
            get
            {
                return _newLineBr;
            }
            set
            {
                _newLineBr = value;
                try
                {
                    // The menu item shows the opposite state: checked means standard Enter
                    // handling, with _newLineBr false.
                    toolStripMenuItemStandard.Checked = !value;
                }
                catch { }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                // Hides all editing UI and allows navigation only when read-only, then updates the
                // body attribute of the current document. Design mode itself is switched only in
                // the TextHtml setter, so the text must be set again for the change to take full
                // effect.
                _readOnly = value;
                toolStripButtons.Visible = !_readOnly;
                toolStripMenuItemStandard.Visible = !_readOnly;
                toolStripSeparatorStandard.Visible = !_readOnly;
                toolStripMenuItemPaste.Visible = !_readOnly;
                insertImageToolStripMenuItem.Visible = !_readOnly;
                webBrowserEditor.CausesValidation = !_readOnly;
                webBrowserEditor.AllowNavigation = _readOnly;
                SetEditableAttribude();
            }
        }

        /// <summary>
        /// Set Editable Attribute in the browser document
        /// </summary>
        private void SetEditableAttribude()
        {
            // Sets contenteditable on the live body element to true in editable mode; in read-only
            // mode sets it to false and then removes it through the MSHTML body. Does nothing
            // while no body is loaded, and swallows any COM failure.
            try
            {
                string editableAttribute = "contenteditable";

                /////Get the document and set its editable attribute
                HtmlDocument document = webBrowserEditor.Document;
                if (document.Body != null)
                {
                    if (!_readOnly)
                    {
                        document.Body.SetAttribute(editableAttribute, "true");
                    }
                    else
                    {
                        document.Body.SetAttribute(editableAttribute, "false");

                        HtmlElement body = document.Body;
                        if (body != null)
                        {
                            HTMLBody variableHTMLBody = body.DomElement as HTMLBody;
                            variableHTMLBody.removeAttribute(editableAttribute, 1);
                        }
                    }
                }
            }
            catch { }
        }

        public string SetContentEditableAttribute(string hmlSource)
        {
            // Returns the source with the body tag's contenteditable attribute replaced by "true"
            // when editable, or removed when read-only; on any failure the input comes back
            // unchanged.
            string result = hmlSource;
            try
            {
                string editableAttribute = "contenteditable";
                string value = null;
                if (!_readOnly)
                {
                    value = "true";
                }
                result = SetHtmlAttribute(result, "body", editableAttribute, value);
            }
            catch { }
            return result;
        }

        public static string SetHtmlAttribute(string htmlSource, string tagName, string attrName, string value)
        {
            // Text-level edit of the first tag whose name starts with tagName, in any case. It
            // removes an existing value of attrName inside that tag, then inserts attrName="value"
            // right after the tag name unless value is null.
            string result = htmlSource;
            try
            {
                bool remplazada = false;
                // Finds "<" plus the tag name case-insensitively, for example "<BODY"; the tag is
                // taken to end at the first ">" after it.
                int pos = result.IndexOf(string.Format("<{0}", tagName), StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    int posFin = result.IndexOf(">", pos, StringComparison.CurrentCultureIgnoreCase);
                    {
                        if (posFin >= 0)
                        {
                            // The attribute is searched from the tag start; a match past the tag's
                            // ">" means the tag lacks it, and the new attribute is simply
                            // inserted.
                            int posAtrib = result.IndexOf(attrName, pos, StringComparison.CurrentCultureIgnoreCase);
                            if (posAtrib >= 0)
                            {
                                if (posAtrib < posFin)
                                {
                                    // Example <body contenteditable="false">: pos 0, posAtrib 6,
                                    // "=" at 21 and posFin 29, so the scan starts at 22.
                                    int posIgual = result.IndexOf("=", posAtrib + attrName.Length, StringComparison.CurrentCultureIgnoreCase);
                                    int posFinValue = posFin;
                                    if (posIgual >= 0 && posIgual < posFin)
                                    {
                                        posIgual = posIgual + 1;
                                        char quote = '\0';
                                        string tempValue = null;
                                        string ch;
                                        bool stop = false;
                                        // Line breaks and "!" are skipped. A quote met before any
                                        // value character opens a quoted value and the matching
                                        // quote ends it; in an unquoted value the first space ends
                                        // it. In the example the quote at 22 opens, "false" is
                                        // collected from 23 to 27, and the quote at 28 stops the
                                        // scan with posFinValue 28.
                                        for (int i = posIgual; i < posFinValue; ++i)
                                        {
                                            ch = result[i].ToString();
                                            switch (ch)
                                            {
                                                case "\r":
                                                case "\n":
                                                    break;
                                                case "\"":
                                                case "'":
                                                    if (quote == result[i])
                                                    {
                                                        posFinValue = i;
                                                        stop = true;
                                                    }
                                                    else if (quote == '\0' && tempValue == null)
                                                    {
                                                        quote = result[i];
                                                    }
                                                    break;
                                                case " ":
                                                    if (tempValue != null && quote == '\0')
                                                    {
                                                        posFinValue = i - 1;
                                                        stop = true;
                                                    }
                                                    break;
                                                case "!":
                                                    // '!' is leter for :!important words
                                                    break;
                                                default:
                                                    tempValue = tempValue + result[i];
                                                    break;
                                            }
                                            if (stop)
                                            {
                                                break;
                                            }
                                        }
                                        if (!stop)
                                        {
                                            // the value ends at the tag end; keep the closing '>'
                                            posFinValue = posFin - 1;
                                        }
                                        // Removes from the attribute name through the value end,
                                        // 28 - 6 + 1 = 23 characters in the example, leaving
                                        // "<body >"; an empty value collects nothing, and nothing
                                        // is removed.
                                        if (tempValue != null)
                                        {
                                            result = result.Remove(posAtrib, posFinValue - posAtrib + 1);
                                        }
                                        remplazada = true;
                                    }
                                }
                                else
                                {
                                    remplazada = true;
                                }
                            }
                            else
                            {
                                // The tag has no such attribute, so only an insert is needed.
                                remplazada = true;
                            }
                            // If the name appears inside the tag with no "=" before the tag end,
                            // remplazada stays false and nothing is inserted.
                            if (remplazada && value != null)
                            {
                                // Inserts after "<" and the tag name, at 0 + 1 + 4 = 5 in the
                                // example, giving <body contenteditable="true" >.
                                result = result.Insert(pos + 1 + tagName.Length, string.Format(" {0}=\"{1}\"", attrName, value));
                            }
                        }
                    }
                }
            }
            catch { }
            return result;
        }

        private void editHtmlSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditHtmlSource();
        }

        public void ExecCommand(string command)
        {
            // Asks the browser to show its own UI if the command has one, with no value.
            ExecCommand(command, true, null);
        }

        public void ExecCommand(string command, bool showUI, object value)
        {
            // Forwards to the browser document's ExecCommand; while no document is loaded only
            // CreateLink acts, putting the link, with its address as text, into the held source.
            if (this.webBrowserEditor.Document != null)
            {
                this.webBrowserEditor.Document.ExecCommand(command, showUI, value);
            }
            else if (command == "CreateLink" && value != null)
            {
                InsertHtml(string.Format("<a href=\"{0}\">{0}</a>", value));
            }
        }
        //Methods of all visible tools in the HTML editor

        //Actions menu
        public void Cut()
        {
            ExecCommand("cut");
        }

        public void Copy()
        {
            ExecCommand("copy");
        }

        public void Paste()
        {
            ExecCommand("paste");
        }

        public void SelectAll()
        {
            ExecCommand("SelectAll");
        }

        public void Print()
        {
            ExecCommand("Print");
        }

        //Edition tab
        public void Bold()
        {
            ExecCommand("Bold");
        }

        public void Italic()
        {
            ExecCommand("Italic");
        }

        public void Underline()
        {
            ExecCommand("Underline");
        }

        public void FontName(string fontName)
        {
            ExecCommand("FontName", true, fontName);
        }

        public void FontSize(string fontSize)
        {
            ExecCommand("FontSize", true, fontSize);
        }

        public void FontColor(string foreColor)
        {
            // Expects HTML color text as produced by ColorTranslator.ToHtml.
            ExecCommand("ForeColor", true, foreColor);
        }

        public void BackgroundColor(string backColor)
        {
            ExecCommand("BackColor", true, backColor);
        }

        //Formatting tab
        public void JustifyLeft()
        {
            ExecCommand("JustifyLeft");
        }

        public void JustifyCenter()
        {
            ExecCommand("JustifyCenter");
        }

        public void JustifyRight()
        {
            ExecCommand("JustifyRight");
        }

        public void InsertOrderedList()
        {
            ExecCommand("InsertOrderedList");
        }

        public void InsertUnorderedList()
        {
            ExecCommand("InsertUnorderedList");
        }

        //Methods for Insert tab support

        public void CreateLink(bool showUI = false, string url = null)
        {
            // With showUI, asks for the link in a dialog prefilled with url and applies it only on
            // OK with a non-empty value. Without showUI, url is applied directly as the CreateLink
            // value, even when null. Exceptions are swallowed.
            try
            {
                if (showUI)
                {
                    FormInsertHyperlink hyperLinkForm = new FormInsertHyperlink();
                    hyperLinkForm.buttonCancel.BackColor = ButtonBgColor;
                    hyperLinkForm.buttonClose.BackColor = ButtonBgColor;

                    hyperLinkForm.HyperLink = url;
                    if (hyperLinkForm.ShowDialog(this) == DialogResult.OK)
                    {
                        string hyperLink = hyperLinkForm.HyperLink;
                        if (!string.IsNullOrEmpty(hyperLink))
                        {
                            this.ExecCommand("CreateLink", false, hyperLink);
                        }
                    }
                }
                else
                {
                    this.ExecCommand("CreateLink", false, url);
                }
            }
            catch { }
        }

        public void UnLink()
        {
            // Removes the link around the selection through the browser's UnLink command; the
            // value argument is a fixed string.
            this.ExecCommand("UnLink", false, "http://none.none");
        }

        ///eventos para aceptar menu contextual.
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The context menu and toolbar handlers below only forward to the public command
            // methods, so behavior changes belong there.
            Cut();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void buttonAddTo_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void buttonPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void buttonBold_Click(object sender, EventArgs e)
        {
            Bold();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            Bold();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            Italic();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            Underline();
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // The chosen color becomes HTML color text applied as the font color; Cancel leaves
            // the selection unchanged.
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                FontColor(System.Drawing.ColorTranslator.ToHtml(this.colorDialog.Color));
            }
        }

        private void toolStripComboBoxFonts_Click(object sender, EventArgs e)
        {
        }

        private void toolStripComboBoxFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetSelectedFont();
        }

        private void SetSelectedFont()
        {
            // Applies the chosen name to the current selection through the FontName command.
            FontName(toolStripComboBoxFont.SelectedItem.ToString());
        }

        private void SetSelectedFontSize()
        {
            FontSize(toolStripComboBoxFontSize.SelectedItem.ToString());
        }

        private void toolStripComboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetSelectedFontSize();
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            if (this.colorDialogBack.ShowDialog() == DialogResult.OK)
            {
                BackgroundColor(System.Drawing.ColorTranslator.ToHtml(this.colorDialogBack.Color));
            }
        }

        private void toolStripButton7_Click_1(object sender, EventArgs e)
        {
            JustifyLeft();
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            JustifyCenter();
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            JustifyRight();
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            InsertOrderedList();
        }

        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            InsertUnorderedList();
        }

        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            CreateLink(true);
        }

        private void toolStripButton15_Click(object sender, EventArgs e)
        {
            UnLink();
        }

        private void webBrowserEditor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only an unmodified Enter is rewritten. The key still reaches the browser, so a
            // queued Backspace undoes its break and Shift+Enter inserts a line break instead.
            // SendKeys targets the active window, so the editor must still have focus.
            if (_newLineBr && e.KeyData == Keys.Return && !e.Shift && !e.Control && !e.Alt)
            {
                SendKeys.Send("{BS}"); //Backspace
                SendKeys.Send("+{ENTER}");
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item, so its new state decides the mode:
            // checked gives standard Enter behavior.
            _newLineBr = !toolStripMenuItemStandard.Checked;
        }

        private void webBrowserEditor_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Runs only if the browser lacked focus when TextHtml was last set; it hides and
            // re-shows the browser and re-enables its panel.
            if (!_isFocused)
            {
                webBrowserEditor.Visible = false;
                panelWebBrowser.Enabled = true; // Trying to fix focus on compose window
                webBrowserEditor.Visible = true;
            }
        }

        private void webBrowserEditor_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            // about:blank is the page that DocumentText and OpenNew load, so it is let through, in
            // any case; every other target is cancelled.
            if (url != null && url.ToLower() != "about:blank")
            {
                e.Cancel = true; // Block any navigated pages
                // Only absolute http, https and mailto targets are opened, each by the system's
                // default handler; other schemes such as file are just blocked.
                if (IsBrowserLink(e.Url))
                {
                    System.Diagnostics.Process.Start(url); // open url in the default browser
                }
            }
        }

        /// <summary>
        /// Returns True for links that are handed to the default browser or mail program
        /// </summary>
        private static bool IsBrowserLink(Uri uri)
        {
            // Relative URIs are rejected before Scheme is read, because Scheme throws for a
            // relative URI.
            return uri != null && uri.IsAbsoluteUri &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        private void webBrowserEditor_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            if (e.CurrentProgress == e.MaximumProgress)
            {
                // A finished load stops timerOriginalText.
                timerOriginalText.Enabled = false;
            }
            //When load a empty page
            if (e.MaximumProgress == e.CurrentProgress && e.CurrentProgress == 0 && webBrowserEditor.Focused && !_isFocused)
            {
                // A progress report of 0 out of 0 marks an empty page; if the browser took focus
                // it did not have before, focus goes back to the caller's control.
                ReturnFocus();
            }
        }

        private void webBrowserEditor_Validated(object sender, EventArgs e)
        {
        }

        private void timerOriginalText_Tick(object sender, EventArgs e)
        {
        }

        private void webBrowserEditor_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void toolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void toolstripInsertImage_Click(object sender, EventArgs e)
        {
            InsertImageDialog();
        }

        private void InsertImageDialog()
        {
            // The chosen file path becomes the image source; Cancel does nothing.
            if (openFileDialogImage.ShowDialog() == DialogResult.OK)
            {
                this.InsertImage(openFileDialogImage.FileName);
            }
        }

        private void insertImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertImageDialog();
        }

        public void InsertHtml(string htmlText)
        {
            try
            {
                // Pastes raw markup over the current selection or at the caret. With a control
                // selected the cast fails, and an exception carrying the resource message is
                // thrown with the cast error inside. Other exceptions pass through unchanged.
                if (webBrowserEditor.Document == null)
                {
                    // No browser document: the markup goes into the held source, at the end of its body.
                    string text = _textHtml ?? string.Empty;
                    int pos = text.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
                    _textHtml = pos >= 0 ? text.Insert(pos, htmlText) : text + htmlText;
                    return;
                }
                IHTMLTxtRange range = (IHTMLTxtRange)_ihtmlDocument.selection.createRange();
                range.pasteHTML(htmlText);
            }
            catch (InvalidCastException ex)
            {
                throw new Exception(Properties.Resources.InvalidCastException, ex);
            }
        }

        private void toolstripEditUndo_Click(object sender, EventArgs e)
        {
            // Undo and Redo use the browser's own edit history.
            ExecCommand("Undo");
        }

        private void toolstripEditRedo_Click(object sender, EventArgs e)
        {
            ExecCommand("Redo");
        }

        private void toolstripInsertLine_Click(object sender, EventArgs e)
        {
            ExecCommand("InsertHorizontalRule");
        }

        private void toolStripButtonProperties_Click(object sender, EventArgs e)
        {
            ChangeProperties(true);
        }

        private void toolStripButtonInsertTabke_Click(object sender, EventArgs e)
        {
            InsertTable();
        }

        /// <summary>
        /// Perform the actual Table Insert
        /// </summary>
        private void InsertTable()
        {
            // Asks for row and column counts and pastes an empty bordered table over the current
            // text selection; with a control selected no text range exists and nothing happens.
            try
            {
                IHTMLTxtRange range = GetTextRange();

                if (range != null)
                {
                    string selectedTextHTML = range.htmlText;

                    FormInsertTable insertTableForm = new FormInsertTable();
                    insertTableForm.buttonCancel.BackColor = ButtonBgColor;
                    insertTableForm.buttonClose.BackColor = ButtonBgColor;

                    if (insertTableForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // For example, 2 rows and 3 columns give <table border="1">, then two <tr>
                        // elements each holding three empty <td></td> cells, then </table>; zero
                        // rows give an empty table.
                        string page = "<table border=\"1\">";
                        for (int rowCount = 0; rowCount < (int)insertTableForm.numericUpDownRows.Value; rowCount++)
                        {
                            page += "<tr>";
                            for (int colCount = 0; colCount < (int)insertTableForm.numericUpDownColums.Value; colCount++)
                            {
                                page += "<td></td>";
                            }
                            page += "</tr>";
                        }
                        page += "</table>";

                        //fix to prevent changing pos del cursor
                        range.getBookmark();
                        // pasteHTML replaces any selected text with the table.
                        range.pasteHTML(page);
                        range.findText(page, 0x3fffffff, 0);
                    }
                }
            }
            catch { }
        }

        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            FindOrReplace();
        }

        private void FindOrReplace()
        {
            try
            {
                // The search form is created once and reused; OnSearch is attached only when a new
                // form is built.
                if (formSearchReplace == null || formSearchReplace.IsDisposed)
                {
                    formSearchReplace = new FormSearch();
                    formSearchReplace.OnSearch += formSearchReplace_OnSearch;
                }
            }
            catch { }
            // Hiding first lets Show(this) run again on a window that is already open.
            formSearchReplace.Visible = false;
            formSearchReplace.Show(this);
        }

        //Search the string
        private void formSearchReplace_OnSearch(object sender, FormSearch.SearchArg e)
        {
            // Every search starts from the current selection, and the result goes back to the form
            // through e.Found.
            e.Found = FindText(e.SearchText, 0x3fffffff, e.Mode, e.Forward, e.ReplaceText);
        }

        private void objectPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeProperties(true);
        }

        private void insertTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertTable();
        }

        private void findOrReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindOrReplace();
        }

        /// <summary>
        /// Carries the name of the failed editor operation in Operation, which is empty when none
        /// is given.
        /// </summary>
        public class HtmlEditorException : ApplicationException
        {
            private string _operationName;

            public string Operation
            {
                get { return _operationName; }
                set { _operationName = value; }
            }

            public HtmlEditorException()
            {
                _operationName = string.Empty;
            }

            public HtmlEditorException(string message)
                : base(message)
            {
                _operationName = string.Empty;
            }

            public HtmlEditorException(string message, Exception inner)
                : base(message, inner)
            {
                _operationName = string.Empty;
            }

            public HtmlEditorException(string message, string operation)
                : base(message)
            {
                _operationName = operation;
            }

            public HtmlEditorException(string message, string operation, Exception inner)
                : base(message, inner)
            {
                _operationName = operation;
            }
        }

        /// <summary>
        /// The names match HTML image align values; InsertImagePrompt lowercases the name when
        /// writing, and TryParseEnum reads attribute values back without regard to case.
        /// </summary>
        public enum ImageAlignOption
        {
            AbsBottom = 0,
            AbsMiddle = 1,
            Baseline = 2,
            Bottom = 3,
            Left = 4,
            Middle = 5,
            Right = 6,
            TextTop = 7,
            Top = 8,
        }
    }
}
