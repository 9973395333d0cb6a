// Small stand-in for the third-party wizard controls (Crownwood.Magic), written from the project's
// two callers alone (FormWizardAddNewHotKey and FormWizardEnterRegistrationCode). It holds only
// what they use.

namespace Crownwood.Magic.Controls
{
	/// <summary>
	/// One page of a WizardControl. The control shows CaptionTitle and SubTitle in its header
	/// while the page is selected; a FullPage page hides that header.
	/// </summary>
	public class WizardPage : TabPage
	{
		private string captionTitle = "";
		private string subTitle = "";
		private bool fullPage;

		/// <summary>The page's heading, shown under the wizard's Title.</summary>
		public string CaptionTitle
		{
			get { return captionTitle; }
			set
			{
				if (value == null) value = "";
				if (captionTitle == value) return;
				string old = captionTitle;
				captionTitle = value;
				OnPropertyChanged(Property.CaptionTitle, old);
			}
		}

		/// <summary>A line or two describing the page, shown under CaptionTitle.</summary>
		public string SubTitle
		{
			get { return subTitle; }
			set
			{
				if (value == null) value = "";
				if (subTitle == value) return;
				string old = subTitle;
				subTitle = value;
				OnPropertyChanged(Property.SubTitle, old);
			}
		}

		/// <summary>When true the page takes the header's room as well (the header is hidden).</summary>
		public bool FullPage
		{
			get { return fullPage; }
			set
			{
				if (fullPage == value) return;
				bool old = fullPage;
				fullPage = value;
				OnPropertyChanged(Property.FullPage, old);
			}
		}
	}
}
