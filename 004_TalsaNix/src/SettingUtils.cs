using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
    /// <summary>
    /// Keeps a window's bounds and state in the user settings (registry) between runs, under
    /// "&lt;form name&gt;Bounds" and "&lt;form name&gt;WindowState".
    /// </summary>
    public static class SettingUtils
    {
        /// <summary>
        /// Restores the saved bounds when they still lie on a screen, then the saved state.
        /// </summary>
        public static void LoadSizeAndPostion(Form form)
        {
            string[] parts = C_Functions.GetUserValueString(form.Name + "Bounds", "").Split(';');
            int x, y, width, height;
            if (parts.Length == 4 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y)
                && int.TryParse(parts[2], out width) && int.TryParse(parts[3], out height) && width > 0 && height > 0)
            {
                Rectangle bounds = new Rectangle(x, y, width, height);
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.WorkingArea.IntersectsWith(bounds))
                    {
                        form.StartPosition = FormStartPosition.Manual;
                        form.Bounds = bounds;
                        break;
                    }
                }
            }
            string state = C_Functions.GetUserValueString(form.Name + "WindowState", "");
            if (state == FormWindowState.Maximized.ToString())
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Saves the normal bounds (also of a maximized or minimized window) and whether it is
        /// maximized.
        /// </summary>
        public static void SaveSizeAndPostion(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            C_Functions.SetUserValue(form.Name + "Bounds", string.Format("{0};{1};{2};{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
            C_Functions.SetUserValue(form.Name + "WindowState",
                (form.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal).ToString());
        }
    }
}
