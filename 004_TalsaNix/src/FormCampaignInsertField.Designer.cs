namespace TalsaNix {

	partial class FormCampaignInsertField {

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignInsertField));
			this.buttonInsert = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControlFieldScript = new DraleZo.C_TabControl(this.components);
			this.tabPageFields = new System.Windows.Forms.TabPage();
			this.labelPreview = new System.Windows.Forms.TextBox();
			this.listBoxDataField = new System.Windows.Forms.ListBox();
			this.textBoxExampleValue = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabelFormatHelp = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.labelFormat = new System.Windows.Forms.Label();
			this.textBoxFormat = new System.Windows.Forms.TextBox();
			this.textBoxScripText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.labelDataField = new System.Windows.Forms.Label();
			this.tabPageScripts = new System.Windows.Forms.TabPage();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.groupBoxSourceCode = new System.Windows.Forms.GroupBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.buttonSaveScript = new System.Windows.Forms.Button();
			this.buttonTest = new System.Windows.Forms.Button();
			this.labelScriptTag = new System.Windows.Forms.Label();
			this.textBoxEmbeddedScripTag = new System.Windows.Forms.TextBox();
			this.textBoxEmbeddedScriptCode = new System.Windows.Forms.TextBox();
			this.labelScriptCode = new System.Windows.Forms.Label();
			this.labelScriptName = new System.Windows.Forms.Label();
			this.textBoxScriptName = new System.Windows.Forms.TextBox();
			this.labelChooseAScript = new System.Windows.Forms.Label();
			this.comboBoxCSScriptName = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.tabControlFieldScript.SuspendLayout();
			this.tabPageFields.SuspendLayout();
			this.tabPageScripts.SuspendLayout();
			this.groupBoxSourceCode.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonInsert
			// 
			resources.ApplyResources(this.buttonInsert, "buttonInsert");
			this.buttonInsert.BackColor = System.Drawing.Color.DarkGray;
			this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonInsert.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonInsert, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonInsert.IconAlignment"))));
			this.buttonInsert.Image = global::TalsaNix.Properties.Resources.OKW20;
			this.buttonInsert.Name = "buttonInsert";
			this.buttonInsert.UseVisualStyleBackColor = false;
			this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
			this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// tabControlFieldScript
			// 
			resources.ApplyResources(this.tabControlFieldScript, "tabControlFieldScript");
			this.tabControlFieldScript.Controls.Add(this.tabPageFields);
			this.tabControlFieldScript.Controls.Add(this.tabPageScripts);
			this.tabControlFieldScript.EnableTabCaptions = true;
			this.errorProvider1.SetIconAlignment(this.tabControlFieldScript, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlFieldScript.IconAlignment"))));
			this.tabControlFieldScript.Name = "tabControlFieldScript";
			this.tabControlFieldScript.OrderIndexOfSelectedPage = 1;
			this.tabControlFieldScript.SelectedIndex = 0;
			this.tabControlFieldScript.ShowTabCaptions = true;
			this.tabControlFieldScript.SelectedIndexChanged += new System.EventHandler(this.tabControlFieldScript_SelectedIndexChanged);
			// 
			// tabPageFields
			// 
			this.tabPageFields.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageFields.Controls.Add(this.labelPreview);
			this.tabPageFields.Controls.Add(this.listBoxDataField);
			this.tabPageFields.Controls.Add(this.textBoxExampleValue);
			this.tabPageFields.Controls.Add(this.label1);
			this.tabPageFields.Controls.Add(this.linkLabelFormatHelp);
			this.tabPageFields.Controls.Add(this.label3);
			this.tabPageFields.Controls.Add(this.labelFormat);
			this.tabPageFields.Controls.Add(this.textBoxFormat);
			this.tabPageFields.Controls.Add(this.textBoxScripText);
			this.tabPageFields.Controls.Add(this.label4);
			this.tabPageFields.Controls.Add(this.labelDataField);
			resources.ApplyResources(this.tabPageFields, "tabPageFields");
			this.tabPageFields.Name = "tabPageFields";
			this.tabPageFields.Click += new System.EventHandler(this.tabPageFields_Click);
			// 
			// labelPreview
			// 
			this.labelPreview.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.labelPreview, "labelPreview");
			this.labelPreview.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.labelPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPreview.IconAlignment"))));
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.ReadOnly = true;
			// 
			// listBoxDataField
			// 
			this.listBoxDataField.BackColor = System.Drawing.Color.White;
			this.listBoxDataField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.listBoxDataField, "listBoxDataField");
			this.listBoxDataField.ForeColor = System.Drawing.Color.Black;
			this.listBoxDataField.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.listBoxDataField, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listBoxDataField.IconAlignment"))));
			this.listBoxDataField.Name = "listBoxDataField";
			this.toolTip1.SetToolTip(this.listBoxDataField, resources.GetString("listBoxDataField.ToolTip"));
			this.listBoxDataField.SelectedIndexChanged += new System.EventHandler(this.listBoxDataField_SelectedIndexChanged);
			// 
			// textBoxExampleValue
			// 
			this.textBoxExampleValue.BackColor = System.Drawing.Color.WhiteSmoke;
			this.textBoxExampleValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxExampleValue.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.textBoxExampleValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxExampleValue.IconAlignment"))));
			resources.ApplyResources(this.textBoxExampleValue, "textBoxExampleValue");
			this.textBoxExampleValue.Name = "textBoxExampleValue";
			this.textBoxExampleValue.TextChanged += new System.EventHandler(this.textBoxExampleValue_TextChanged);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// linkLabelFormatHelp
			// 
			this.linkLabelFormatHelp.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.linkLabelFormatHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("linkLabelFormatHelp.IconAlignment"))));
			resources.ApplyResources(this.linkLabelFormatHelp, "linkLabelFormatHelp");
			this.linkLabelFormatHelp.LinkColor = System.Drawing.Color.Black;
			this.linkLabelFormatHelp.Name = "linkLabelFormatHelp";
			this.linkLabelFormatHelp.TabStop = true;
			this.linkLabelFormatHelp.VisitedLinkColor = System.Drawing.Color.White;
			this.linkLabelFormatHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFormatHelp_LinkClicked);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// labelFormat
			// 
			this.labelFormat.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.labelFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelFormat.IconAlignment"))));
			resources.ApplyResources(this.labelFormat, "labelFormat");
			this.labelFormat.Name = "labelFormat";
			// 
			// textBoxFormat
			// 
			this.errorProvider1.SetIconAlignment(this.textBoxFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxFormat.IconAlignment"))));
			resources.ApplyResources(this.textBoxFormat, "textBoxFormat");
			this.textBoxFormat.Name = "textBoxFormat";
			this.textBoxFormat.TextChanged += new System.EventHandler(this.textBoxFormat_TextChanged);
			// 
			// textBoxScripText
			// 
			this.textBoxScripText.BackColor = System.Drawing.Color.WhiteSmoke;
			this.textBoxScripText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxScripText, "textBoxScripText");
			this.textBoxScripText.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.textBoxScripText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxScripText.IconAlignment"))));
			this.textBoxScripText.Name = "textBoxScripText";
			this.textBoxScripText.ReadOnly = true;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelDataField
			// 
			resources.ApplyResources(this.labelDataField, "labelDataField");
			this.labelDataField.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.labelDataField, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDataField.IconAlignment"))));
			this.labelDataField.Name = "labelDataField";
			// 
			// tabPageScripts
			// 
			this.tabPageScripts.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageScripts.Controls.Add(this.buttonDelete);
			this.tabPageScripts.Controls.Add(this.buttonNew);
			this.tabPageScripts.Controls.Add(this.groupBoxSourceCode);
			this.tabPageScripts.Controls.Add(this.labelChooseAScript);
			this.tabPageScripts.Controls.Add(this.comboBoxCSScriptName);
			resources.ApplyResources(this.tabPageScripts, "tabPageScripts");
			this.tabPageScripts.Name = "tabPageScripts";
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonDelete, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonDelete.IconAlignment"))));
			this.buttonDelete.Image = global::TalsaNix.Properties.Resources.TrashW20;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.buttonNew, "buttonNew");
			this.buttonNew.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonNew, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNew.IconAlignment"))));
			this.buttonNew.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.UseVisualStyleBackColor = false;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// groupBoxSourceCode
			// 
			resources.ApplyResources(this.groupBoxSourceCode, "groupBoxSourceCode");
			this.groupBoxSourceCode.Controls.Add(this.linkLabel1);
			this.groupBoxSourceCode.Controls.Add(this.buttonSaveScript);
			this.groupBoxSourceCode.Controls.Add(this.buttonTest);
			this.groupBoxSourceCode.Controls.Add(this.labelScriptTag);
			this.groupBoxSourceCode.Controls.Add(this.textBoxEmbeddedScripTag);
			this.groupBoxSourceCode.Controls.Add(this.textBoxEmbeddedScriptCode);
			this.groupBoxSourceCode.Controls.Add(this.labelScriptCode);
			this.groupBoxSourceCode.Controls.Add(this.labelScriptName);
			this.groupBoxSourceCode.Controls.Add(this.textBoxScriptName);
			this.errorProvider1.SetIconAlignment(this.groupBoxSourceCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxSourceCode.IconAlignment"))));
			this.groupBoxSourceCode.Name = "groupBoxSourceCode";
			this.groupBoxSourceCode.TabStop = false;
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.ForeColor = System.Drawing.Color.Gray;
			this.errorProvider1.SetIconAlignment(this.linkLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("linkLabel1.IconAlignment"))));
			this.linkLabel1.LinkColor = System.Drawing.Color.Black;
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.UseCompatibleTextRendering = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// buttonSaveScript
			// 
			this.buttonSaveScript.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.buttonSaveScript, "buttonSaveScript");
			this.buttonSaveScript.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonSaveScript, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonSaveScript.IconAlignment"))));
			this.buttonSaveScript.Image = global::TalsaNix.Properties.Resources.OKW20;
			this.buttonSaveScript.Name = "buttonSaveScript";
			this.buttonSaveScript.UseVisualStyleBackColor = false;
			this.buttonSaveScript.Click += new System.EventHandler(this.buttonSaveScript_Click);
			// 
			// buttonTest
			// 
			this.buttonTest.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.buttonTest, "buttonTest");
			this.buttonTest.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.buttonTest, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonTest.IconAlignment"))));
			this.buttonTest.Image = global::TalsaNix.Properties.Resources.Start20;
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.UseVisualStyleBackColor = false;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelScriptTag
			// 
			this.labelScriptTag.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.labelScriptTag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelScriptTag.IconAlignment"))));
			resources.ApplyResources(this.labelScriptTag, "labelScriptTag");
			this.labelScriptTag.Name = "labelScriptTag";
			// 
			// textBoxEmbeddedScripTag
			// 
			this.textBoxEmbeddedScripTag.BackColor = System.Drawing.Color.WhiteSmoke;
			this.textBoxEmbeddedScripTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxEmbeddedScripTag, "textBoxEmbeddedScripTag");
			this.textBoxEmbeddedScripTag.ForeColor = System.Drawing.Color.Black;
			this.errorProvider1.SetIconAlignment(this.textBoxEmbeddedScripTag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxEmbeddedScripTag.IconAlignment"))));
			this.textBoxEmbeddedScripTag.Name = "textBoxEmbeddedScripTag";
			this.textBoxEmbeddedScripTag.ReadOnly = true;
			// 
			// textBoxEmbeddedScriptCode
			// 
			resources.ApplyResources(this.textBoxEmbeddedScriptCode, "textBoxEmbeddedScriptCode");
			this.errorProvider1.SetIconAlignment(this.textBoxEmbeddedScriptCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxEmbeddedScriptCode.IconAlignment"))));
			this.textBoxEmbeddedScriptCode.Name = "textBoxEmbeddedScriptCode";
			// 
			// labelScriptCode
			// 
			this.errorProvider1.SetIconAlignment(this.labelScriptCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelScriptCode.IconAlignment"))));
			resources.ApplyResources(this.labelScriptCode, "labelScriptCode");
			this.labelScriptCode.Name = "labelScriptCode";
			// 
			// labelScriptName
			// 
			this.errorProvider1.SetIconAlignment(this.labelScriptName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelScriptName.IconAlignment"))));
			resources.ApplyResources(this.labelScriptName, "labelScriptName");
			this.labelScriptName.Name = "labelScriptName";
			// 
			// textBoxScriptName
			// 
			this.textBoxScriptName.CausesValidation = false;
			this.errorProvider1.SetIconAlignment(this.textBoxScriptName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxScriptName.IconAlignment"))));
			resources.ApplyResources(this.textBoxScriptName, "textBoxScriptName");
			this.textBoxScriptName.Name = "textBoxScriptName";
			this.textBoxScriptName.TextChanged += new System.EventHandler(this.textBoxScriptName_TextChanged);
			this.textBoxScriptName.Leave += new System.EventHandler(this.textBoxScriptName_Leave);
			this.textBoxScriptName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxScriptName_Validating);
			this.textBoxScriptName.Validated += new System.EventHandler(this.textBoxScriptName_Validated);
			// 
			// labelChooseAScript
			// 
			this.errorProvider1.SetIconAlignment(this.labelChooseAScript, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelChooseAScript.IconAlignment"))));
			resources.ApplyResources(this.labelChooseAScript, "labelChooseAScript");
			this.labelChooseAScript.Name = "labelChooseAScript";
			// 
			// comboBoxCSScriptName
			// 
			this.comboBoxCSScriptName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCSScriptName.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.comboBoxCSScriptName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxCSScriptName.IconAlignment"))));
			resources.ApplyResources(this.comboBoxCSScriptName, "comboBoxCSScriptName");
			this.comboBoxCSScriptName.Name = "comboBoxCSScriptName";
			// 
			// FormCampaignInsertField
			// 
			this.AcceptButton = this.buttonInsert;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.tabControlFieldScript);
			this.Controls.Add(this.buttonInsert);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "FormCampaignInsertField";
			this.Validating += new System.ComponentModel.CancelEventHandler(this.FormCampaignInsertField_Validating);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.tabControlFieldScript.ResumeLayout(false);
			this.tabPageFields.ResumeLayout(false);
			this.tabPageFields.PerformLayout();
			this.tabPageScripts.ResumeLayout(false);
			this.groupBoxSourceCode.ResumeLayout(false);
			this.groupBoxSourceCode.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button buttonInsert;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.LinkLabel linkLabelFormatHelp;
		private System.Windows.Forms.TextBox textBoxFormat;
		private System.Windows.Forms.Label labelDataField;
		private System.Windows.Forms.Label labelFormat;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.ListBox listBoxDataField;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxScripText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxExampleValue;
		private DraleZo.C_TabControl tabControlFieldScript;
		private System.Windows.Forms.TabPage tabPageFields;
		private System.Windows.Forms.TabPage tabPageScripts;
		private System.Windows.Forms.TextBox labelPreview;
		private System.Windows.Forms.GroupBox groupBoxSourceCode;
		private System.Windows.Forms.TextBox textBoxEmbeddedScriptCode;
		private System.Windows.Forms.Label labelScriptCode;
		private System.Windows.Forms.Label labelScriptName;
		private System.Windows.Forms.Label labelChooseAScript;
		private System.Windows.Forms.ComboBox comboBoxCSScriptName;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonSaveScript;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Label labelScriptTag;
		public System.Windows.Forms.TextBox textBoxScriptName;
		public System.Windows.Forms.TextBox textBoxEmbeddedScripTag;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.LinkLabel linkLabel1;
	}
}
