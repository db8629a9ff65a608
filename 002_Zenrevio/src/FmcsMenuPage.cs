/*
 * Builds the FMCS BITE test menu in the constructor with eleven items. Only INFLT FAULT, DISCRETES
 * and INDEX are linked to pages, which come from GetInflightFaultPage, GetDiscretesPage and
 * GetIndexPage. When this page is deactivated, it refreshes the discretes page.
 */
using System.Runtime.CompilerServices;

internal partial class FmcsMenuPage : PageBase
{
	internal FmcsMenuPage() : base("FMCS")
	{
		this._menu = new MenuPage("FMCS menu");
		this._menu.Heading = "FMCS BITE TEST";
		this._menu.Footer = new string[]
		{
			"FMCS"
		};
		// The first two linked pages are cast to ICduPageProvider before they are passed in, while
		// INDEX takes GetIndexPage's result as it is.
		this._menu.Items = new MenuPage.MenuItem[]
		{
			new MenuPage.MenuItem("INFLT FAULT", (ICduPageProvider)GetInflightFaultPage()),
			new MenuPage.MenuItem("CDU TEST"),
			new MenuPage.MenuItem("SENSORS"),
			new MenuPage.MenuItem("DISCRETES", (ICduPageProvider)GetDiscretesPage()),
			new MenuPage.MenuItem("FIXED OUTPUTS"),
			new MenuPage.MenuItem("INDEX",
			GetIndexPage()),
			new MenuPage.MenuItem("MODEL/ENG"),
			new MenuPage.MenuItem("SW OPTIONS"),
			new MenuPage.MenuItem("PERF FACTR"),
			new MenuPage.MenuItem("IRS MONITR"),
			new MenuPage.MenuItem("LCD CDU")
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override void OnDeactivated()
	{
		// Refresh acts on whatever GetDiscretesPage returns at the moment of deactivation.
		this.GetDiscretesPage().Refresh();
	}

	private MenuPage _menu;

	private static FmcsMenuPage _instance;
}
