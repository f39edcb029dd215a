namespace TalsaNix
{
  partial class FormEmailDesigner
  {
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailDesigner));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.c_EmailDesigner = new UsEmailDesigner.C_EmailDesigner();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this.buttonUpdate);
            this.panelBottom.Controls.Add(this.button1);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonApply);
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Retry;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // c_EmailDesigner
            // 
            resources.ApplyResources(this.c_EmailDesigner, "c_EmailDesigner");
            this.c_EmailDesigner.HtmlContent = "";
            this.c_EmailDesigner.HtmlTemplate = "";
            this.c_EmailDesigner.Name = "c_EmailDesigner";
            this.c_EmailDesigner.Palette = "";
            this.c_EmailDesigner.Prefix = "design_";
            this.c_EmailDesigner.OnPaletteChanged += new System.EventHandler(this.c_EmailDesigner_OnPaletteChanged);
            this.c_EmailDesigner.OnTemplateChanged += new System.EventHandler(this.c_EmailDesigner_OnTemplateChanged);
            this.c_EmailDesigner.Load += new System.EventHandler(this.c_EmailDesigner_Load);
            // 
            // FormEmailDesigner
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_EmailDesigner);
            this.Controls.Add(this.panelBottom);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormEmailDesigner";
            this.Load += new System.EventHandler(this.FormEmailDesigner_Load);
            this.Shown += new System.EventHandler(this.FormEmailDesigner_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEmailDesigner_KeyDown);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
    }
    public UsEmailDesigner.C_EmailDesigner c_EmailDesigner;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.Button button1;
    public System.Windows.Forms.Panel panelBottom;
    public System.Windows.Forms.Button buttonUpdate;
    #endregion
  }
}
