/*
 * Modal notice that the current user lacks rights for an action. Each static helper creates the
 * dialog, optionally replaces the message, shows it modally and disposes it on close. The close
 * button is both accept and cancel button, so Enter and Escape close it with DialogResult.Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaNix.Properties;

namespace TalsaNix
{
  public class FormUserRestriction : I_Form 
  {
    private System.ComponentModel.IContainer components;
    private Button buttonClose;
    public Label labelMessage;

    public FormUserRestriction()
    {
      InitializeComponent();
      I_FormUtils.SetColorLineOnControl(this, null);
    }
    //--------------------
    static public System.Windows.Forms.DialogResult ShowFormDialog(string message = null)
    {
      using (FormUserRestriction form = new FormUserRestriction())
      {
        // A null message keeps the text loaded from resources.
        if (message != null)
        {
          form.labelMessage.Text = message;
        }
        return form.ShowDialog();
      }
    }
    //--------------------
    static public System.Windows.Forms.DialogResult ShowFormDialog(System.Windows.Forms.IWin32Window owner, string message = null)
    {
      using (FormUserRestriction form = new FormUserRestriction())
      {
        if (message != null)
        {
          form.labelMessage.Text = message;
        }
        // This overload passes the owner window to ShowDialog.
        return form.ShowDialog(owner);
      }
    }
    //--------------------
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    //--------------------
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserRestriction));
      this.labelMessage = new Label();
      this.buttonClose = new Button();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      resources.ApplyResources(this.labelMessage, "labelMessage");
      this.labelMessage.Name = "labelMessage";
      // 
      // buttonClose
      // 
      resources.ApplyResources(this.buttonClose, "buttonClose");
      this.buttonClose.BackColor = Color.DarkGray;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.ForeColor = Color.Black;
      this.buttonClose.Image = Resources.CancelW20;
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.UseVisualStyleBackColor = false;
      // 
      // FormUserRestriction
      // 
      this.AcceptButton = this.buttonClose;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonClose;
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.labelMessage);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormUserRestriction";
      this.TopMost = true;
      this.ResumeLayout(false);
    }
  }
}
