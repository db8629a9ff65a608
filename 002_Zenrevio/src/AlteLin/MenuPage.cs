/*
 * Describes one CDU menu page as a heading, text lines, selectable items and a footer. The page
 * registers itself with PageBase when it is constructed. Its id is kept in the private title field
 * through GetTitle and SetTitle. A MenuItem always has a caption, plus a detail string, a target
 * provider, or neither, depending on the constructor used.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class MenuPage : ICduPageProvider
	{
		public class MenuItem
		{
			public ICduPageProvider Target;

			public string Detail;

			public string Caption;

			public MenuItem(string caption, string detail)
			{
				Detail = detail;
				Caption = caption;
			}

			public MenuItem(string caption, ICduPageProvider target)
			{
				Target = target;
				Caption = caption;
			}

			public MenuItem(string caption)
			{
				Caption = caption;
			}
		}

		public string Heading;

		public string[] Lines;

		public MenuItem[] Items;

		public string[] Footer;

		private string title;

		public MenuPage(string pageId)
		{
			// The id is assigned before the page registers itself.
			PageId = pageId;
			PageBase.RegisterPage(this);
		}

		/// <summary>The id the page is registered under; GetTitle and SetTitle are its accessors.</summary>
		public string PageId
		{
			get { return GetTitle(); }
			private set { SetTitle(value); }
		}

		/// <summary>A menu page shows itself alone.</summary>
		public MenuPage[] getCDUPage()
		{
			// A new one-element array is built on each call.
			return new MenuPage[] { this };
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
	}
}
