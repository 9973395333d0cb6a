/*
 * Pairs a caption label with an editable text box placed to its right, at x 152, beside the
 * 144-pixel-wide label. Each public property forwards straight to one of the two child controls,
 * so it keeps no state of its own.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelneZa.Universal.Controls
{
	public class TextBoxWithLabel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Protected, so derived controls can reach the label and text box directly.
		/// </summary>
		protected System.Windows.Forms.Label label;
		protected System.Windows.Forms.TextBox textBox;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TextBoxWithLabel()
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
			// Runs on every call, after the container's components are released when disposing is
			// true.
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
			// TextBoxWithLabel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox,
																		  this.label});
			this.Name = "TextBoxWithLabel";
			this.Size = new System.Drawing.Size(360, 56);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Despite its name, this reads and writes the text box contents; the label text is exposed
		/// by Caption.
		/// </summary>
		public string TextCaption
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

		public bool ReadOnly
		{
			get
			{
				return this.textBox.ReadOnly;
			}
			set
			{
				this.textBox.ReadOnly = value;
			}
		}

		public char PasswordChar
		{
			get
			{
				return textBox.PasswordChar;
			}
			set
			{
				textBox.PasswordChar = value;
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
				return this.textBox.Multiline;
			}
			set
			{
				this.textBox.Multiline = value;
			}
		}

	}
}
