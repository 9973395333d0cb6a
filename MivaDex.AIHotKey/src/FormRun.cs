using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// A form that is never shown. Its window exists from construction, so the key thread can
	/// read its Handle (SomeWinApi) and hand launches over to the UI thread through it.
	/// </summary>
	internal class FormRun : Form
	{
		private System.ComponentModel.Container components = null;

		private delegate void RunDelegate(RunParamsElement element);

		public FormRun()
		{
			InitializeComponent();
			// The window is created here, on the UI thread, and not when it is first used from
			// the key thread.
			CreateHandle();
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
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// 
			// FormRun
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(120, 40);
			this.Name = "FormRun";
			this.ShowInTaskbar = false;
			this.Text = "FormRun";
		}

		/// <summary>
		/// Called on WaiterAndLauncher's thread. The launch itself runs later on the UI thread,
		/// with a copy of the element.
		/// </summary>
		public void AddToRun(RunParamsElement element)
		{
			BeginInvoke(new RunDelegate(Run), new object[] { element.Clone() });
		}

		/// <summary>
		/// A failed launch (for example a file that is gone) is reported and does not end the
		/// program.
		/// </summary>
		private void Run(RunParamsElement element)
		{
			try
			{
				FileExecuter.Execute(element.PathToFile, "", element.processWindowStyle);
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message + "\n" + element.PathToFile);
			}
		}
	}
}
