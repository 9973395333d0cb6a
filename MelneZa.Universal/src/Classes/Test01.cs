/*
 * Test form that saves one text box's text into an XML settings file under the section TextData1
 * and loads it back. The settings object is created in the form's Load event, so both buttons rely
 * on that event having run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelneZa.Universal.Classes{
	/// <summary>
	/// Summary description for Test01.
	/// </summary>
	public class Test01 : System.Windows.Forms.Form{
		private string										PathToFile = @"F:\0\file.txt";
		private System.Windows.Forms.TextBox				txtBx_TextData1;
		private System.Windows.Forms.Button					btn_Save_TextData1;
		private System.Windows.Forms.Button					btn_Load_TextData1;
		private XMLSimpleWork								obj;
		private System.ComponentModel.Container components = null;

		public Test01(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ){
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
		private void InitializeComponent(){
			this.txtBx_TextData1 = new System.Windows.Forms.TextBox();
			this.btn_Save_TextData1 = new System.Windows.Forms.Button();
			this.btn_Load_TextData1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtBx_TextData1
			// 
			this.txtBx_TextData1.Location = new System.Drawing.Point(88, 48);
			this.txtBx_TextData1.Name = "txtBx_TextData1";
			this.txtBx_TextData1.TabIndex = 0;
			this.txtBx_TextData1.Text = "txtBx_TextData1";
			// 
			// btn_Save_TextData1
			// 
			this.btn_Save_TextData1.Location = new System.Drawing.Point(8, 48);
			this.btn_Save_TextData1.Name = "btn_Save_TextData1";
			this.btn_Save_TextData1.TabIndex = 1;
			this.btn_Save_TextData1.Text = "Save";
			this.btn_Save_TextData1.Click += new System.EventHandler(this.btn_Save_TextData1_Click);
			// 
			// btn_Load_TextData1
			// 
			this.btn_Load_TextData1.Location = new System.Drawing.Point(192, 48);
			this.btn_Load_TextData1.Name = "btn_Load_TextData1";
			this.btn_Load_TextData1.TabIndex = 2;
			this.btn_Load_TextData1.Text = "Load";
			this.btn_Load_TextData1.Click += new System.EventHandler(this.btn_Load_TextData1_Click);
			// 
			// Test01
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.btn_Load_TextData1,
																		  this.btn_Save_TextData1,
																		  this.txtBx_TextData1});
			this.Name = "Test01";
			this.Text = "Test01";
			this.Load += new System.EventHandler(this.Test01_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Test01_Load(object sender, System.EventArgs e){
			obj = new XMLSimpleWork();
		}

		private void btn_Save_TextData1_Click(object sender, System.EventArgs e){
			obj.set("TextData1", this.txtBx_TextData1.Text);
			obj.Save(this.PathToFile);
		}

		private void btn_Load_TextData1_Click(object sender, System.EventArgs e){
			obj.Load(this.PathToFile);
			// Passing "" selects the String case of get. If the file does not exist, the loader
			// starts an empty document and the section reads as an empty string.
			this.txtBx_TextData1.Text = (string)obj.get("TextData1", "");
		}

	}
}
