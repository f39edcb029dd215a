/*
 * Progress window of the updater: C_UpdateProgram shows it while it downloads the files of an
 * update, writes the file name, the percentage and the bytes into it, and reads Cancel, which the
 * Cancel button sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenmeDor
{
	public class FormUpdateProgress : Form
	{
		public Label labelFileName;
		public Label labelBytes;
		public ProgressBar progressBarPosition;
		private Button buttonCancel;
		private bool _cancel;

		public FormUpdateProgress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True once the user has pressed Cancel (or closed the window); the download stops at the
		/// next progress report and the setup is not started.
		/// </summary>
		public bool Cancel
		{
			get { return _cancel; }
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			_cancel = true;
			buttonCancel.Enabled = false;
		}

		private void FormUpdateProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			_cancel = true;
		}

		private void InitializeComponent()
		{
			labelFileName = new Label();
			progressBarPosition = new ProgressBar();
			labelBytes = new Label();
			buttonCancel = new Button();
			SuspendLayout();
			labelFileName.AutoEllipsis = true;
			labelFileName.Location = new Point(12, 12);
			labelFileName.Size = new Size(360, 20);
			progressBarPosition.Location = new Point(12, 36);
			progressBarPosition.Size = new Size(360, 22);
			progressBarPosition.Minimum = 0;
			progressBarPosition.Maximum = 100;
			labelBytes.Location = new Point(12, 64);
			labelBytes.Size = new Size(260, 20);
			buttonCancel.Location = new Point(297, 62);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			ClientSize = new Size(384, 98);
			Controls.Add(labelFileName);
			Controls.Add(progressBarPosition);
			Controls.Add(labelBytes);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Downloading update";
			FormClosing += new FormClosingEventHandler(FormUpdateProgress_FormClosing);
			ResumeLayout(false);
		}
	}
}
