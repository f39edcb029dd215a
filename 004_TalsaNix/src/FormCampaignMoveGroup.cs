/*
 * A dialog that moves the current campaign of its parent FormCampaign into a chosen campaign
 * group, or leaves it with no group. The constructor calls LoadData, which refills the main form's
 * group data and binds a name-to-ID map to the combo box, with an "unassigned" entry first. The
 * Move button turns the chosen entry into an int ID, where the unassigned entry becomes -1. It
 * passes that ID and the campaign GUID to the campaign data module, then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
	public class FormCampaignMoveGroup : I_Form
	{
		#region Constructor

		public FormCampaignMoveGroup()
		{
			InitializeComponent();

			I_FormUtils.SetColorLineOnControl(this, this.panelCenter);

			// The combo box is filled here in the constructor, before the form is shown.
			this.LoadData();
		}

		#endregion Constructor

		#region Event handling

		//-----------------------------------------------------------------------
		private void FormCampaignMoveGroup_Resize(object sender, EventArgs e)
		{
			I_FormUtils.PanelHorizontalCenter(this, this.panelCenter);
		}

		//-----------------------------------------------------------------------
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			I_FormUtils.CloseForm(this);
		}

		//-----------------------------------------------------------------------
		private void LoadData()
		{
			try
			{
				// The group rows are reloaded from the database before the loop below walks the
				// main form's group binding source.
				Program.FormMain.DataModulCampaign.FillCampaignGroup(
					Program.DataModul.DbConnection,
					Program.FormMain.c_DataSetCampaignGroup);

				Dictionary<string, string> dictionaryAddressFilter = new Dictionary<string, string>();
				// The unassigned entry has an empty ID, which buttonMove_Click maps to -1. Group
				// names are the keys, so a duplicate name makes Add throw, and the catch below
				// reports it.
				dictionaryAddressFilter.Add(TalsaNix.Properties.Resources.AllUnassignedCampaigns, "");

				foreach (DataRowView rowView in Program.FormMain.bindingSourceCampaignGroup)
				{
					dictionaryAddressFilter.Add(
						C_Functions.GetFieldValueString(rowView, "CampG_Name"),
						C_Functions.GetFieldValueString(rowView, "CampG_ID"));
				}

				// A BindingSource over a Dictionary lists KeyValuePair items, so the combo shows
				// each Key and SelectedValue returns the ID string in Value.
				BindingSource bindingSource = new BindingSource(dictionaryAddressFilter, null);
				this.comboBoxCampaignGroup.DataSource = bindingSource;
				this.comboBoxCampaignGroup.DisplayMember = "Key";
				this.comboBoxCampaignGroup.ValueMember = "Value";
				// When this line runs the unassigned entry is always in the list, so the count is
				// at least 1.
				this.buttonMove.Enabled = (this.comboBoxCampaignGroup.Items.Count > 0);
			}
			catch (Exception exception)
			{
				this.buttonMove.Enabled = false;
				C_Exception.ShowException(exception);
			}
		}

		//-----------------------------------------------------------------------
		private void buttonMove_Click(object sender, EventArgs e)
		{
			// ParentI_Form must be a FormCampaign, because the as cast yields null for any other
			// type.
			FormCampaign formCampaign = this.ParentI_Form as FormCampaign;
			Guid cGuid = formCampaign.CurrentRowGUID;
			string idString = this.comboBoxCampaignGroup.SelectedValue.ToString();
			// For example, the unassigned entry gives "" and so -1, while a group whose CampG_ID
			// is "7" gives 7.
			if (string.IsNullOrEmpty(idString))
				idString = "-1";
			int id = Int32.Parse(idString);
			Program.FormMain.DataModulCampaign.CampaignMoveToAnotherGroup(cGuid, id);

			I_FormUtils.CloseForm(this);
		}

		#endregion Event handling

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignMoveGroup));
			this.panelCenter = new System.Windows.Forms.Panel();
			this.labelGroup = new System.Windows.Forms.Label();
			this.comboBoxCampaignGroup = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonMove = new System.Windows.Forms.Button();
			this.panelCenter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCenter
			// 
			resources.ApplyResources(this.panelCenter, "panelCenter");
			this.panelCenter.Controls.Add(this.labelGroup);
			this.panelCenter.Controls.Add(this.comboBoxCampaignGroup);
			this.panelCenter.Controls.Add(this.buttonCancel);
			this.panelCenter.Controls.Add(this.buttonMove);
			this.panelCenter.Name = "panelCenter";
			// 
			// labelGroup
			// 
			resources.ApplyResources(this.labelGroup, "labelGroup");
			this.labelGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelGroup.ForeColor = System.Drawing.Color.Black;
			this.labelGroup.Name = "labelGroup";
			// 
			// comboBoxCampaignGroup
			// 
			resources.ApplyResources(this.comboBoxCampaignGroup, "comboBoxCampaignGroup");
			this.comboBoxCampaignGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCampaignGroup.FormattingEnabled = true;
			this.comboBoxCampaignGroup.Items.AddRange(new object[] {
            resources.GetString("comboBoxCampaignGroup.Items")});
			this.comboBoxCampaignGroup.Name = "comboBoxCampaignGroup";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.White;
			this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonMove
			// 
			resources.ApplyResources(this.buttonMove, "buttonMove");
			this.buttonMove.BackColor = System.Drawing.Color.DarkGray;
			this.buttonMove.ForeColor = System.Drawing.Color.White;
			this.buttonMove.Image = global::TalsaNix.Properties.Resources.OKW20;
			this.buttonMove.Name = "buttonMove";
			this.buttonMove.UseVisualStyleBackColor = false;
			this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
			// 
			// FormCampaignMoveGroup
			// 
			this.AcceptButton = this.buttonMove;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelCenter);
			this.Name = "FormCampaignMoveGroup";
			this.Resize += new System.EventHandler(this.FormCampaignMoveGroup_Resize);
			this.panelCenter.ResumeLayout(false);
			this.panelCenter.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code

		#region Private declarations of controls

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonMove;
		private System.Windows.Forms.Label labelGroup;
		public System.Windows.Forms.ComboBox comboBoxCampaignGroup;

		#endregion Private declarations of controls
	}
}
