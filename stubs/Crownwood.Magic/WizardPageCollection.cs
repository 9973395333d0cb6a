// Small stand-in for the third-party wizard controls (Crownwood.Magic), written from the project's
// two callers alone (FormWizardAddNewHotKey and FormWizardEnterRegistrationCode). It holds only
// what they use.

using System;
using System.Collections;
using System.Collections.Generic;

namespace Crownwood.Magic.Controls
{
	/// <summary>The pages of a WizardControl, in the order they are shown.</summary>
	public class WizardPageCollection : IEnumerable<WizardPage>
	{
		private readonly List<WizardPage> pages = new List<WizardPage>();
		private readonly WizardControl owner;

		internal WizardPageCollection(WizardControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return pages.Count; }
		}

		public WizardPage this[int index]
		{
			get { return pages[index]; }
		}

		public int IndexOf(WizardPage page)
		{
			return pages.IndexOf(page);
		}

		/// <summary>Adds a page at the end. A page already in the collection is not added again.</summary>
		public void Add(WizardPage page)
		{
			if (page == null) throw new ArgumentNullException("page");
			if (pages.Contains(page)) return;
			pages.Add(page);
			owner.PageAdded(page);
		}

		public void AddRange(WizardPage[] values)
		{
			if (values == null) throw new ArgumentNullException("values");
			foreach (WizardPage page in values) Add(page);
		}

		public IEnumerator<WizardPage> GetEnumerator()
		{
			return pages.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
