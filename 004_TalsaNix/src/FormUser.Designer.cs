namespace TalsaNix
{
    partial class FormUser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button AddButton(string text, int x, System.EventHandler click)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            button.BackColor = System.Drawing.Color.DarkGray;
            button.ForeColor = System.Drawing.Color.White;
            button.Location = new System.Drawing.Point(x, 10);
            button.Size = new System.Drawing.Size(90, 30);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
            this.panelButtons.Controls.Add(button);
            return button;
        }

        private System.Windows.Forms.DataGridViewColumn AddColumn(System.Windows.Forms.DataGridViewColumn column, string field, string header, int width)
        {
            column.DataPropertyName = field;
            column.HeaderText = header;
            column.Name = "Column" + field;
            column.Width = width;
            this.dataGridViewUser.Columns.Add(column);
            return column;
        }

        private void InitializeComponent()
        {
            this.dataGridViewUser = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUser)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.dataGridViewUser.AllowUserToAddRows = false;
            this.dataGridViewUser.AllowUserToDeleteRows = false;
            this.dataGridViewUser.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewUser.ReadOnly = true;
            this.dataGridViewUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            AddColumn(new System.Windows.Forms.DataGridViewTextBoxColumn(), "User_Login", "Login", 180);
            AddColumn(new System.Windows.Forms.DataGridViewTextBoxColumn(), "User_Name", "Name", 250);
            AddColumn(new System.Windows.Forms.DataGridViewCheckBoxColumn(), "User_Active", "Active", 80);
            AddColumn(new System.Windows.Forms.DataGridViewCheckBoxColumn(), "User_Admin", "Administrator", 100);
            this.dataGridViewUser.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.buttonEdit_Click);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Size = new System.Drawing.Size(700, 50);
            AddButton("New", 10, new System.EventHandler(this.buttonNew_Click));
            AddButton("Edit", 106, new System.EventHandler(this.buttonEdit_Click));
            AddButton("Delete", 202, new System.EventHandler(this.buttonDelete_Click));
            AddButton("Close", 298, new System.EventHandler(this.buttonClose_Click));
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.dataGridViewUser);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormUser";
            this.Text = "Users";
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormUser_ShowFormFirst);
            this.ReturnFromChildForm += new TalsaNix.I_Form.ReturnFromChildFormHandler(this.FormUser_ReturnFromChildForm);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUser)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewUser;
        private System.Windows.Forms.Panel panelButtons;
    }
}
