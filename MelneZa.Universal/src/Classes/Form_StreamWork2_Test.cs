/*
 * Shows a round trip through the version-2 stream layout. The button parses the text box as a long
 * and writes it into an in-memory stream, then seeks back to offset 0 and puts the value read back
 * into the label, so matching text means the write and read encodings agree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MelneZa.Universal.Classes{
	/// <summary>
	/// Summary description for Form_StreamWork2_Test.
	/// </summary>
	public class Form_StreamWork2_Test : System.Windows.Forms.Form{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public Form_StreamWork2_Test(){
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
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(136, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "123";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(120, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(48, 56);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Form_StreamWork2_Test
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.button1,
																		  this.label1,
																		  this.textBox1});
			this.Name = "Form_StreamWork2_Test";
			this.Text = "Form_StreamWork2_Test";
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e){
			Stream		stream			= new MemoryStream();
			// long.Parse throws on text that is not a whole number within long's range, so the
			// click fails before anything is written.
			long		val1			= long.Parse(this.textBox1.Text);
			StreamWork	sw2				= StreamWork.Create(StreamWork.Versions.v002, stream);

			sw2.WriteLong(val1);
			// Writing leaves the position after the eight written bytes, so reading without this
			// seek would find no bytes.
			sw2.Seek(0);
			label1.Text = sw2.ReadLong().ToString();
		}
	}
}
