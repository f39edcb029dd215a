/*
 * Edits the current campaign group row of the shared Program.FormMain.bindingSourceCampaignGroup
 * through a text box bound to CampG_Name. Save commits the binding edit and writes the whole
 * campaign-group DataSet through Program.DataModul. Cancel rolls back the pending edit instead.
 * Save-and-add saves, shows which name was saved, then calls AddNew so the same form edits a fresh
 * row. On closing, any uncommitted changes trigger a Yes/No/Cancel prompt.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;

using LanraLix;


namespace TalsaNix
{
  /// <summary>
  /// Description of FormCampaignGroupEdit.
  /// </summary>
  public class FormCampaignGroupEdit : I_Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelSaveInfo;
    private System.Windows.Forms.Label labelGroupName;
    private System.Windows.Forms.TextBox textBoxGroupName;
    private System.Windows.Forms.Button buttonSaveAndAdd;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Panel panelCenter;
  // ---------------------------------------------------------------		
    public FormCampaignGroupEdit() 
    {
      //
      // The InitializeComponent() call is required for Windows Forms designer support.
      //
      InitializeComponent();
      // ----
      I_FormUtils.SetColorLineOnControl(this, panelCenter);
      
      // OnPropertyChanged pushes every keystroke into the current row, so the DataSet already
      // holds the typed name before any button is pressed.
      textBoxGroupName.DataBindings.Add("Text", Program.FormMain.bindingSourceCampaignGroup, "CampG_Name", false, DataSourceUpdateMode.OnPropertyChanged);
    }
  // ---------------------------------------------------------------
    void buttonCancel_Click(object sender, System.EventArgs e)
    {
      try  
      {
        // Rolls back the current row before closing, so the later FormClosing check does not
        // prompt for an edit the user has cancelled.
        Cancel();
        // ----
        I_FormUtils.CloseForm(this);
      }
      catch (Exception error)
      {
        C_Exception.ShowException(error);
      }
    }

    // ---------------------------------------------------------------
    static void Cancel()
    {
      // Rolls back the uncommitted edit of the current item. For a row just created by AddNew,
      // cancelling removes that row.
      Program.FormMain.bindingSourceCampaignGroup.CancelEdit();
    }
  
    // ---------------------------------------------------------------
    void buttonSave_Click(object sender, System.EventArgs e)
    {
      try  
      {
        // An empty name or a failed update leaves the form open so the user can correct it.
        if (!Save()) return; 
        I_FormUtils.CloseForm(this);
      }
      catch (Exception error)
      {
        C_Exception.ShowException(error);
      }
    }

    // ---------------------------------------------------------------
    void buttonSaveAndAdd_Click(object sender, System.EventArgs e)
    { 
      // Clears the previous confirmation first, so a failed save does not leave an old name on
      // screen.
      SaveInfo("");        
      // Captured before saving because AddNew moves the binding to a blank row, which empties the
      // text box.
      string tempGroupName = textBoxGroupName.Text; 
      
      try  
      {
        if (Save())
        {
          // For example, after saving "Spring" the label shows the CampaignGroupSaveInfo text
          // formatted with "Spring", and the text box is then empty for the next group.
          SaveInfo(tempGroupName);        
          Program.FormMain.bindingSourceCampaignGroup.AddNew();
        }
      }
      catch (Exception error)
      {
        C_Exception.ShowException(error);
      }
      // ----
      textBoxGroupNameFocus();                 
    }

    // ---------------------------------------------------------------
    bool Save()
    {
      try
      {
        // Only null or empty text is refused; a name of spaces passes this check.
        if (string.IsNullOrEmpty(textBoxGroupName.Text))
        {
          I_MessageBox.Show(Properties.Resources.GroupNameIsEmpty, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
        // -----
        Program.FormMain.bindingSourceCampaignGroup.EndEdit();
        // EndEdit must come first so the edited row is part of the DataSet before Update writes
        // its changes.
        Program.DataModul.Update(Program.FormMain.c_DataSetCampaignGroup);
        return true;
      }
      catch (Exception error)
      {
        // Any exception from committing or updating is shown to the user and reported through
        // the false result.
        C_Exception.ShowException(error);
        return false;
      }
    }
    // ---------------------------------------------------------------
    void SaveInfo(string Entry)
    {
      // An empty entry leaves the label blank but still visible.
      if (Entry != "") Entry = string.Format(Properties.Resources.CampaignGroupSaveInfo, Entry);
      labelSaveInfo.Text = Entry;
      labelSaveInfo.Visible = true;
    }
  
    // ---------------------------------------------------------------
    void FormCampaignGroupEdit_ShowFormFirst_IForm(I_Form form)
    {
      textBoxGroupNameFocus();
    }
  
    void textBoxGroupNameFocus()
    {
      textBoxGroupName.Focus();
      // Places the caret after the existing text so typing appends rather than replaces.
      textBoxGroupName.Select(textBoxGroupName.Text.Length, 0);
    }

    void FormCampaignGroupEdit_Resize(object sender, System.EventArgs e)
    {
      I_FormUtils.PanelHorizontalCenter(this, panelCenter);
    }

    void FormCampaignGroupEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Escape goes through the same close path, so FormClosing can still prompt to save.
      if (e.KeyCode == Keys.Escape) I_FormUtils.CloseForm(this);
    }

    void FormCampaignGroupEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // The pending binding edit stays uncommitted until the user answers, so No can still roll it
      // back. The prompt is skipped after the Cancel button, whose DialogResult is Cancel, and when
      // the name is empty; the pending edit is then rolled back.
      DataRowView currentRow = Program.FormMain.bindingSourceCampaignGroup.Current as DataRowView;
      bool pendingEdit = (currentRow != null) && (currentRow.IsEdit || currentRow.IsNew);
      // ---- 
      if (((Program.FormMain.bindingSourceCampaignGroup.DataSource as DataSet).HasChanges() || pendingEdit) && 
          (DialogResult != DialogResult.Cancel)               &&
          (!string.IsNullOrEmpty(textBoxGroupName.Text)))
      {
        DialogResult mbResult;
        mbResult = I_MessageBox.Show(Properties.Resources.SaveData, Properties.Resources.Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        switch (mbResult)
        {
          case DialogResult.Cancel:
            // Aborts the close, keeping the form and its edits open.
            e.Cancel = true;
            return;
          case DialogResult.No:
            // Discards the edit and lets the form close.
            Cancel();
            return;
          case DialogResult.Yes:
            // Closing stops when Save fails, keeping the form and its edits open.
            if (!Save()) e.Cancel = true;
            break; 
        }
      }
      else
      {
        Cancel();
      }
    }
    // ---------------------------------------------------------------	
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignGroupEdit));
      this.labelSaveInfo = new System.Windows.Forms.Label();
      this.labelGroupName = new System.Windows.Forms.Label();
      this.textBoxGroupName = new System.Windows.Forms.TextBox();
      this.buttonSaveAndAdd = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.panelCenter = new System.Windows.Forms.Panel();
      this.panelCenter.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelSaveInfo
      // 
      resources.ApplyResources(this.labelSaveInfo, "labelSaveInfo");
      this.labelSaveInfo.ForeColor = System.Drawing.Color.Black;
      this.labelSaveInfo.Name = "labelSaveInfo";
      // 
      // labelGroupName
      // 
      resources.ApplyResources(this.labelGroupName, "labelGroupName");
      this.labelGroupName.ForeColor = System.Drawing.Color.Black;
      this.labelGroupName.Name = "labelGroupName";
      // 
      // textBoxGroupName
      // 
      resources.ApplyResources(this.textBoxGroupName, "textBoxGroupName");
      this.textBoxGroupName.Name = "textBoxGroupName";
      // 
      // buttonSaveAndAdd
      // 
      resources.ApplyResources(this.buttonSaveAndAdd, "buttonSaveAndAdd");
      this.buttonSaveAndAdd.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonSaveAndAdd.ForeColor = System.Drawing.Color.Black;
      this.buttonSaveAndAdd.Name = "buttonSaveAndAdd";
      this.buttonSaveAndAdd.UseVisualStyleBackColor = false;
      this.buttonSaveAndAdd.Click += new System.EventHandler(this.buttonSaveAndAdd_Click);
      // 
      // buttonSave
      // 
      resources.ApplyResources(this.buttonSave, "buttonSave");
      this.buttonSave.BackColor = System.Drawing.Color.Gainsboro;
      this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonSave.ForeColor = System.Drawing.Color.Black;
      this.buttonSave.Image = global::TalsaNix.Properties.Resources.OKW20;
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.UseVisualStyleBackColor = false;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.ForeColor = System.Drawing.Color.Black;
      this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = false;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // panelCenter
      // 
      resources.ApplyResources(this.panelCenter, "panelCenter");
      this.panelCenter.Controls.Add(this.labelSaveInfo);
      this.panelCenter.Controls.Add(this.buttonCancel);
      this.panelCenter.Controls.Add(this.labelGroupName);
      this.panelCenter.Controls.Add(this.buttonSave);
      this.panelCenter.Controls.Add(this.textBoxGroupName);
      this.panelCenter.Controls.Add(this.buttonSaveAndAdd);
      this.panelCenter.Name = "panelCenter";
      // 
      // FormCampaignGroupEdit
      // 
      this.AcceptButton = this.buttonSave;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelCenter);
      this.Name = "FormCampaignGroupEdit";
      this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormCampaignGroupEdit_ShowFormFirst_IForm);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCampaignGroupEdit_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCampaignGroupEdit_KeyDown);
      this.Resize += new System.EventHandler(this.FormCampaignGroupEdit_Resize);
      this.panelCenter.ResumeLayout(false);
      this.panelCenter.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    // ---------------------------------------------------------------	
  }
}
