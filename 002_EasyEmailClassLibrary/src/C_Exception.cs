/*
 * Shows an exception's message text to the user in a modal message box.
 */
using System;
using System.Windows.Forms;

internal class C_Exception
{
    public static void ShowException(Exception ex)
    {
        MessageBox.Show(ex.Message);
    }
}
