/*
 * Plain text editor for a file of the generated web pages (FormWebPageGenerator, e.g. a PHP or
 * ASPX script): LoadFile reads it, Save writes it back in the same encoding.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormTextEditor : I_Form
    {
        private string _filePath;
        private Encoding _encoding = Encoding.UTF8;

        public FormTextEditor()
        {
            InitializeComponent();
        }

        public void LoadFile(string filePath)
        {
            _filePath = filePath;
            this.Text = Path.GetFileName(filePath);
            using (StreamReader reader = new StreamReader(filePath, Encoding.UTF8, true))
            {
                textBoxText.Text = reader.ReadToEnd();
                _encoding = reader.CurrentEncoding;
            }
            textBoxText.Modified = false;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                File.WriteAllText(_filePath, textBoxText.Text, _encoding);
                textBoxText.Modified = false;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
