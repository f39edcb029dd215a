/*
 * About box: program name, version and the licence state the licence client gave (licence type,
 * number and owner, or that no licence was confirmed). At start FormMain.Lup shows it as a splash
 * that closes itself after the given milliseconds; 0 keeps it open until OK.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAboutEma : I_Form
    {
        private string _purchaseUrl;

        public FormAboutEma()
        {
            InitializeComponent();
        }

        public static DialogResult ShowDialog(IWin32Window owner, C_UsLib.C_AppInfo.TStatValue statValue, bool showLicense, int closeAfterMilliseconds, string title)
        {
            using (FormAboutEma f = new FormAboutEma())
            {
                f.Text = title;
                f.labelApplicationName.Text = title;
                f.labelVersion.Text = statValue.ApplicationVersion.ToString();
                f.panelLicense.Visible = showLicense;
                if (statValue.Valid)
                {
                    f.labelLicenseType.Text = statValue.Name;
                    f.labelLicense.Text = statValue.Lic;
                    f.labelLicenseOwner.Text = statValue.LicenseOwner == null ? "" : statValue.LicenseOwner.Trim(new char[] { ',', ' ' });
                    f.linkLabelPurchase.Visible = false;
                }
                f._purchaseUrl = string.IsNullOrEmpty(statValue.PurchaseUrl) ? Properties.Resources.UrlPurchase : statValue.PurchaseUrl;
                if (closeAfterMilliseconds > 0)
                {
                    f.timerClose.Interval = closeAfterMilliseconds;
                    f.timerClose.Enabled = true;
                }
                return f.ShowDialog(owner);
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Enabled = false;
            DialogResult = DialogResult.OK;
        }

        private void linkLabelPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                timerClose.Enabled = false;
                System.Diagnostics.Process.Start(_purchaseUrl);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
