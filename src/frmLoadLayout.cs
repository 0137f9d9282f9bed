/*
 * A fixed dialog that lets the user pick a layout file and passes the opened stream to a
 * StarReport's LoadLayout. The StarReport property must be set before Load Layout is clicked.
 * Browse only fills the path box. Load opens the file, loads it and then closes the form whether
 * or not the load worked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UniverseReport
{
	/// <summary>
	/// Загрузка макета
	/// </summary>
	public class frmLoadLayout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnShowFileDialog;
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.TextBox txtPath;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		StarReport sr = null;
		public frmLoadLayout()
		{
			InitializeComponent();
		}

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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnShowFileDialog = new System.Windows.Forms.Button();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.btnLoad = new System.Windows.Forms.Button();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Layout File Location:";
			// 
			// btnShowFileDialog
			// 
			this.btnShowFileDialog.Location = new System.Drawing.Point(232, 22);
			this.btnShowFileDialog.Name = "btnShowFileDialog";
			this.btnShowFileDialog.Size = new System.Drawing.Size(62, 23);
			this.btnShowFileDialog.TabIndex = 3;
			this.btnShowFileDialog.Text = "Browse...";
			this.btnShowFileDialog.Click += new System.EventHandler(this.btnShowFileDialog_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(219, 59);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(75, 23);
			this.btnLoad.TabIndex = 4;
			this.btnLoad.Text = "Load Layout";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(8, 24);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(218, 21);
			this.txtPath.TabIndex = 5;
			// 
			// frmLoadLayout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(304, 94);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.btnShowFileDialog);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLoadLayout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Load Layout";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public StarReport StarReport
		{
			set
			{
				sr = value;
			}
		}

		private void btnShowFileDialog_Click(object sender, System.EventArgs e)
		{
			// Only a file chosen with OK replaces the path in the box; Cancel leaves it as typed.
			if(ofd.ShowDialog() == DialogResult.OK)
				txtPath.Text = ofd.FileName;
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			System.IO.Stream s = null;
			try
			{
				
				// The path is trimmed first. FileMode.Open throws if the file is absent, which
				// leaves s null, so the finally block skips it.
				s = System.IO.File.Open(txtPath.Text.Trim(),System.IO.FileMode.Open);
				sr.LoadLayout(s);
				s.Close();
				
			}
			catch(Exception ex)
			{
				//Show the error if my dear code failed :)
				MessageBox.Show("ss"+ex.Message);
				//A more specific way of logging the mistake ;)
				try{
					// File.Create replaces any earlier log, so only the latest failure is kept;
					// errors while logging are swallowed below.
					System.IO.Stream l = System.IO.File.Create("C:\\StarReportErrorLog.txt");
					System.IO.StreamWriter sw = new System.IO.StreamWriter(l);
					sw.Write(ex.Message+"\n"+(ex.InnerException==null?"":ex.InnerException.StackTrace));
					sw.Close();
					l.Close();
				}
				catch
				{
					//ignore
				}
				
			}
			finally
			{
				if (s != null)
					s.Close();
			}
			Close();



		}
	}
}
