/*
 * Dialog that takes a file path, typed in or picked with a save-file dialog, and writes the report
 * layout to that file. The caller must assign StarReport before Save is clicked, because
 * btnSave_Click calls SaveLayout on that instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UniverseReport
{
	public class frmSaveLayout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnShowFileDialog;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Set only through the write-only StarReport property.
		/// </summary>
		private StarReport sr;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.SaveFileDialog sfd;
		private System.Windows.Forms.TextBox txtPath;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSaveLayout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.btnSave = new System.Windows.Forms.Button();
			this.btnShowFileDialog = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(218, 51);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = "Save Layout";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnShowFileDialog
			// 
			this.btnShowFileDialog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnShowFileDialog.Location = new System.Drawing.Point(226, 22);
			this.btnShowFileDialog.Name = "btnShowFileDialog";
			this.btnShowFileDialog.Size = new System.Drawing.Size(67, 23);
			this.btnShowFileDialog.TabIndex = 7;
			this.btnShowFileDialog.Text = "Browse...";
			this.btnShowFileDialog.Click += new System.EventHandler(this.btnShowFileDialog_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Layout File Location:";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(8, 24);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(212, 21);
			this.txtPath.TabIndex = 9;
			// 
			// frmSaveLayout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(305, 86);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnShowFileDialog);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSaveLayout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Layout";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public StarReport StarReport
		{
			set{ sr = value;}
		}

		private void btnShowFileDialog_Click(object sender, System.EventArgs e)
		{
			if(sfd.ShowDialog() == DialogResult.OK)
				txtPath.Text = sfd.FileName;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			System.IO.Stream stream = null;
			try
			{
				// FileMode.Create truncates an existing file or creates a new one. Any error, an
				// empty path included, is shown in a message box, followed by the inner
				// exception's message, and finally always closes the stream.
				stream = System.IO.File.Open(txtPath.Text, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
				sr.SaveLayout(stream);
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message);
				if(exp.InnerException != null)
					MessageBox.Show(exp.InnerException.Message);
			}
			finally
			{
				if(stream != null)
					stream.Close();
			}
		}
	}
}
