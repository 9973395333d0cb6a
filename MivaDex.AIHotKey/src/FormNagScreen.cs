/*
 * Decides at start-up whether the program may run while it is unregistered. The constructor asks
 * Evaluation whether the trial is over. If it is, the constructor disables Continue and makes
 * Enter press the code button. Each button ends the modal loop by setting DialogResult, which the
 * caller reads. Escape and the close box also end it with Cancel, because buttonExit is the
 * CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Shown at start while the copy is unregistered. OK lets the program start; any other result
	/// makes Main save the settings and end.
	/// </summary>
	public class FormNagScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelReminder;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.Button buttonContinue;
		private System.Windows.Forms.Button buttonEnterCode;
		private System.Windows.Forms.Button buttonExit;

		/// <summary>
		/// Read once, in the constructor; Continue closes with OK only while this is false.
		/// </summary>
		private bool evaluationTimeEnded;

		public FormNagScreen()
		{
			InitializeComponent();
			Icon = new Icon(Main.FormsIconPath);

			Text = Application.ProductName;
			labelReminder.Text = Main.loc.Gets(Main.loc.z33);
			buttonExit.Text = Main.loc.Gets(Main.loc.z37);

			int daysLeft;
			// daysLeft is shown only while the trial is running; once it has ended, the value is
			// not used.
			evaluationTimeEnded = Evaluation.IsEvaluationTimeEnded(out daysLeft);
			if (evaluationTimeEnded)
			{
				labelDays.Text = "The trial period has ended.";
				buttonContinue.Enabled = false;
				// Continue is disabled, so Enter goes to the code button rather than to a button
				// that cannot act.
				AcceptButton = buttonEnterCode;
			}
			else
				labelDays.Text = "Days left of the trial: " + daysLeft.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelReminder = new System.Windows.Forms.Label();
			this.labelDays = new System.Windows.Forms.Label();
			this.buttonContinue = new System.Windows.Forms.Button();
			this.buttonEnterCode = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelReminder
			// 
			this.labelReminder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			this.labelReminder.Location = new System.Drawing.Point(16, 16);
			this.labelReminder.Name = "labelReminder";
			this.labelReminder.Size = new System.Drawing.Size(376, 32);
			this.labelReminder.TabIndex = 0;
			this.labelReminder.Text = "labelReminder";
			// 
			// labelDays
			// 
			this.labelDays.Location = new System.Drawing.Point(16, 56);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(376, 24);
			this.labelDays.TabIndex = 1;
			this.labelDays.Text = "labelDays";
			// 
			// buttonContinue
			// 
			this.buttonContinue.Location = new System.Drawing.Point(16, 96);
			this.buttonContinue.Name = "buttonContinue";
			this.buttonContinue.Size = new System.Drawing.Size(112, 24);
			this.buttonContinue.TabIndex = 2;
			this.buttonContinue.Text = "Continue";
			this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
			// 
			// buttonEnterCode
			// 
			this.buttonEnterCode.Location = new System.Drawing.Point(136, 96);
			this.buttonEnterCode.Name = "buttonEnterCode";
			this.buttonEnterCode.Size = new System.Drawing.Size(152, 24);
			this.buttonEnterCode.TabIndex = 3;
			this.buttonEnterCode.Text = "Enter Registration Code";
			this.buttonEnterCode.Click += new System.EventHandler(this.buttonEnterCode_Click);
			// 
			// buttonExit
			// 
			this.buttonExit.Location = new System.Drawing.Point(296, 96);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(96, 24);
			this.buttonExit.TabIndex = 4;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// FormNagScreen
			// 
			this.AcceptButton = this.buttonContinue;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonExit;
			this.ClientSize = new System.Drawing.Size(408, 136);
			this.Controls.Add(this.labelReminder);
			this.Controls.Add(this.labelDays);
			this.Controls.Add(this.buttonContinue);
			this.Controls.Add(this.buttonEnterCode);
			this.Controls.Add(this.buttonExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNagScreen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormNagScreen";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonContinue_Click(object sender, System.EventArgs e)
		{
			// The flag is checked again here, so Continue cannot return OK after the trial, even
			// if the button were enabled.
			if (!evaluationTimeEnded)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The wizard saves a code it accepted into Main.settings; the form closes with OK only when
		/// the stored pair checks out.
		/// </summary>
		private void buttonEnterCode_Click(object sender, System.EventArgs e)
		{
			FormWizardEnterRegistrationCodeStarterClass.Go(false);
			// Validity is read from the settings after the wizard returns. A wizard left without
			// storing a valid pair keeps this form open.
			if (HotKeyCodeWorker.CodeIsValid(Main.settings.UserName, Main.settings.UserCode))
				DialogResult = DialogResult.OK;
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
