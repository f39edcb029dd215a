/*
 * Exports blocked entries from Table_BlockList to a user-chosen file, one address per line. When
 * the form is first shown, it copies the parent FormBlockList's address-type choice and filter
 * state into its radio buttons and check box. Export then turns those controls into a WHERE
 * clause, asks for a file name, fills a DataTable through Program.DataModul and writes the
 * Block_Address values. The form closes only after a file has been written.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

using LanraLix;


namespace TalsaNix
{
    /// <summary>
    /// Description of FormBlockListExport.
    /// </summary>
  public class FormBlockListExport : I_Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelCenter;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Label labelAppliedFilter;
    private System.Windows.Forms.Button buttonExport;
    private System.Windows.Forms.RadioButton radioButtonAllAddresses;
    private System.Windows.Forms.RadioButton radioButtonEmail;
    private System.Windows.Forms.RadioButton radioButtonDomain;
    private System.Windows.Forms.CheckBox checkBoxFilter;
    private System.Windows.Forms.Label labelTypeOfAddress;
  // ---------------------------------------------------------------		
    public FormBlockListExport() 
    {
      //
      // The InitializeComponent() call is required for Windows Forms designer support.
      //
      InitializeComponent();
      // ----
      I_FormUtils.SetColorLineOnControl(this, panelCenter);
    }

    void FormBlockListExport_Resize(object sender, System.EventArgs e)
    {
      // Keeps the content panel horizontally centred whenever the form is resized.
      I_FormUtils.PanelHorizontalCenter(this, panelCenter);
    }

  // ---------------------------------------------------------------
    void buttonExport_Click(object sender, System.EventArgs e)
    {
      // Export returns false when the save dialog is dismissed, so the form then stays open.
      if (Export()) I_FormUtils.CloseForm(this);
    }

    bool Export()
    {
      bool result = false;
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      // ---- 
      saveFileDialog1.Filter = "Csv files (*.csv)|*.csv|Txt files (*.txt)|*.txt|All files (*.*)|*.*";
      saveFileDialog1.FilterIndex = 1;
      saveFileDialog1.RestoreDirectory = true;
      saveFileDialog1.DefaultExt = "csv";
      saveFileDialog1.FileName = "BlockList";
      // -----
      string strFilter = "";
      // Block_Domain 0 marks single e-mail addresses and 1 marks domains; the all-addresses choice
      // adds no type condition.
      if (radioButtonEmail.Checked) strFilter = " (Block_Domain = 0) ";
      if (radioButtonDomain.Checked) strFilter = " (Block_Domain = 1) ";
      // -----
      if ((this.ParentI_Form as FormBlockList).Filtered && checkBoxFilter.Checked)
      {
        // The parent's filter text is wrapped in parentheses so that its own OR terms cannot
        // escape the AND. For example, domains plus filter X gives " (Block_Domain = 1)  AND (X)
        // ", which is then prefixed with " WHERE ".
        if (strFilter == "") strFilter = strFilter + " (" + (this.ParentI_Form as FormBlockList).Filter + ") ";
        else strFilter = strFilter + " AND (" + (this.ParentI_Form as FormBlockList).Filter + ") ";
      }
      // ----
      if (strFilter != "") strFilter = " WHERE " + strFilter;
      // ----

      if ((saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK))
      {
        // Ordering by Block_Domain first puts all e-mail rows (0) before domain rows (1), each
        // group sorted by address.
        DataTable dataTable = new DataTable();
        // ---   
        Program.DataModul.Fill(dataTable, "SELECT Block_Address,Block_Domain FROM Table_BlockList " + strFilter + " ORDER BY Block_Domain,Block_Address", null);
        // ---
        StringBuilder stringBuilder = new StringBuilder();
        foreach (DataRow dataRow in dataTable.Rows)
        {
          // Only the address column is written, with no header or quoting, so the .csv and .txt
          // outputs have the same content.
          stringBuilder.AppendLine(dataRow["Block_Address"].ToString());
        }
        
        // ---
        using (StreamWriter outfile = new StreamWriter(saveFileDialog1.FileName))
        {
          // StreamWriter(path) overwrites any existing file and writes UTF-8. A query returning no
          // rows still creates an empty file.
          outfile.Write(stringBuilder.ToString());
        }
        // ----
        result = true;
        // The reported count is the number of rows fetched, which equals the number of lines
        // written.
        I_MessageBox.Show(string.Format(Properties.Resources.NumberOfExportedRecords, dataTable.Rows.Count), "", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      // ----
      return result;
    }
  
    // ---------------------------------------------------------------
    void buttonCancel_Click(object sender, System.EventArgs e)
    {
      I_FormUtils.CloseForm(this);
    }

    // ---------------------------------------------------------------
    void FormBlockListExport_ShowFormFirst_IForm(I_Form form)
    {
      // The check box can only be checked while the parent list is filtered, so Export never
      // applies a filter that is not active.
      if ((this.ParentI_Form as FormBlockList).Filtered)
      { checkBoxFilter.Enabled = true; checkBoxFilter.Checked = true; labelAppliedFilter.Enabled = true; }
      else
      { checkBoxFilter.Enabled = false; checkBoxFilter.Checked = false; labelAppliedFilter.Enabled = false; }
      // -----
      switch ((this.ParentI_Form as FormBlockList).comboBoxBlockFilter.SelectedIndex)
      { 
         // Maps the parent combo's index to a type: 1 means domains, 2 means e-mails, and any
         // other index, including -1, means all.
         case 1: radioButtonDomain.Checked = true; break;
         case 2: radioButtonEmail.Checked = true; break;
         default: radioButtonAllAddresses.Checked = true; break;       
      }
    }

    #region Windows Forms Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
    #region InitializeComponent
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBlockListExport));
      this.panelCenter = new System.Windows.Forms.Panel();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.labelAppliedFilter = new System.Windows.Forms.Label();
      this.buttonExport = new System.Windows.Forms.Button();
      this.radioButtonAllAddresses = new System.Windows.Forms.RadioButton();
      this.radioButtonEmail = new System.Windows.Forms.RadioButton();
      this.radioButtonDomain = new System.Windows.Forms.RadioButton();
      this.checkBoxFilter = new System.Windows.Forms.CheckBox();
      this.labelTypeOfAddress = new System.Windows.Forms.Label();
      this.panelCenter.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelCenter
      // 
      resources.ApplyResources(this.panelCenter, "panelCenter");
      this.panelCenter.Controls.Add(this.buttonCancel);
      this.panelCenter.Controls.Add(this.labelAppliedFilter);
      this.panelCenter.Controls.Add(this.buttonExport);
      this.panelCenter.Controls.Add(this.radioButtonAllAddresses);
      this.panelCenter.Controls.Add(this.radioButtonEmail);
      this.panelCenter.Controls.Add(this.radioButtonDomain);
      this.panelCenter.Controls.Add(this.checkBoxFilter);
      this.panelCenter.Controls.Add(this.labelTypeOfAddress);
      this.panelCenter.Name = "panelCenter";
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.ForeColor = System.Drawing.Color.Black;
      this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // labelAppliedFilter
      // 
      resources.ApplyResources(this.labelAppliedFilter, "labelAppliedFilter");
      this.labelAppliedFilter.ForeColor = System.Drawing.Color.Black;
      this.labelAppliedFilter.Name = "labelAppliedFilter";
      // 
      // buttonExport
      // 
      resources.ApplyResources(this.buttonExport, "buttonExport");
      this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonExport.ForeColor = System.Drawing.Color.Black;
      this.buttonExport.Image = global::TalsaNix.Properties.Resources.ExportW20;
      this.buttonExport.Name = "buttonExport";
      this.buttonExport.UseVisualStyleBackColor = true;
      this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
      // 
      // radioButtonAllAddresses
      // 
      resources.ApplyResources(this.radioButtonAllAddresses, "radioButtonAllAddresses");
      this.radioButtonAllAddresses.ForeColor = System.Drawing.Color.Black;
      this.radioButtonAllAddresses.Name = "radioButtonAllAddresses";
      this.radioButtonAllAddresses.UseVisualStyleBackColor = true;
      // 
      // radioButtonEmail
      // 
      resources.ApplyResources(this.radioButtonEmail, "radioButtonEmail");
      this.radioButtonEmail.Checked = true;
      this.radioButtonEmail.ForeColor = System.Drawing.Color.Black;
      this.radioButtonEmail.Name = "radioButtonEmail";
      this.radioButtonEmail.TabStop = true;
      this.radioButtonEmail.UseVisualStyleBackColor = true;
      // 
      // radioButtonDomain
      // 
      resources.ApplyResources(this.radioButtonDomain, "radioButtonDomain");
      this.radioButtonDomain.ForeColor = System.Drawing.Color.Black;
      this.radioButtonDomain.Name = "radioButtonDomain";
      this.radioButtonDomain.UseVisualStyleBackColor = true;
      // 
      // checkBoxFilter
      // 
      resources.ApplyResources(this.checkBoxFilter, "checkBoxFilter");
      this.checkBoxFilter.ForeColor = System.Drawing.Color.Black;
      this.checkBoxFilter.Name = "checkBoxFilter";
      this.checkBoxFilter.UseVisualStyleBackColor = true;
      // 
      // labelTypeOfAddress
      // 
      resources.ApplyResources(this.labelTypeOfAddress, "labelTypeOfAddress");
      this.labelTypeOfAddress.ForeColor = System.Drawing.Color.Black;
      this.labelTypeOfAddress.Name = "labelTypeOfAddress";
      // 
      // FormBlockListExport
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelCenter);
      this.ForeColor = System.Drawing.Color.White;
      this.Name = "FormBlockListExport";
      this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormBlockListExport_ShowFormFirst_IForm);
      this.Resize += new System.EventHandler(this.FormBlockListExport_Resize);
      this.panelCenter.ResumeLayout(false);
      this.panelCenter.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    // ---------------------------------------------------------------
  }
}
