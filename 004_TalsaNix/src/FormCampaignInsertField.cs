/*
 * Lets the user pick a recipient data field, edit its composite format string and an example
 * value, and see both the formatted preview and the [[...]] tag to insert. A second tab edits
 * embedded C# scripts. The field list is a sorted dictionary bound to the list box, and edits go
 * straight into the selected C_FieldData object, so the caller sees the changed Format after the
 * dialog closes. Script rows live in Program.FormMain's shared binding source, which this form
 * rebinds to its combo box and text boxes, and every save goes through SaveEmbeddedScripts. Each
 * rebind first adds any missing bundled example scripts and saves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TalsaNix.Properties;
using System.CodeDom.Compiler;

namespace TalsaNix {
	public partial class FormCampaignInsertField : Form {

		/// <summary>
		/// Holds the dictionary's own C_FieldData reference, because C_FieldData is a class, so
		/// Format and ExampleValue edits change the caller's entry.
		/// </summary>
		private C_FieldData _selectedFieldData;
		/// <summary>
		/// Set only by the tab-change handler, so it stays false if the user never switches tabs.
		/// </summary>
		public bool resultIsEmbaddedScript;
		private BindingSource _bindingSourceScript;

		public FormCampaignInsertField(SortedDictionary<string, C_FieldData> fieldsList) {

			InitializeComponent();

			I_FormUtils.SetColorLineOnControl(this, null);
			
			//listBoxDataField
			try {
				// ValueMember is the C_FieldData and DisplayMember the dictionary key; any
				// exception while binding is ignored and construction continues.
				listBoxDataField.DataSource = new BindingSource(fieldsList, null);
				listBoxDataField.ValueMember = "Value";
				listBoxDataField.DisplayMember = "Key";
			}
			catch {
			}

			I_FormUtils.SetColorLineOnControl(this, tabPageScripts);
			I_FormUtils.SetColorLineOnControl(this, groupBoxSourceCode);
			
			try {
				// DataBindScript runs before the shared binding source is taken, because
				// BindScriptComboBox binds controls to that source.
				Program.FormMain.DataBindScript();
				this.BindingSourceScript = Program.FormMain.bindingSourceEmbeddedScript;

				BindScriptComboBox();

			}
			catch (Exception ex) {
				C_Exception.ShowException(ex);
			}
		}

		public BindingSource BindingSourceScript {
			get { return _bindingSourceScript; }
			set { _bindingSourceScript = value; }
		}

		private void BindScriptComboBox() {

			try {
				// Clearing DataSource and pumping messages before rebinding makes the combo box
				// reload the list after AddNew or a delete.
				this.comboBoxCSScriptName.DataSource = null;
				Application.DoEvents();
				this.comboBoxCSScriptName.DataSource = this.BindingSourceScript;
				this.comboBoxCSScriptName.DisplayMember = "Set_Name";

				// Old bindings are cleared because this method runs again on New and on leaving
				// the name box, and WinForms throws if a second Text binding is added to the same
				// control; OnPropertyChanged writes every keystroke into the current row.
				this.textBoxScriptName.DataBindings.Clear();
				this.textBoxScriptName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSourceScript, "Set_Name", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
				this.textBoxEmbeddedScriptCode.DataBindings.Clear();
				this.textBoxEmbeddedScriptCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSourceScript, "Set_Value", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

				CheckEmbeddedScriptExamples();
				
			}
			catch (Exception ex) {
				C_Exception.ShowException(ex);
			}
		}

		private void linkLabelFormatHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

			System.Diagnostics.Process.Start(
				"http://msdn.microsoft.com/en-us/library/txafckwd.aspx");
		}

		private void listBoxDataField_SelectedIndexChanged(object sender, EventArgs e) {

			this._selectedFieldData =
				((KeyValuePair<string, C_FieldData>)listBoxDataField.SelectedItem).Value;

			this.ShowSelectedData();
		}

		/// <summary>
		/// Setting textBoxFormat and textBoxExampleValue raises their TextChanged handlers, which
		/// call back here. The loop ends once a control's text is set to the value it already
		/// holds. Typing 007 into an Int32 field is rewritten to 7 this way.
		/// </summary>
		private void ShowSelectedData() {

			if (this._selectedFieldData != null) {

				this.textBoxFormat.Text = this._selectedFieldData.Format;

				if (this._selectedFieldData.ExampleValue != null) {
					this.textBoxExampleValue.Text = this._selectedFieldData.ExampleValue.ToString();
				}
				else {
					this.textBoxExampleValue.Text = "";
				}

				this.textBoxScripText.Text = this._selectedFieldData.ScriptText;

				if (this._selectedFieldData.ExampleValue != null) {
					try {
						// With example 1234.5 and format {0:N2}, the preview is 1,234.50 under an
						// en-US culture; a broken format such as {0: throws FormatException and
						// blanks the preview.
						this.labelPreview.Text = string.Format(this._selectedFieldData.Format, this._selectedFieldData.ExampleValue);
					}
					catch {
						this.labelPreview.Text = "";
					}
				}
				else {
					this.labelPreview.Text = "";
				}
			}
		}

		private void textBoxFormat_TextChanged(object sender, EventArgs e) {

			if (this._selectedFieldData != null) {

				// Format is written into the shared object before the refresh, so ScriptText and
				// the preview use the new string at once.
				this._selectedFieldData.Format = this.textBoxFormat.Text;
				this.ShowSelectedData();
			}
		}

		private void buttonInsert_Click(object sender, EventArgs e) {

			this.errorProvider1.Clear();

			if (this.tabControlFieldScript.SelectedTab == this.tabPageScripts) {

				if (!this.IsValid()) {
					// buttonInsert carries DialogResult.OK, so resetting it to None keeps the
					// dialog open while the script name is invalid; on the fields tab the click
					// only closes the dialog.
					this.DialogResult = DialogResult.None;
					return;
				}

				this.SaveEmbeddedScripts();
			}
		}

		private void textBoxExampleValue_TextChanged(object sender, EventArgs e) {

			try {
				if (this._selectedFieldData != null) {

					// The converter is chosen by the field's DataType. Text it cannot parse, such
					// as abc for Int32, throws and is ignored, which leaves the previous
					// ExampleValue and preview in place.
					System.ComponentModel.TypeConverter converter =
						System.ComponentModel.TypeDescriptor.GetConverter(this._selectedFieldData.DataType);

					this._selectedFieldData.ExampleValue =
						converter.ConvertFromString(this.textBoxExampleValue.Text);

					this.ShowSelectedData();
				}
			}
			catch {
			}
		}

		#region EMBEDDED SCRIPTS

		private void buttonTest_Click(object sender, EventArgs e) {

			this.errorProvider1.Clear();
			
			// Called only for its side effects, the error icon and name correction; the syntax
			// check below runs whatever it returns.
			this.IsValid();
			
			#region if script is empty
			if (string.IsNullOrEmpty(this.textBoxEmbeddedScriptCode.Text)) {

				I_MessageBox.Show(string.Format(Resources.EmbScriptWithoutSC, this.textBoxScriptName.Text),
					Resources.ErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}
			#endregion

			CompilerErrorCollection compilerErrors =
				I_EmbeddedScripts.VerifySyntaxOfSourceCode(this.textBoxEmbeddedScriptCode.Text);

			if (compilerErrors.HasErrors) {

				FormCompilerErrorList frmCompilerErrorList = new FormCompilerErrorList();
				frmCompilerErrorList.ShowCompillerErrors(compilerErrors);

				return;
			}
			else {

				I_MessageBox.Show(Resources.EmbeddedScriptSourceSodeIsCorrect,
					Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
		}

		private void buttonNew_Click(object sender, EventArgs e) {

			this.errorProvider1.Clear();

			if (!this.IsValid()) {
				return;
			}

			// Pending edits to the current row are committed and saved before AddNew moves the
			// binding source to a fresh row; rebinding then refreshes the combo box.
			this.SaveIfNeeded();
			
			Program.FormMain.bindingSourceEmbeddedScript.AddNew();

			this.BindScriptComboBox();
		}

		private void SaveIfNeeded() {

			// EndEdit pushes the bound text boxes' pending edit into the DataRow. GetChanges
			// returns null when no row was added, modified or deleted, so the save runs only if
			// something changed.
			Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			
			if (Program.FormMain.TableEmbeddedScript.GetChanges() != null) {
				this.SaveEmbeddedScripts();
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e) {

			this.errorProvider1.Clear();
			this.SaveIfNeeded();

			if (Program.FormMain.bindingSourceEmbeddedScript.Current != null) {

				// A script used by a campaign gets a warning naming it, otherwise a plain
				// confirmation; answering No in either case leaves the row untouched.
				if (C_DataModulEmbeddedScript.CheckAnyCapmaignContainsScript(this.textBoxScriptName.Text)) {

					if (I_MessageBox.Show(this, string.Format(Resources.EmbScriptDelete, this.textBoxScriptName.Text),
						Resources.DeleteScript,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) { return;}
				}
				else if (I_MessageBox.Show(this, Resources.DeleteScript,
					Resources.ConfirmationTitle,
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) { return; }

				Program.FormMain.bindingSourceEmbeddedScript.RemoveCurrent();
				this.SaveEmbeddedScripts();
			}
		}

		private void buttonSaveScript_Click(object sender, EventArgs e) {

			this.errorProvider1.Clear();

			if (!this.IsValid()) {
				return;
			}

			this.SaveEmbeddedScripts();
		}

		/// <summary>
		/// The designer sets CausesValidation to false on the name box, so it never blocks focus
		/// changes. It is switched on only for this ValidateChildren call, which raises
		/// textBoxScriptName_Validating. On failure the text is replaced by ScriptNameCorrecting's
		/// result.
		/// </summary>
		private bool IsValid() {

			bool isCorrect = false;

			this.textBoxScriptName.CausesValidation = true;

			isCorrect = this.ValidateChildren(ValidationConstraints.Enabled);

			if (!isCorrect) {
		
				this.textBoxScriptName.Text = 
					I_EmbeddedScripts.ScriptNameCorrecting(this.textBoxScriptName.Text);
			}

			this.textBoxScriptName.CausesValidation = false;

			return isCorrect;
		}

		private void SaveEmbeddedScripts() {

			// A blank name or the bare cs: prefix is refused with an error icon, and nothing is
			// saved.
			if (string.IsNullOrEmpty(this.textBoxScriptName.Text) || this.textBoxScriptName.Text =="cs:") {
				this.errorProvider1.SetError(this.textBoxScriptName, "empty name");
				return;
			}
			
			try {
				Program.FormMain.SaveEmbeddedScript();
			}
			catch (Exception ex) {
				C_Exception.ShowException(ex);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			
			// CancelEdit drops uncommitted edits to the current script row; the dialog itself
			// closes through buttonCancel's DialogResult.
			Program.FormMain.bindingSourceEmbeddedScript.CancelEdit();

			this.textBoxScriptName.CausesValidation = false;
		}

		private void textBoxScriptName_TextChanged(object sender, EventArgs e) {

			// For example, the name cs:Example1 shows as [[cs:Example1]].
			this.textBoxEmbeddedScripTag.Text = 
				"[[" + this.textBoxScriptName.Text + "]]";
		}

		private void textBoxScriptName_Validated(object sender, EventArgs e) {

			if (!I_EmbeddedScripts.IsScriptNameCorrect(this.textBoxScriptName.Text)) {
				this.textBoxScriptName.Text =
					I_EmbeddedScripts.ScriptNameCorrecting(this.textBoxScriptName.Text);
			}
		}
		private void tabControlFieldScript_SelectedIndexChanged(object sender, EventArgs e) {

			// On the scripts tab AcceptButton is cleared, so Enter does not press buttonInsert; on
			// the fields tab Enter inserts again.
			this.resultIsEmbaddedScript = this.tabControlFieldScript.SelectedTab == this.tabPageScripts;

			if (this.resultIsEmbaddedScript) {
				this.AcceptButton = null;
				return;
			}

			this.AcceptButton = this.buttonInsert;
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

			System.Diagnostics.Process.Start(Resources.URL_TalsaNixHelpEScripts);
		}

		#endregion

		#region EMBEDDED SCRIPT EXAMPLES

		/// <summary>
		/// An example is added only when no row has exactly its name, so user edits to an existing
		/// example are kept and a deleted one is re-added the next time this runs. The save runs
		/// once, at the end, and only if something was added. The error icon that save may set is
		/// then cleared.
		/// </summary>
		private void CheckEmbeddedScriptExamples() {

			bool changedDataTable = false;

			string scriptName;

			DataView dv = Program.FormMain.bindingSourceEmbeddedScript.List as DataView;

			scriptName = "cs:Example1";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExample1);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}

			scriptName = "cs:Example2";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExample2);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}

			scriptName = "cs:Example3";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExample3);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}

			scriptName = "cs:Example_Variables";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExampleVariables);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}

			scriptName = "cs:Example_AttachFile";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExampleAttachFile);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}

			scriptName = "cs:Example_ReadFile";

			if (this.EmbaddedScriptNotExist(dv, scriptName)) {

				this.AddExampleEmbeddedScript(dv, scriptName,
				Resources.EmbeddedScriptExampleReadFile);

				changedDataTable = true;

				Program.FormMain.bindingSourceEmbeddedScript.EndEdit();
			}


			#region save embadded scrypts

			if (changedDataTable) {

				this.SaveEmbeddedScripts();
			}

			#endregion

			this.errorProvider1.Clear();
		}

		/// <summary>
		/// The comparison is exact and case-sensitive, so a row named cs:example1 does not stop
		/// cs:Example1 from being added.
		/// </summary>
		private bool EmbaddedScriptNotExist(DataView dv, string scriptName) {

			bool dontExist = true;

			foreach (DataRowView drow in dv) {

				string full_script_name = drow["Set_Name"].ToString();

				if (full_script_name == (scriptName)) {

					dontExist = false;
					break;
				}
			}

			return dontExist;
		}

		private void AddExampleEmbeddedScript(DataView dv, string scriptName, string scriptCourceCode) {

			// AddNew on the view creates a pending row, and the EndEdit below commits it to the
			// table. The GUID uses the N format, 32 hex digits without dashes, and Set_DataType
			// stores System.String.
			DataRowView drow = dv.AddNew();

			#region nastaveni hodnot do DataRow
			drow["Set_GUID"] = Guid.NewGuid().ToString("N");
			drow["Set_GroupName"] = C_DataModulEmbeddedScript.GroupName;
			drow["Set_Name"] = scriptName;
			drow["Set_Value"] = scriptCourceCode;

			Type stringType = typeof(string);

			drow["Set_DataType"] = stringType.ToString();
			#endregion

			drow.EndEdit();
		}

		#endregion

		private void textBoxScriptName_Validating(object sender, CancelEventArgs e) {

			bool valid = I_EmbeddedScripts.IsScriptNameCorrect(this.textBoxScriptName.Text);
			
			if (!valid) {
				this.errorProvider1.SetError(this.textBoxScriptName, Resources.EmbededScriptWrongName);
				// Cancelling keeps focus in the name box until IsScriptNameCorrect accepts the
				// text.
				e.Cancel = true;
			}
		}

		private void FormCampaignInsertField_Validating(object sender, CancelEventArgs e) {

		}

		private void textBoxScriptName_Leave(object sender, EventArgs e) {
			// Rebinding on leave makes the combo box show the edited name.
			this.BindScriptComboBox();
		}

		private void tabPageFields_Click(object sender, EventArgs e) {

		}

		public class C_FieldData {

			private string _format;
			private string _fieldName;
			private object _exampleValue;
			private Type _dataType;

			/// <summary>
			/// The second argument is stored as FieldName.
			/// </summary>
			public C_FieldData(string format, string value, Type dataType, object exampleValue) {

				this._format = format;
				this._fieldName = value;
				this._exampleValue = exampleValue;
				this._dataType = dataType;
			}

			public Type DataType {
				get { return _dataType; }
			}

			public string Format {
				get { return _format; }
				set { _format = value; }
			}

			public string FieldName {
				get { return _fieldName; }
			}

			public string ScriptText {
				get {
					// The default format {0} gives [[Name]]; any other format, such as {0:d},
					// gives [[Name Format=*{0:d}*]].
					string scriptText = string.Format("[[{0}]]", this._fieldName);

					try {
						if (this._format != "{0}") {
							scriptText = string.Format("[[{0} Format=*{1}*]]", this._fieldName, this._format);
						}
					}
					catch (Exception ex) {
						C_Exception.ShowException(ex);
					}

					return scriptText;
				}
			}

			public object ExampleValue {
				get { return _exampleValue; }
				set { _exampleValue = value; }
			}
		}
	}
}
