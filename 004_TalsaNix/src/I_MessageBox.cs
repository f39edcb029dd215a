/*
 * Builds and runs a modal message dialog. Each static Show overload creates a new instance, sets
 * the caption, message text, icon and button set, then blocks in ShowDialog and returns the
 * DialogResult of the button that closed the form. Button placement and focus wait for the Shown
 * event, because only then are the buttons' Visible flags and the panel width final. The
 * default-button choice travels from Show to that handler through the pomDefaultButton field.
 * Nearly every method hands its exceptions to C_Exception.ExceptionSave instead of rethrowing, so
 * a failure leaves the dialog partly configured or makes Show return DialogResult.None.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class I_MessageBox : Form 
    {
        /// <summary>
        /// Written only by the two Show overloads that take a MessageBoxDefaultButton, and read in
        /// frmShowMessage_Shown. Otherwise it keeps the enum's default value 0, which is
        /// MessageBoxDefaultButton.Button1, so button1 gets focus.
        /// </summary>
        private MessageBoxDefaultButton pomDefaultButton;

        public I_MessageBox()
        {

            try
            {
                InitializeComponent();

                // A newly constructed form has not been placed in any container, so the
                // CenterScreen choice is what applies at this point; the Shown handler makes the
                // choice again using Owner.
                if (Parent == null)
                {
                    StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    StartPosition = FormStartPosition.CenterParent;
                }

                // InitializeComponent has already subscribed frmShowMessage_Shown, so on Shown
                // that handler runs first and this one second.
                Shown += I_MessageBox_Shown;

            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        private void I_MessageBox_Shown(object sender, EventArgs e)
        {
            try
            {
                // Owner is set when the dialog was opened through one of the Show overloads that
                // take an IWin32Window owner.
                if (Owner == null)
                {
                    StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    StartPosition = FormStartPosition.CenterParent;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        /// <summary>
        /// The body is empty and base.OnPaint is not called, so Paint handlers attached to the form
        /// itself are never raised; child controls still paint themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Sizes the message area to the text. The label auto-sizes to fit the text at a fixed
        /// (21,21) offset, and its resulting height is copied onto panelMessage, so a multi-line
        /// message makes the panel taller.
        /// </summary>
        private void setMessage(string messageText)
        {
            try
            {
                labelMessage.AutoSize = true;
                labelMessage.Location = new System.Drawing.Point(21, 21);
                labelMessage.Text = messageText;
                labelMessage.AutoSize = false;
                labelMessage.Update();
                labelMessage.AutoSize = true;
                // Mono's auto-size keeps the text on one line cut at MaximumSize: wrap it at that
                // width, and let the dialog grow when the wrapped text is taller than its room.
                labelMessage.AutoSize = false;
                labelMessage.Size = labelMessage.GetPreferredSize(new System.Drawing.Size(labelMessage.MaximumSize.Width, 0));
                ClientSize = new System.Drawing.Size(ClientSize.Width, Math.Max(ClientSize.Height, labelMessage.Bottom + pnlShowMessage.Height + 12));
                panelMessage.Height = labelMessage.Height;
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }            
        }

        /// <summary>
        /// Sets localized captions and DialogResults on up to three buttons. ShowDialog closes the
        /// form when a button with a DialogResult is clicked and returns that value. Only OK and
        /// OKCancel set AcceptButton, so Enter maps to OK. Only OKCancel, YesNoCancel and
        /// RetryCancel set CancelButton; for OK, YesNo and AbortRetryIgnore, Esc does not close the
        /// dialog.
        /// </summary>
        private void addButton(MessageBoxButtons button)
        {
            try
            {
                switch (button)
                {
                    case MessageBoxButtons.OK:
                        // Caption texts come from the project resources, so each language gets its
                        // own button labels.
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgOK;
                        button1.DialogResult = DialogResult.OK;
                        this.AcceptButton = button1;
                        break;

                    case MessageBoxButtons.OKCancel:
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgOK;
                        button1.DialogResult = DialogResult.OK;
                        this.AcceptButton = button1;

                        button2.Text = TalsaNix.Properties.Resources.buttonMsgCancel;
                        button2.DialogResult = DialogResult.Cancel;
                        button2.Visible = true;
                        this.CancelButton = button2;
                        break;

                    case MessageBoxButtons.YesNo:
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgYes;
                        button1.DialogResult = DialogResult.Yes;

                        button2.Text = TalsaNix.Properties.Resources.buttonMsgNo;
                        button2.DialogResult = DialogResult.No;
                        button2.Visible = true;
                        break;

                    case MessageBoxButtons.YesNoCancel:
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgYes;
                        button1.DialogResult = DialogResult.Yes;

                        button2.Text = TalsaNix.Properties.Resources.buttonMsgNo;
                        button2.DialogResult = DialogResult.No;
                        button2.Visible = true;

                        button3.Text = TalsaNix.Properties.Resources.buttonMsgCancel;
                        button3.DialogResult = DialogResult.Cancel;
                        button3.Visible = true;

                        this.CancelButton = button3;
                        break;

                    case MessageBoxButtons.RetryCancel:
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgRetry;
                        button1.DialogResult = DialogResult.Retry;

                        button2.Text = TalsaNix.Properties.Resources.buttonMsgCancel;
                        button2.DialogResult = DialogResult.Cancel;
                        button2.Visible = true;
                        this.CancelButton = button2;
                        break;

                    case MessageBoxButtons.AbortRetryIgnore:
                        button1.Text = TalsaNix.Properties.Resources.buttonMsgAbort;
                        button1.DialogResult = DialogResult.Abort;

                        button2.Text = TalsaNix.Properties.Resources.buttonMsgRetry;
                        button2.DialogResult = DialogResult.Retry;
                        button2.Visible = true;

                        button3.Text = TalsaNix.Properties.Resources.buttonMsgIgnore;
                        button3.DialogResult = DialogResult.Ignore;
                        button3.Visible = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        /// <summary>
        /// A request for Button2 or Button3 is ignored when that button is hidden. For example,
        /// Button3 with OKCancel changes nothing and leaves focus where Windows Forms put it. Focus
        /// only takes effect on a visible form, which is why this runs from the Shown handler.
        /// </summary>
        private void setDefaultButton(MessageBoxDefaultButton defaultButton)
        {
            try
            {
                if (defaultButton == MessageBoxDefaultButton.Button3) 
                {
                    if (button3.Visible)
                    {
                        button3.Focus();
                    }
                }
                else if (defaultButton == MessageBoxDefaultButton.Button2) 
                {
                    if (button2.Visible)
                    {
                        button2.Focus();
                    }
                }
                else if (defaultButton == MessageBoxDefaultButton.Button1)
                {
                    button1.Focus();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        /// <summary>
        /// MessageBoxIcon.Error and Stop share Hand's value, Warning shares Exclamation's, and
        /// Information shares Asterisk's, so these four cases cover all of them. None falls to the
        /// default and clears the picture.
        /// </summary>
        private void addIconImage(MessageBoxIcon icon)
        {
            try
            {
                switch (icon)
                {
                    case MessageBoxIcon.Hand: 
                        pictureBox1.Image = System.Drawing.SystemIcons.Error.ToBitmap();
                        break;

                    case MessageBoxIcon.Exclamation:
                        pictureBox1.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
                        break;

                    case MessageBoxIcon.Asterisk:
                        pictureBox1.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                        break;

                    case MessageBoxIcon.Question:
                        pictureBox1.Image = System.Drawing.SystemIcons.Question.ToBitmap();
                        break;

                    default:
                        pictureBox1.Image = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        #region Events

        /// <summary>
        /// Fires even when a button has focus because the form has KeyPreview set.
        /// </summary>
        private void I_MessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Because && binds tighter than ||, this reads as (C with Ctrl) or (Insert with
                // Ctrl). Modifiers must equal Control exactly, so Ctrl+Shift+C does not copy.
                if ((e.KeyCode == Keys.C) && (e.Modifiers == Keys.Control) || (e.KeyCode == Keys.Insert) && (e.Modifiers == Keys.Control))
                {
                    // Clipboard.SetText throws on an empty string, so copying an empty message
                    // ends in the catch below and is only logged.
                    Clipboard.SetText(labelMessage.Text);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        /// <summary>
        /// Runs when the form first becomes visible, before I_MessageBox_Shown. Layout must come
        /// before focus so the focused button is already in its final place.
        /// </summary>
        private void frmShowMessage_Shown(object sender, EventArgs e)
        {
            try
            {
                setButtonsPositions();
                setDefaultButton(pomDefaultButton);
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        #endregion

        /// <summary>
        /// Right-aligns the visible buttons in pnlShowMessage with an 18 px right margin and 8 px
        /// gaps, working from the right edge leftward. For example, with a panel width of 400 and
        /// buttons 75 wide: button3.Left = 382 - 75 = 307, button2.Left = 299 - 75 = 224, and
        /// button1.Left = 216 - 75 = 141. Left to right, the order is button1, button2, button3.
        /// </summary>
        private void setButtonsPositions()
        {
            try
            {
                int buttonLeft = pnlShowMessage.Width - 18;

                if (button3.Visible)
                {
                    button3.Left = buttonLeft - button3.Width;
                    buttonLeft = button3.Left - 8;
                }
                if (button2.Visible)
                {
                    button2.Left = buttonLeft - button2.Width;
                    buttonLeft = button2.Left - 8;
                }

                // button1 is always placed. If the others are hidden, it takes the rightmost slot.
                button1.Left = buttonLeft - button1.Width;

                // All three buttons share one top offset, so hidden buttons keep the row aligned
                // if they are later shown.
                button1.Top = 11;
                button2.Top = button1.Top;
                button3.Top = button1.Top;
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }
        #region Show

        /// <summary>
        /// Overloads without an icon parameter always use the information (Asterisk) icon. In the
        /// first six overloads, ShowDialog sits inside the try, so any failure is logged and the
        /// caller receives DialogResult.None.
        /// </summary>
        internal static DialogResult Show(string text)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.setMessage(text);
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(MessageBoxButtons.OK);

                result = mBox.ShowDialog();
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        /// <summary>
        /// Passing owner to ShowDialog makes that window the dialog's Owner, which the Shown
        /// handler checks.
        /// </summary>
        internal static DialogResult Show(IWin32Window owner, string text)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.setMessage(text);
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(MessageBoxButtons.OK);

                mBox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                result = mBox.ShowDialog(owner);
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        internal static DialogResult Show(string text, string caption)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.Text = caption;
                mBox.setMessage(text);
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(MessageBoxButtons.OK);

                result = mBox.ShowDialog();
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        internal static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.Text = caption;
                mBox.setMessage(text);
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(MessageBoxButtons.OK);

                mBox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                result = mBox.ShowDialog(owner);
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        /// <summary>
        /// Any of the six MessageBoxButtons sets can be chosen here. Which buttons appear and what
        /// they return is decided in addButton.
        /// </summary>
        internal static DialogResult Show(string text, string caption, MessageBoxButtons button)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(button);

                result = mBox.ShowDialog();
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons button)
        {
            DialogResult result = DialogResult.None;
            try
            {
                I_MessageBox mBox = new I_MessageBox();

                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(MessageBoxIcon.Asterisk);
                mBox.addButton(button);

                mBox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                result = mBox.ShowDialog(owner);
                mBox.Dispose();
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            return result;
        }

        /// <summary>
        /// Here construction and ShowDialog lie outside the try. A failure while configuring is
        /// logged but the dialog still opens, and an exception from ShowDialog reaches the caller
        /// instead of producing None.
        /// </summary>
        internal static DialogResult Show(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            I_MessageBox mBox = new I_MessageBox();
            try
            {
                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(icon);
                mBox.addButton(button);
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
            DialogResult result = mBox.ShowDialog();
            mBox.Dispose();
            return result;
        }

        internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            I_MessageBox mBox = new I_MessageBox();
            try
            {
                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(icon);
                mBox.addButton(button);
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            mBox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            DialogResult result = mBox.ShowDialog(owner);
            mBox.Dispose();
            return result;
        }

        /// <summary>
        /// Only this overload and the next one store a default button. It is applied later, when
        /// the form is shown.
        /// </summary>
        internal static DialogResult Show(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            I_MessageBox mBox = new I_MessageBox();
            try
            {
                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(icon);
                mBox.addButton(button);

                mBox.pomDefaultButton = defaultButton;
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }

            DialogResult result = mBox.ShowDialog();
            mBox.Dispose();
            return result;
        }

        internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            I_MessageBox mBox = new I_MessageBox();
            try
            {
                mBox.setMessage(text);
                mBox.Text = caption;
                mBox.addIconImage(icon);
                mBox.addButton(button);

                mBox.pomDefaultButton = defaultButton;
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
            mBox.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            DialogResult result = mBox.ShowDialog(owner);
            mBox.Dispose();
            return result;
        }

        #endregion

        /// <summary>
        /// Empty, but the designer subscribes it to panelMessage.Paint, so removing it means
        /// removing that subscription too or the project will not compile.
        /// </summary>
        private void panelMessage_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Empty, but wired to the form's Load event by the designer. The same removal rule
        /// applies.
        /// </summary>
        private void I_MessageBox_Load(object sender, EventArgs e)
        {

        }
    }
}
