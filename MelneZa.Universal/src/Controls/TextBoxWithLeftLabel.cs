using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelneZa.Universal.Controls
{
	/// <summary>
	/// Summary description for TextBoxWithLeftLabel.
	/// </summary>
	public class TextBoxWithLeftLabel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.TextBox textBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TextBoxWithLeftLabel()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(144, 24);
			this.label.TabIndex = 0;
			this.label.Text = "label1";
			// 
			// textBox
			// 
			this.textBox.Location = new System.Drawing.Point(152, 0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(200, 20);
			this.textBox.TabIndex = 1;
			this.textBox.Text = "textBox1";
			// 
			// TextBoxWithLeftLabel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox,
																		  this.label});
			this.Name = "TextBoxWithLeftLabel";
			this.Size = new System.Drawing.Size(360, 56);
			this.Resize += new System.EventHandler(this.TextBoxWithLeftLabel_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overridden so the control's Text is the text box contents rather than the UserControl's
		/// own text.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.textBox.Text;
			}
			set
			{
				this.textBox.Text = value;
			}
		}

		public string Caption
		{
			get
			{
				return this.label.Text;
			}
			set
			{
				this.label.Text = value;
			}
		}

		public bool Multiline
		{
			get
			{
				return textBox.Multiline;
			}
			set
			{
				textBox.Multiline = value;
			}
		}

		/// <summary>
		/// Splits the width in half: label on the left, text box from half the width plus 2. At
		/// width 360 the label is 180 wide and the text box starts at 182, 177 wide.
		/// </summary>
		private void TextBoxWithLeftLabel_Resize(object sender, System.EventArgs e)
		{
			//Размещаем ярлык и название
			this.label.Top = 0;
			this.label.Left = 0;
			this.label.Height = this.Height;
			this.label.Width = this.Width / 2;


			this.textBox.Top = 0;
			this.textBox.Left = this.Width / 2 + 2;
			// A single-line TextBox may ignore this height and keep its font-based height.
			this.textBox.Height = this.Height;
			this.textBox.Width = this.Width / 2 - 3;
		}
	}
}
