// Small stand-in for the third-party wizard controls (Crownwood.Magic), written from the project's
// two callers alone (FormWizardAddNewHotKey and FormWizardEnterRegistrationCode). It holds only
// what they use.

using System.Windows.Forms;
using Crownwood.Magic.Controls;

namespace Crownwood.Magic.Forms
{
	/// <summary>
	/// A form filled by one WizardControl. Subclasses set up the protected wizardControl (pages,
	/// events) without adding it to Controls: this constructor has done that already, docked to
	/// fill the form. The control's Finish button closes the form with DialogResult.OK and its
	/// Cancel button with DialogResult.Cancel.
	/// </summary>
	public class WizardDialog : Form
	{
		protected WizardControl wizardControl;

		public WizardDialog()
		{
			wizardControl = new WizardControl();
			wizardControl.Dock = DockStyle.Fill;
			Controls.Add(wizardControl);
		}
	}
}
