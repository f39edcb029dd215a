/*
 * Tells the user that a function is not available in the edition the licence gives (Free, Trial,
 * Professional) or that its limit is reached, and offers the purchase page. ShowFormDialog shows
 * the text a caller passes, or the general text when it passes none.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormLimitations : I_Form
    {
        public FormLimitations()
        {
            InitializeComponent();
            this.Text = Application.ProductName + " - " + C_Data.ApplicationType.ToString();
            labelText.Text = Properties.Resources.FunctionalityIsEnabledInProEd;
        }

        public static DialogResult ShowFormDialog(IWin32Window owner, string text = null)
        {
            using (FormLimitations f = new FormLimitations())
            {
                if (!string.IsNullOrEmpty(text))
                {
                    f.labelText.Text = text;
                }
                return f.ShowDialog(owner);
            }
        }

        private void linkLabelPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string url = Properties.Resources.UrlPurchase;
                if (Program.FormMain != null)
                {
                    C_UsLib.C_AppInfo.TStatValue statValue = Program.FormMain.GetStatValue();
                    if (statValue != null && !string.IsNullOrEmpty(statValue.PurchaseUrl))
                    {
                        url = statValue.PurchaseUrl;
                    }
                }
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
