// The half of PageBase that is in no source file, written from its callers and from its twin in the
// main version (ZenreVio.ToolboxSettings: ID, EnableEditor, ClearContext, CloseSymbol).
namespace AlteLin
{
	internal abstract partial class PageBase
	{
		/// <summary>The id the page is registered under; GetTitle and SetTitle are its accessors.</summary>
		public string PageId
		{
			get { return GetTitle(); }
			private set { SetTitle(value); }
		}

		/// <summary>
		/// Puts the page in the registry under its id; a page with the same id replaces the earlier one.
		/// </summary>
		internal static void RegisterPage(ICduPageProvider page)
		{
			lock (PageRegistry)
			{
				PageRegistry[page.PageId] = page;
			}
		}

		/// <summary>
		/// Creates the index page, which registers itself under "index" (GetIndexPage returns it).
		/// </summary>
		private static void InitializePages()
		{
			new MenuPage("index");
		}

		/// <summary>
		/// Centres text on the 24-column CDU line: "MAIN MENU" (9 characters) gets 12 - 4.5 = 7
		/// spaces in front.
		/// </summary>
		internal static string Localize(string text)
		{
			return "".PadLeft((int)(12d - text.Length / 2d)) + text;
		}
	}
}
