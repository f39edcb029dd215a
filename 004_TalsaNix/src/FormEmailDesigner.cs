/*
 * An email layout designer window that hosts the designer control, stores the chosen palette and
 * the template for each UI language in user settings, and supports copying and pasting the palette
 * with keyboard shortcuts. The two confirming buttons return different dialog results after asking
 * before overwriting: Yes for the template and OK for the email.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using SoldeDex;
using UsEmailDesigner;
using TalsaNix.Properties;
using System.Data.SqlClient;

namespace TalsaNix
{
  /// <summary>
  /// Email designer.
  /// </summary>
  public partial class FormEmailDesigner : Form
  {
    Keys _lastKey;

    /// <summary>
    /// Email designer.
    /// </summary>
    public FormEmailDesigner()
    {
      InitializeComponent();
      
      I_FormUtils.SetColorLineOnControl(this, panelBottom);
      I_FormUtils.SetColorLineOnControl(this, c_EmailDesigner.flowLayoutPanelTop);
    }
    private void FormEmailDesigner_Load(object sender, EventArgs e)
    {
    }

    private void FormEmailDesigner_Shown(object sender, EventArgs e)
    {
    }

    private void c_EmailDesigner_Load(object sender, EventArgs e)
    {
    }


    private void button1_Click(object sender, EventArgs e)
    {

    }
    private void buttonLoadTemplate_Click(object sender, EventArgs e)
    {
    }

    private void FormEmailDesigner_KeyDown(object sender, KeyEventArgs e)
    {
      // The form previews key presses, so Ctrl+Alt+P copies the palette to the clipboard and
      // Ctrl+Alt+L loads it back from the clipboard.
      if (e.Control && e.Alt)
      {
        switch (e.KeyCode)
        {
          case Keys.P:
            if (!string.IsNullOrEmpty(c_EmailDesigner.Palette))
              Clipboard.SetText(c_EmailDesigner.Palette);
            break;
          case Keys.L:
            c_EmailDesigner.Palette = Clipboard.GetText();
            break;
          default:
            break;
        }
      }
    }

    private void c_EmailDesigner_OnTemplateChanged(object sender, EventArgs e)
    {
        // The key carries the UI language code, so each language remembers its own template, for
        // example "DesignTemplate_de".
        C_Functions.SetUserValue("DesignTemplate_" + Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, c_EmailDesigner.comboBoxTemplateName.SelectedValue);
    }

    private void c_EmailDesigner_OnPaletteChanged(object sender, EventArgs e)
    {
        C_Functions.SetUserValue("DesignPalette", c_EmailDesigner.Palette);
    }

    private void buttonUpdate_Click(object sender, EventArgs e)
    {
      // Resetting the result keeps the dialog open when the user answers No. Yes closes it with
      // DialogResult.Yes, which callers can tell apart from the OK returned by Apply.
      DialogResult = DialogResult.None;
      DialogResult dialogResult = I_MessageBox.Show(this, Resources.OverwriteEmailTemplate, Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
      if (dialogResult == DialogResult.Yes)
      {

        DialogResult = DialogResult.Yes;
        Close();
      }
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
      // Answering No leaves the dialog open. Yes closes it with DialogResult.OK.
      DialogResult = DialogResult.None;
      DialogResult dialogResult = I_MessageBox.Show(this, Resources.OverwriteEmail, Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
      if (dialogResult == DialogResult.Yes)
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }
  }
}
