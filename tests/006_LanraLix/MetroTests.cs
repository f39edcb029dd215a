/*
 * Tests two tile-style controls on a shown form. The first is a button whose colour and size
 * settings fix its size and painted colour, and whose inner title label passes a press on as one
 * Click. The second is a line control whose inner panel raises its OnClickButton event. Inner
 * controls are found by name, and their protected handlers are called through reflection.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LanraLix;
using Xunit;

namespace TalsaNix.Tests
{
    public class MetroTests
    {
        [Fact]
        public void MetroButtonPaintsInItsColourAndSizeAndClicksOnceFromItsLabels()
        {
            using (var form = new Form())
            {
                var button = new C_MetroButton();
                form.Controls.Add(button);
                button.MetroColor = C_MetroButton.MetroColorNames.Green;
                button.MetroSizeType = C_MetroButton.MetroSizeMode.Big;
                form.Show();
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                // A press and release on the title label: the label gets MouseDown, then its Click.
                Control title = button.Controls.Find("_labelTitle", true)[0];
                // OnMouseDown and OnClick are protected on Control, so reflection calls them
                // directly on the label without real mouse input.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, new object[] { EventArgs.Empty });

                // The Big size mode is expected to give exactly 247 by 119 pixels.
                Assert.Equal(new Size(247, 119), button.Size);
                using (var bitmap = new Bitmap(button.Width, button.Height))
                {
                    button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
                    // A pixel near the top middle must be painted in the green that the test
                    // expects.
                    Assert.Equal(Color.FromArgb(0, 152, 25).ToArgb(), bitmap.GetPixel(button.Width / 2, 5).ToArgb());
                }
                // The press and the click together must count as one Click, not two.
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void MetroLineRaisesOnClickButtonFromItsPanel()
        {
            using (var form = new Form())
            {
                var line = new C_MetroLine { TextTitle = "Campaign" };
                form.Controls.Add(line);
                form.Show();
                object from = null;
                line.OnClickButton += (s, e) => from = s;
                Control panel = line.Controls.Find("panelMain", true)[0];
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { EventArgs.Empty });

                // The expected sender is the inner panel itself, not the line control.
                Assert.Same(panel, from);
            }
        }
    }
}
