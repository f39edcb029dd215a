/*
 * Tests the HTML editor control and its dialogs on real, shown forms. Text that is set or inserted
 * must come back as HTML with an editable body and mark the editor as updated. Modal dialogs
 * opened by the editor are answered through AnswerDialog, which must be armed before the call that
 * opens the dialog. The last test drives the table, image and search dialogs directly and reads
 * back the values they hold.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HtmlEditorClassLibrary;
using Xunit;

namespace TalsaNix.Tests
{
    public class HtmlEditorTests
    {
        const string Html = "<html><body><p>Hello</p></body></html>";

        /// <summary>
        /// The editor fills a form that is shown, so it has a window handle and a laid-out document
        /// before any text is set.
        /// </summary>
        static C_HtmlEditor ShowEditor(Form form)
        {
            var editor = new C_HtmlEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            return editor;
        }

        /// <summary>
        /// Fills the modal dialog T once the editor has opened it, then presses its OK button.
        /// </summary>
        static void AnswerDialog<T>(Action<T> fill) where T : Form
        {
            // This is a Windows Forms timer, so its ticks run on the UI thread's message loop.
            // That loop keeps running while the editor's modal dialog is open, so the callback can
            // reach the dialog.
            var timer = new Timer { Interval = 50 };
            int ticks = 0;
            // Each tick looks for the dialog again until it is found or the tick limit is reached.
            timer.Tick += delegate
            {
                // Only a visible instance counts, so a dialog that is still being built is not
                // answered early.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // After 200 ticks of 50 ms, about 10 seconds, the timer stops, so a dialog that
                // never opens cannot leave it firing into a later test.
                if (dialog != null || ++ticks > 200)
                {
                    timer.Dispose();
                    if (dialog != null)
                    {
                        fill(dialog);
                        // Pressing AcceptButton closes the modal dialog, which lets the editor
                        // call that opened it return.
                        dialog.AcceptButton.PerformClick();
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void TextSetAndInsertedComesBack()
        {
            using (var form = new Form())
            {
                var editor = ShowEditor(form);
                editor.TextHtml = Html;
                // Reading the text back shows the body marked contenteditable, and loading text
                // alone leaves Updated false.
                Assert.Equal("<html><body contenteditable=\"true\"><p>Hello</p></body></html>", editor.TextHtml);
                Assert.False(editor.Updated);

                editor.InsertHtml("<b>x</b>");
                // With false, the address given here is used as both the href and the link text;
                // the next call puts the image after it.
                editor.CreateLink(false, "http://example.org/u");
                editor.InsertImage("pic.png");
                Assert.Equal("<html><body contenteditable=\"true\"><p>Hello</p><b>x</b>"
                    + "<a href=\"http://example.org/u\">http://example.org/u</a><img src=\"pic.png\"></body></html>", editor.TextHtml);
                Assert.True(editor.Updated);
            }
        }

        [Fact]
        public void SourceEditorAndLinkDialogChangeTheText()
        {
            using (var form = new Form())
            {
                var editor = ShowEditor(form);
                editor.TextHtml = Html;
                // The answer is armed before the menu click, because PerformClick does not return
                // until the modal source editor closes.
                AnswerDialog<HtmlEditorClassLibrary.FormTextEditor>(f => f.textBoxSource.Text = f.textBoxSource.Text.Replace("Hello", "Bye"));
                editor.contextMenuStripMessage.Items["editHtmlSourceToolStripMenuItem"].PerformClick();
                Assert.Equal("<html><body contenteditable=\"true\"><p>Bye</p></body></html>", editor.TextHtml);
                Assert.True(editor.Updated);

                AnswerDialog<FormInsertHyperlink>(f => f.HyperLink = "mailto:a@b.c");
                // With true, the address comes from the hyperlink dialog answered above, and the
                // link is appended at the end of the body.
                editor.CreateLink(true);
                Assert.Contains("<a href=\"mailto:a@b.c\">mailto:a@b.c</a></body>", editor.TextHtml);
            }
        }

        [Fact]
        public void DialogsGiveBackWhatWasEntered()
        {
            using (var table = new FormInsertTable())
            using (var image = new EnterImageForm())
            using (var search = new FormSearch())
            {
                table.Show();
                table.numericUpDownRows.Value = 3;
                table.numericUpDownColums.Value = 4;
                // The table dialog's close button leaves DialogResult OK, and the chosen row and
                // column counts can still be read afterwards.
                table.buttonClose.PerformClick();
                Assert.Equal(DialogResult.OK, table.DialogResult);
                Assert.Equal(3, (int)table.numericUpDownRows.Value);
                Assert.Equal(4, (int)table.numericUpDownColums.Value);

                image.Show();
                image.textBoxImageLink.Text = "http://example.org/a.png";
                image.textBoxImageText.Text = "Logo";
                image.comboBoxImageAlign.SelectedItem = C_HtmlEditor.ImageAlignOption.Right;
                image.buttonOK.PerformClick();
                Assert.Equal(DialogResult.OK, image.DialogResult);
                Assert.Equal("http://example.org/a.png", image.ImageLink);
                Assert.Equal("Logo", image.ImageText);
                Assert.Equal(C_HtmlEditor.ImageAlignOption.Right, image.ImageAlign);

                FormSearch.SearchArg arg = null;
                // The last SearchArg raised is kept for the asserts that follow the Replace click.
                search.OnSearch += (s, e) => arg = e;
                search.Show();
                search.textBoxFind.Text = "Hello";
                search.textBoxReplace.Text = "Bye";
                search.checkBoxMatchCase.Checked = true;
                search.checkBoxBackward.Checked = true;
                search.buttonReplace.PerformClick();
                Assert.Equal("Hello", arg.SearchText);
                Assert.Equal("Bye", arg.ReplaceText);
                // Mode is checked as the number this combination of match case, backward and
                // Replace yields.
                Assert.Equal(4, arg.Mode);
                Assert.False(arg.Forward);
            }
        }
    }
}
