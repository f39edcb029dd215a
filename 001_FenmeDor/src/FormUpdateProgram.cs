/*
 * Question window of the updater: tells that a new version exists (labelMessage), links to its
 * description (MoreInfoUrl) and offers "Download and install" (OK) or "Later" (Cancel). On Later,
 * C_UpdateProgram reads comboBoxTime.SelectedValue: minutes until it asks again, 0 = not for this
 * version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenmeDor.Properties;

namespace FenmeDor
{
	public class FormUpdateProgram : Form
	{
		public Label labelMessage;
		public LinkLabel linkLabelMoreInfo;
		public ComboBox comboBoxTime;
		private Label labelTime;
		private Button buttonOk;
		private Button buttonLater;
		private string _moreInfoUrl;

		public FormUpdateProgram()
		{
			InitializeComponent();
			// Standard times are bound at construction, so the combo box has items even when the
			// caller never calls GetTimeItems. A later call with another mode replaces them.
			GetTimeItems(C_UpdateProgram.UpdateModeEnum.Standard);
		}

		public string MoreInfoUrl
		{
			get { return _moreInfoUrl; }
			set { _moreInfoUrl = value; }
		}

		/// <summary>
		/// Item bound to comboBoxTime: Text is what is shown and Minutes becomes SelectedValue.
		/// </summary>
		public class TimeItem
		{
			private string _text;
			private int _minutes;

			public TimeItem(string text, int minutes)
			{
				_text = text;
				_minutes = minutes;
			}

			public string Text { get { return _text; } }

			public int Minutes { get { return _minutes; } }
		}

		/// <summary>
		/// Fills comboBoxTime with the times the user may put the update off by: the more urgent
		/// the update, the shorter; only standard and recommended updates may be skipped for good.
		/// </summary>
		public void GetTimeItems(C_UpdateProgram.UpdateModeEnum updateMode)
		{
			List<TimeItem> items = new List<TimeItem>();
			switch (updateMode)
			{
				case C_UpdateProgram.UpdateModeEnum.Standard:
				case C_UpdateProgram.UpdateModeEnum.Recommended:
					items.Add(new TimeItem(Resources.Time1Hour, 60));
					items.Add(new TimeItem(Resources.Time4Hours, 240));
					items.Add(new TimeItem(Resources.Time1Day, 1440));
					items.Add(new TimeItem(Resources.Time1Week, 10080));
					items.Add(new TimeItem(Resources.TimeNever, 0));
					break;
				case C_UpdateProgram.UpdateModeEnum.Important:
					items.Add(new TimeItem(Resources.Time1Hour, 60));
					items.Add(new TimeItem(Resources.Time4Hours, 240));
					items.Add(new TimeItem(Resources.Time1Day, 1440));
					break;
				// Any mode not listed above gets only 15 minutes or 1 hour and no way to skip the
				// version.
				default:
					items.Add(new TimeItem(Resources.Time15Minutes, 15));
					items.Add(new TimeItem(Resources.Time1Hour, 60));
					break;
			}
			// Unbinding first lets DisplayMember and ValueMember be set before the new list is
			// bound. This way each call replaces the items instead of mixing old and new bindings.
			comboBoxTime.DataSource = null;
			comboBoxTime.DisplayMember = "Text";
			comboBoxTime.ValueMember = "Minutes";
			comboBoxTime.DataSource = items;
			// Preselects the first, shortest delay: 60 minutes for Standard, Recommended and
			// Important, and 15 minutes for any other mode.
			comboBoxTime.SelectedIndex = 0;
		}

		private void linkLabelMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// An empty or unopenable MoreInfoUrl is ignored so the question window stays open.
				Process.Start(_moreInfoUrl);
			}
			catch
			{
			}
		}

		private void InitializeComponent()
		{
			labelMessage = new Label();
			linkLabelMoreInfo = new LinkLabel();
			labelTime = new Label();
			comboBoxTime = new ComboBox();
			buttonOk = new Button();
			buttonLater = new Button();
			SuspendLayout();
			labelMessage.Location = new Point(12, 12);
			labelMessage.Size = new Size(400, 52);
			labelMessage.Text = Resources.UpdateStandard;
			linkLabelMoreInfo.Location = new Point(12, 68);
			linkLabelMoreInfo.Size = new Size(400, 20);
			linkLabelMoreInfo.Text = "More information";
			linkLabelMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelMoreInfo_LinkClicked);
			labelTime.Location = new Point(12, 99);
			labelTime.Size = new Size(130, 20);
			labelTime.Text = "Remind me:";
			comboBoxTime.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxTime.Location = new Point(148, 96);
			comboBoxTime.Size = new Size(264, 21);
			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Location = new Point(176, 132);
			buttonOk.Size = new Size(150, 25);
			buttonOk.Text = "Download and install";
			buttonLater.DialogResult = DialogResult.Cancel;
			buttonLater.Location = new Point(332, 132);
			buttonLater.Size = new Size(80, 25);
			buttonLater.Text = "Later";
			AcceptButton = buttonOk;
			CancelButton = buttonLater;
			ClientSize = new Size(424, 169);
			Controls.Add(labelMessage);
			Controls.Add(linkLabelMoreInfo);
			Controls.Add(labelTime);
			Controls.Add(comboBoxTime);
			Controls.Add(buttonOk);
			Controls.Add(buttonLater);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Program update";
			ResumeLayout(false);
		}
	}
}
