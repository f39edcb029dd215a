using System.IO;

namespace SoldeDex
{
    /// <summary>
    /// The campaign editor: the e-mail editor control, which also removes the folder where it
    /// saved the embedded images.
    /// </summary>
    public class C_EmailEditor : C_EmailEditorControl
    {
        /// <summary>
        /// Deletes TempPath with the images saved there; a folder in use is left as it is.
        /// </summary>
        public void DeleteTempDir()
        {
            try
            {
                if (!string.IsNullOrEmpty(TempPath) && Directory.Exists(TempPath))
                    Directory.Delete(TempPath, true);
            }
            catch
            {
            }
        }
    }
}
