// Small stand-in for the third-party wizard controls (Crownwood.Magic), written from the project's
// two callers alone (FormWizardAddNewHotKey and FormWizardEnterRegistrationCode). It holds only
// what they use.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
	/// <summary>
	/// A panel that carries an Icon and a Selected flag and reports changes of its properties
	/// through PropertyChanged. WizardPage builds on it.
	/// </summary>
	public class TabPage : Panel
	{
		/// <summary>The properties whose changes PropertyChanged reports.</summary>
		public enum Property
		{
			Icon,
			Selected,
			// Set by WizardPage.
			CaptionTitle,
			SubTitle,
			FullPage
		}

		/// <summary>Called after a property changed; oldValue is the value it had before.</summary>
		public delegate void PropChangeHandler(TabPage page, Property prop, object oldValue);

		/// <summary>Raised after a property of this page changed value.</summary>
		public event PropChangeHandler PropertyChanged;

		private Icon icon;
		private bool selected;

		/// <summary>The page's icon; may be null. It is only stored, not drawn.</summary>
		public Icon Icon
		{
			get { return icon; }
			set
			{
				if (icon == value) return;
				Icon old = icon;
				icon = value;
				OnPropertyChanged(Property.Icon, old);
			}
		}

		/// <summary>
		/// True while the page is the one shown. A WizardControl keeps this flag up to date and
		/// shows the page when it is set to true; setting it to false on the shown page is undone
		/// (the page stays shown and the flag turns back to true), since a wizard always shows one
		/// page.
		/// </summary>
		public bool Selected
		{
			get { return selected; }
			set
			{
				if (selected == value) return;
				bool old = selected;
				selected = value;
				OnPropertyChanged(Property.Selected, old);
			}
		}

		protected virtual void OnPropertyChanged(Property prop, object oldValue)
		{
			PropChangeHandler handler = PropertyChanged;
			if (handler != null) handler(this, prop, oldValue);
		}
	}
}
