/*
 * Shown once at start (FormMain.Lup) with the licence state the licence client gave. Only a trial
 * licence has a period that runs out: the dialog then says how many days the trial lasts and
 * offers the purchase page. For any other state nothing is shown and None is returned. The dialog
 * only shows the state; the edition is set by Lup from the same state.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormExpire : I_Form
    {
        private string _purchaseUrl;

        public FormExpire()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        public static DialogResult ShowModal(C_UsLib.C_AppInfo.TStatValue statValue, int days)
        {
            if (statValue == null || !statValue.Valid || statValue.Code.ToUpper() != "EMT")
            {
                return DialogResult.None;
            }
            using (FormExpire f = new FormExpire())
            {
                f._purchaseUrl = string.IsNullOrEmpty(statValue.PurchaseUrl) ? Properties.Resources.UrlPurchase : statValue.PurchaseUrl;
                f.Text = statValue.ApplicationName + " - " + statValue.Name;
                f.labelText.Text = string.Format(f.labelText.Text, days);
                return f.ShowDialog();
            }
        }

        private void buttonPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(_purchaseUrl);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
