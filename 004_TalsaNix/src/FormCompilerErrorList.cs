/*
 * Lists what went wrong with embedded C# scripts: the compiler's errors and warnings of a script
 * being tested (FormCampaignInsertField) or the errors of scripts run for a message preview
 * (FormCampaignEdit). Each Show method fills the list and shows it modal.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormCompilerErrorList : I_Form
    {
        public FormCompilerErrorList()
        {
            InitializeComponent();
        }

        public DialogResult ShowCompillerErrors(CompilerErrorCollection compilerErrors)
        {
            listViewErrors.Items.Clear();
            foreach (CompilerError error in compilerErrors)
            {
                ListViewItem item = new ListViewItem(error.IsWarning ? "Warning" : "Error");
                item.SubItems.Add(error.Line.ToString());
                item.SubItems.Add(error.Column.ToString());
                item.SubItems.Add(error.ErrorNumber);
                item.SubItems.Add(error.ErrorText);
                listViewErrors.Items.Add(item);
            }
            return ShowDialog();
        }

        public DialogResult ShowScriptExceptions(List<Exception> exceptions)
        {
            listViewErrors.Items.Clear();
            foreach (Exception ex in exceptions)
            {
                ListViewItem item = new ListViewItem("Error");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add(ex.GetType().Name);
                item.SubItems.Add(ex.Message);
                listViewErrors.Items.Add(item);
            }
            return ShowDialog();
        }
    }
}
