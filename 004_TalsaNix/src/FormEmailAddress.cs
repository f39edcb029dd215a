/*
 * A modal dialog that asks for one e-mail address in textBoxEmail, which callers read after an OK
 * result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace TalsaNix
{
	public class FormEmailAddress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
        public TextBox textBoxEmail;

		public FormEmailAddress()
		{
			try
			{
				InitializeComponent();
                I_FormUtils.SetColorLineOnControl(this, null);


			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
                // The address is judged only by whether C_Functions.GetEmailAddress throws; its
                // return value is ignored. A throw sets the result to Cancel and shows the error,
                // so callers see Cancel rather than OK for rejected input.
                C_Functions.GetEmailAddress(textBoxEmail.Text, true);

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
                this.DialogResult = DialogResult.Cancel;
				C_Exception.ShowException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailAddress)); 
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
			this.buttonCancel.ForeColor = System.Drawing.Color.White;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;

			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.BackColor = System.Drawing.Color.DarkGray;
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.ForeColor = System.Drawing.Color.White;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = false;
            // 
            // textBoxEmail
            // 
            resources.ApplyResources(this.textBoxEmail, "textBoxEmail");
            this.textBoxEmail.Name = "textBoxEmail";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // 
            // FormEmailAddress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxEmail);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormEmailAddress";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
