/*
 * Groups several menu pages under one id registered with PageBase, and returns them together as
 * its CDU pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class PageGroup : ICduPageProvider
	{
		private MenuPage[] pages;

		private string title;

		/// <summary>The id the group is registered under; GetTitle and SetTitle are its accessors.</summary>
		public string PageId
		{
			get { return GetTitle(); }
			private set { SetTitle(value); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetTitle()
		{
			return title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetTitle(string value)
		{
			title = value;
		}

		public PageGroup(string pageId, params MenuPage[] groupPages)
		{
			// ToArray copies the caller's array, so later changes to that array don't reach the
			// group. A null argument makes ToArray throw.
			pages = groupPages.ToArray();
			PageId = pageId;
			PageBase.RegisterPage(this);
		}

		public PageGroup(string pageId, IEnumerable<MenuPage> groupPages)
		{
			pages = groupPages.ToArray();
			PageId = pageId;
			PageBase.RegisterPage(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MenuPage[] getCDUPage()
		{
			// Returns the stored array itself, so a caller that changes an element changes the
			// group.
			return pages;
		}
	}
}
