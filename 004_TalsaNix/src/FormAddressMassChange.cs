/*
 * Lets the user pick one subscriber contact field and type a new value, then writes that value to
 * every subscriber matched by the parent address form's selected list and filter. On first show it
 * reads the list name, the record count and the grid column captions from the parent, so
 * ParentI_Form must be a FormAddress whose grid and labels are already filled. The OK handler asks
 * for confirmation and then runs the mass change. It closes the dialog only when that call reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace TalsaNix
{
    public class FormAddressMassChange : I_Form
    {
		#region - I_Form methods -
 
		/// <summary>
		/// The colored border line is drawn for panelCenter, which the Resize handler keeps
		/// horizontally centered in the form.
		/// </summary>
		public FormAddressMassChange(): base()
		{
			// Inicializace komponenty
			InitializeComponent();
			
			// BORDER
			I_FormUtils.SetColorLineOnControl(this, this.panelCenter);			
		}



		
		//===============================================================================
		
		
		// Resize
		private void FormAddressMassChange_Resize(object sender, EventArgs e)
		{
			I_FormUtils.PanelHorizontalCenter(this, this.panelCenter);
		}
		

		
		
		//===============================================================================

		
		
		
		//========
		// Events
		//========		


		//===============================================================================


		
		// INICIALIZACE FORMULARE
		private void FormAddressMassChange_ShowFormFirst_IForm(I_Form form)
		{
			//ComboBox Vetev:
			this.labelListValue.Text = ((FormAddress)ParentI_Form).comboBoxSubscriberList.Text;
			
			// Keys are the data property names passed to the database call and values are the
			// captions shown to the user; Dictionary.Add throws on a duplicate key, so each field
			// may be listed only once.
			Dictionary<string, string> dictionary = new Dictionary<string, string>();

			dictionary.Add("Subs_Salutation", getFieldTextName("Subs_Salutation"));
			dictionary.Add("Subs_Text1", getFieldTextName("Subs_Text1"));
			dictionary.Add("Subs_Text2", getFieldTextName("Subs_Text2"));
			dictionary.Add("Subs_Text3", getFieldTextName("Subs_Text3"));
			dictionary.Add("Subs_Title", getFieldTextName("Subs_Title"));
			dictionary.Add("Subs_Occupation", getFieldTextName("Subs_Occupation"));
			dictionary.Add("Subs_Company", getFieldTextName("Subs_Company"));
			dictionary.Add("Subs_Street", getFieldTextName("Subs_Street"));
			dictionary.Add("Subs_City", getFieldTextName("Subs_City"));
			dictionary.Add("Subs_PostalCode", getFieldTextName("Subs_PostalCode"));
			dictionary.Add("Subs_State", getFieldTextName("Subs_State"));
			dictionary.Add("Subs_Country", getFieldTextName("Subs_Country"));
			dictionary.Add("Subs_CountryCode", getFieldTextName("Subs_CountryCode"));

			// The BindingSource exposes each KeyValuePair, so DisplayMember "Value" shows the
			// caption while ValueMember "Key" makes SelectedValue the raw field name, e.g. the
			// user sees a grid caption but "Subs_City" is sent.
			this.comboBoxChangedField.DataSource = new BindingSource(dictionary, null);
			this.comboBoxChangedField.DisplayMember = "Value";
			this.comboBoxChangedField.ValueMember = "Key";

			// The count is copied from the parent's label text, not recounted, so it shows
			// whatever the parent displayed when this dialog opened.
			this.labelRecordCount.Text = ((FormAddress)ParentI_Form).labelSubscriberCount.Text;
		}

		
		
		
		//===============================================================================

		
		
		//Get FieldName
		private string getFieldTextName(string field)
		{
			// Falls back to the field name itself when no column of the parent's subscriber grid
			// is bound to it, so such a field is listed as e.g. "Subs_CountryCode".
			string fieldName = field;
			// Pokud se vyskytuje v DataGridView, tak se vezme jeho HeaderName
			foreach (DataGridViewColumn column in ((FormAddress)ParentI_Form).dataGridViewSubscriber.Columns)
			{
				if (column.DataPropertyName == field)
				{
					fieldName = column.HeaderText;
					// The first column bound to the field supplies the caption.
					break;
				}
			}
			return fieldName;
		}
	
		
		
		
		//===============================================================================

		
		
		private bool MassFieldChange()
		{
			// Ulozeni do DB
			return C_DataModulSubscriber.SubscriberMassFieldChange(((FormAddress)ParentI_Form).selectedSubscriberListGuid, ((FormAddress)ParentI_Form).Filter, this.comboBoxChangedField.SelectedValue.ToString(), this.textBoxNewValue.Text);
		}



		
		
		//===============================================================================

		
		
		
		// Provedení - Tabular View
		private void buttonIOK_Click(object sender, System.EventArgs e)
		{
			// Nothing is written unless the user answers Yes in the warning box.
			if (I_MessageBox.Show(this, TalsaNix.Properties.Resources.MassChangesToTheSelectedRecords, TalsaNix.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
			{
				// The database call receives the parent's selected list guid and filter, the Key
				// of the chosen combo entry and the text box contents, where an empty box means an
				// empty string.
				if (MassFieldChange())
				{
					// On a false result the dialog stays open with the field choice and value
					// intact.
					I_FormUtils.CloseForm(this);
				}
			}


		}
        
      	//..................
      	
		//Cancel - Tabular View
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Uzavreni
			I_FormUtils.CloseForm(this);

		}
        
      	//..................
	
      	//-------------------------------------------------
      	// - DESIGNER
      	// -------------------------------------------------
      	private void InitializeComponent()
      	{
      		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressMassChange));
      		this.panelCenter = new System.Windows.Forms.Panel();
      		this.labelRecordCount = new System.Windows.Forms.Label();
      		this.labelRecordCountText = new System.Windows.Forms.Label();
      		this.textBoxNewValue = new System.Windows.Forms.TextBox();
      		this.label1 = new System.Windows.Forms.Label();
      		this.labelChangedField = new System.Windows.Forms.Label();
      		this.comboBoxChangedField = new System.Windows.Forms.ComboBox();
      		this.buttonCancel = new System.Windows.Forms.Button();
      		this.buttonIOK = new System.Windows.Forms.Button();
      		this.labelList = new System.Windows.Forms.Label();
      		this.labelListValue = new System.Windows.Forms.Label();
      		this.panelCenter.SuspendLayout();
      		this.SuspendLayout();
      		//  
      		//panelCenter
      		//  
      		resources.ApplyResources(this.panelCenter, "panelCenter");
      		this.panelCenter.Controls.Add(this.labelRecordCount);
      		this.panelCenter.Controls.Add(this.labelRecordCountText);
      		this.panelCenter.Controls.Add(this.textBoxNewValue);
      		this.panelCenter.Controls.Add(this.label1);
      		this.panelCenter.Controls.Add(this.labelChangedField);
      		this.panelCenter.Controls.Add(this.comboBoxChangedField);
      		this.panelCenter.Controls.Add(this.buttonCancel);
      		this.panelCenter.Controls.Add(this.buttonIOK);
      		this.panelCenter.Controls.Add(this.labelList);
      		this.panelCenter.Controls.Add(this.labelListValue);
      		this.panelCenter.Name = "panelCenter";
      		//  
      		//labelRecordCount
      		//  
      		resources.ApplyResources(this.labelRecordCount, "labelRecordCount");
      		this.labelRecordCount.Name = "labelRecordCount";
      		//  
      		//labelRecordCountText
      		//  
      		resources.ApplyResources(this.labelRecordCountText, "labelRecordCountText");
      		this.labelRecordCountText.Name = "labelRecordCountText";
      		//  
      		//textBoxNewValue
      		//  
      		resources.ApplyResources(this.textBoxNewValue, "textBoxNewValue");
      		this.textBoxNewValue.Name = "textBoxNewValue";
      		//  
      		//label1
      		//  
      		resources.ApplyResources(this.label1, "label1");
      		this.label1.ForeColor = System.Drawing.Color.Black;
      		this.label1.Name = "label1";
      		//  
      		//labelChangedField
      		//  
      		resources.ApplyResources(this.labelChangedField, "labelChangedField");
      		this.labelChangedField.ForeColor = System.Drawing.Color.Black;
      		this.labelChangedField.Name = "labelChangedField";
      		//  
      		//comboBoxChangedField
      		//  
      		this.comboBoxChangedField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      		this.comboBoxChangedField.ForeColor = System.Drawing.Color.Black;
      		this.comboBoxChangedField.FormattingEnabled = true;
      		this.comboBoxChangedField.Items.AddRange(new object[] {
      				resources.GetString("comboBoxChangedField.Items"),
      				resources.GetString("comboBoxChangedField.Items1")});
      		resources.ApplyResources(this.comboBoxChangedField, "comboBoxChangedField");
      		this.comboBoxChangedField.Name = "comboBoxChangedField";
      		//  
      		//buttonCancel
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
      		//buttonIOK
      		//  
      		resources.ApplyResources(this.buttonIOK, "buttonIOK");
      		this.buttonIOK.BackColor = System.Drawing.Color.DarkGray;
      		this.buttonIOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      		this.buttonIOK.ForeColor = System.Drawing.Color.White;
      		this.buttonIOK.Image = global::TalsaNix.Properties.Resources.OKW20;
      		this.buttonIOK.Name = "buttonIOK";
      		this.buttonIOK.UseVisualStyleBackColor = false;
      		this.buttonIOK.Click += new System.EventHandler(this.buttonIOK_Click);
      		//  
      		//labelList
      		//  
      		resources.ApplyResources(this.labelList, "labelList");
      		this.labelList.ForeColor = System.Drawing.Color.Black;
      		this.labelList.Name = "labelList";
      		//  
      		//labelListValue
      		//  
      		resources.ApplyResources(this.labelListValue, "labelListValue");
      		this.labelListValue.ForeColor = System.Drawing.Color.Black;
      		this.labelListValue.Name = "labelListValue";
      		//  
      		//FormAddressMassChange
      		//  
      		resources.ApplyResources(this, "$this");
      		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      		this.Controls.Add(this.panelCenter);
      		this.Name = "FormAddressMassChange";
      		this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAddressMassChange_ShowFormFirst_IForm);
      		this.Resize += new System.EventHandler(this.FormAddressMassChange_Resize);
      		this.panelCenter.ResumeLayout(false);
      		this.panelCenter.PerformLayout();
      		this.ResumeLayout(false);
		}
      	  
      	
      	//--------------------------------------
      	
      	#endregion

      	
      	
  		//-----------
      	//Dispose
      	
      	protected override void Dispose( bool disposing )
      	{
      		// The component container is released only on an explicit dispose, while the base
      		// class is disposed in both cases.
      		if( disposing )
      		{
      			if(components != null)
      			{
      				components.Dispose();
      			}
      		}
      		base.Dispose( disposing );
      	}

		//------------------------------------------------
		//  Form designer variables
		
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//----
		//buttons
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Label labelChangedField;
		private System.Windows.Forms.ComboBox comboBoxChangedField;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonIOK;
		private System.Windows.Forms.Label labelList;
		/// <summary>
		/// labelListValue and labelRecordCount are filled from the parent on first show, and
		/// textBoxNewValue supplies the value written to every matched record.
		/// </summary>
		private System.Windows.Forms.Label labelListValue;
		private System.Windows.Forms.TextBox textBoxNewValue;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelRecordCount;
		private System.Windows.Forms.Label labelRecordCountText;
    }
}
