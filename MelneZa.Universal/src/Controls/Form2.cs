/*
 * Builds a test window holding one LabelWithScrollBar and one button. The designer method creates
 * both, gives the control its starting lines and wires the button's click to replace those lines,
 * which makes the control redraw itself through its Lines setter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelneZa.Universal.Controls
{
	public class Form2 : System.Windows.Forms.Form
	{
		private LabelWithScrollBar labelWithScrollBar1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form2()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form2));
			this.labelWithScrollBar1 = new LabelWithScrollBar();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelWithScrollBar1
			// 
			this.labelWithScrollBar1.BackColor = System.Drawing.SystemColors.Control;
			this.labelWithScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("labelWithScrollBar1.BackgroundImage")));
			this.labelWithScrollBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			this.labelWithScrollBar1.Lines = new string[] {
															  "dfgssssdf asd fasd fasd ase wae rwetwr tfdg afds s",
															  "",
															  "цук"};
			this.labelWithScrollBar1.Location = new System.Drawing.Point(72, 32);
			this.labelWithScrollBar1.Name = "labelWithScrollBar1";
			this.labelWithScrollBar1.Size = new System.Drawing.Size(128, 80);
			this.labelWithScrollBar1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(336, 48);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Form2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 262);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.labelWithScrollBar1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			this.Name = "Form2";
			this.Text = "Form2";
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// A new array must be assigned here, because only the Lines setter triggers the
			// redraw.
			this.labelWithScrollBar1.Lines = new string[] { "asdfa", "Вторая строка"};
		}
	}
}
