/*
 * Licence activation window: shows this computer's id (Hid), takes a licence number and has the
 * program's licence client ask the licence server to activate it. With showPurchase a link opens
 * the purchase page.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using C_UsLib;
using FenmeDor.Properties;

namespace FenmeDor
{
	public class FormActivation : Form
	{
		private C_AppInfo.TStatValue _statValue;
		private Label labelHid;
		private TextBox textBoxHid;
		private Label labelLicense;
		private TextBox textBoxLicense;
		private LinkLabel linkLabelPurchase;
		private Button buttonActivate;
		private Button buttonClose;

		public FormActivation()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the dialog from the given state before showing it modally. It returns OK only
		/// after the server confirmed a number, and Cancel when the user closes it with Close,
		/// Escape or the window frame.
		/// </summary>
		public static DialogResult ShowDialog(C_AppInfo.TStatValue statValue, bool showPurchase)
		{
			using (FormActivation form = new FormActivation())
			{
				form._statValue = statValue;
				form.textBoxHid.Text = statValue.Hid;
				form.textBoxLicense.Text = statValue.Lic;
				form.linkLabelPurchase.Visible = showPurchase;
				return form.ShowDialog();
			}
		}

		private void buttonActivate_Click(object sender, EventArgs e)
		{
			// Activate sends the trimmed number with the usage details already held in the state.
			// On success it stores the number and calls the owner's Lup before returning.
			// _statValue itself is left unchanged.
			C_AppInfo.TStatValue statValue = _statValue.Client.Activate(textBoxLicense.Text.Trim(), _statValue.ApplicationDetails);
			if (statValue.Valid)
			{
				MessageBox.Show(this, Resources.ActivationDone, Text);
				// Setting DialogResult closes the modal form, so ShowDialog returns OK.
				DialogResult = DialogResult.OK;
			}
			else
			{
				// On refusal the dialog stays open so the user can correct the number and try
				// again.
				MessageBox.Show(this, Resources.ActivationRefused, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void linkLabelPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any failure to open the page is swallowed, so the dialog stays usable.
				Process.Start(_statValue.PurchaseUrl);
			}
			catch
			{
			}
		}

		private void InitializeComponent()
		{
			labelHid = new Label();
			textBoxHid = new TextBox();
			labelLicense = new Label();
			textBoxLicense = new TextBox();
			linkLabelPurchase = new LinkLabel();
			buttonActivate = new Button();
			buttonClose = new Button();
			SuspendLayout();
			labelHid.Location = new Point(12, 15);
			labelHid.Size = new Size(110, 20);
			labelHid.Text = "Computer id:";
			textBoxHid.Location = new Point(128, 12);
			textBoxHid.Size = new Size(284, 20);
			textBoxHid.ReadOnly = true;
			labelLicense.Location = new Point(12, 45);
			labelLicense.Size = new Size(110, 20);
			labelLicense.Text = "Licence number:";
			textBoxLicense.Location = new Point(128, 42);
			textBoxLicense.Size = new Size(284, 20);
			linkLabelPurchase.Location = new Point(12, 80);
			linkLabelPurchase.Size = new Size(150, 20);
			linkLabelPurchase.Text = "Purchase a licence";
			linkLabelPurchase.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelPurchase_LinkClicked);
			buttonActivate.Location = new Point(226, 76);
			buttonActivate.Size = new Size(100, 25);
			buttonActivate.Text = "Activate";
			buttonActivate.Click += new EventHandler(buttonActivate_Click);
			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Location = new Point(332, 76);
			buttonClose.Size = new Size(80, 25);
			buttonClose.Text = "Close";
			AcceptButton = buttonActivate;
			CancelButton = buttonClose;
			ClientSize = new Size(424, 113);
			Controls.Add(labelHid);
			Controls.Add(textBoxHid);
			Controls.Add(labelLicense);
			Controls.Add(textBoxLicense);
			Controls.Add(linkLabelPurchase);
			Controls.Add(buttonActivate);
			Controls.Add(buttonClose);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Licence activation";
			ResumeLayout(false);
		}
	}
}
